using UnityEngine;

public class NextScene : MonoBehaviour,Runable {

	/// <summary>
	/// Set while the self-playing demo runs.
	/// </summary>
	public static bool demoSwitch=false;
	public string level;

	void Runable.run () {
		Application.LoadLevel(level);
	}
}
