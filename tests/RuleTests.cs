// The rules that the game rests on, related cases grouped.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RuleTests {

	[Fact]
	public void EnergyIsCappedAndDyingStartsOneReset () {
		Play.Level ();
		// Energy 9 plus a heart that adds 3 must stop at 10.
		Play.Gui.energy = 9;
		Input.SetAxis ("Horizontal", 1);
		Play.Until (() => Play.Find ("Heart") != null && !Play.Find ("HeartModel").GetComponent<SkinnedMeshRenderer> ().enabled, 100);
		Input.SetAxis ("Horizontal", 0);
		Assert.Equal (10, Play.Gui.energy);
		// After one frame at 0, dropping to -1 must still lead to a refill to 10 within 120
		// frames.
		Play.Gui.energy = 0;
		Engine.Frame ();
		Play.Gui.energy -= 1;
		Play.Until (() => Play.Gui.energy == 10, 120);
		// The hero must stay where Put left it and be IDLE, so no second reset moves it.
		Play.Put (-5, 0);
		Assert.Equal (-5, Play.Find ("Hero").transform.position.x);
		Assert.Equal (MausAndMove.anim.IDLE, Play.Find ("Hero").GetComponent<MausAndMove> ().correntAnim);
	}

	[Fact]
	public void DemoNotesLoopBackAndOnlyTheDemoAdvancesThemByTeleport () {
		Play.Load ("level", true);
		MausAndMove hero = Play.Find ("Hero").GetComponent<MausAndMove> ();
		Play.Until (() => !hero.pause, 300);
		int last = hero.demoNotes.Length - 1;
		// Standing on the last demo note with demoPos at that note's index must send demoPos back
		// two notes.
		hero.demoPos = last;
		hero.transform.position = hero.demoNotes [last].position;
		Engine.Frame ();
		Assert.Equal (last - 2, hero.demoPos);

		hero = Play.Level ();
		Play.Put (-50, 0);
		Assert.Equal (-58, hero.transform.position.x, 1);
		// A run that is not a demo still teleports, but demoPos stays 0.
		Assert.Equal (0, hero.demoPos);
	}

	[Fact]
	public void HeldFire1ShootsTwiceASecond () {
		Play.Level ();
		Input.mousePosition = new Vector3 (200, 200, 0);
		Input.SetButton ("Fire1", true);
		// Bullets live for several frames, so the set keeps each one once while it is seen over 50
		// frames.
		HashSet<GameObject> bullets = new HashSet<GameObject> ();
		for (int i = 0; i < 50; i++) {
			Engine.Frame ();
			bullets.UnionWith (Play.All ("Bullet(Clone)"));
		}
		Assert.Equal (2, bullets.Count);
	}

	[Fact]
	public void OnlyALivingEnemySwitchesToAttack () {
		Play.Level ();
		GameObject guard = Play.Find ("Guard");
		// Death is set by hand before the hero enters the guard's trigger.
		guard.GetComponent<Enemy> ().death = true;
		Play.Put (-22, 0);
		Assert.False (guard.GetComponent<AICloseAttack> ().enabled);
	}

	[Fact]
	public void StakesFallInTheirWavesFasterEachTime () {
		Play.Level ();
		Play.Put (-70, 0);
		List<GameObject> stakes = new List<GameObject> ();
		List<float> speeds = new List<float> ();
		int beforeFirstCue = 0;
		Play.Until (() => {
			foreach (GameObject stake in Play.All ("Stake(Clone)"))
				if (!stakes.Contains (stake)) {
					stakes.Add (stake);
					// Each stake's y velocity is recorded on the first frame it is seen.
					speeds.Add (stake.GetComponent<Stake> ().myvelocity.y);
				}
			if (beforeFirstCue == 0 && Play.Shows ("\"watch out, stakes!\""))
				beforeFirstCue = stakes.Count;
			return Play.Shows ("\"faster now!\"");
		}, 1200);
		// Two stakes come before the first cue and four before "faster now!", with speeds dropping
		// by 2 each time: 0, -2, -4, -6.
		Assert.Equal (2, beforeFirstCue);
		Assert.Equal (4, stakes.Count);
		Assert.Equal (new float[] { 0, -2, -4, -6 }, speeds);
	}

	[Fact]
	public void HeldJumpOnlyJumpsFromTheGround () {
		MausAndMove hero = Play.Level ();
		Input.SetButton ("Jump", true);
		float top = 0;
		for (int i = 0; i < 60; i++) {
			Engine.Frame ();
			top = System.Math.Max (top, hero.transform.position.y);
		}
		// If held Jump relaunched in mid-air, the highest point over 60 frames would pass 6.5.
		Assert.InRange (top, 5, 6.5f);
	}

	[Fact]
	public void GasOnlyHurtsWhoStaysInIt () {
		Play.Level ();
		Play.Put (-36, 0);
		Play.Until (() => Play.Find ("GasCloud(Clone)") != null, 400);
		int energy = Play.Gui.energy;
		// The hero leaves the cloud as soon as it appears and must keep its energy for 100 frames.
		Play.Find ("Hero").transform.position = new Vector3 (-44, 1, 0);
		Engine.Frames (100);
		Assert.Equal (energy, Play.Gui.energy);
	}

	[Fact]
	public void CheckpointActsOnlyOnTheFirstEntry () {
		Play.Level ();
		Play.Put (-16, 0);
		Play.Put (-18, 0);
		Play.Until (() => !Play.Shows (" info"), 200);
		// startPosition is set to zero so that a second entry at -16 would visibly reset it.
		Play.Find ("Hero").GetComponent<MausAndMove> ().startPosition = Vector3.zero;
		Play.Put (-16, 0);
		Assert.False (Play.Shows (" info"));
		Assert.Equal (Vector3.zero, Play.Find ("Hero").GetComponent<MausAndMove> ().startPosition);
	}
}
