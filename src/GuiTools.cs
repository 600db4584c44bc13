using UnityEngine;

public class GuiTools : MonoBehaviour {

	/// <summary>
	/// The text as drawn behind: bold, so the background colour shows around the black text
	/// drawn over it in the same rect.
	/// </summary>
	protected string makeBackground(string text) {
		return "<b>"+text+"</b>";
	}

	protected string makeNormal(string text) {
		return text;
	}
}
