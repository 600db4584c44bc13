// What the game does, one test each, played from the start's scenes.
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts with Play.Load or Play.Level, which set NextScene.demoSwitch and release every
/// axis and button Play knows; Play also turns off parallel test runs, because all tests share the
/// engine's static input and object list.
/// </summary>
public class GameTests {

	[Fact]
	public void MenuButtonHoversAndLoadsTheIntro () {
		// Play.Load centres the pointer and runs two frames, so the menu is already drawn when the
		// button is looked up.
		Play.Load ("menu");
		GameObject button = Play.Find ("StartButton");
		Play.Aim (button);
		Engine.Frame ();
		Assert.Equal ("button-hover", button.renderer.sharedMaterial.name);
		// This corner point is off the button, so one frame later the material has to be back to
		// "button".
		Input.mousePosition = new Vector3 (5, 5, 0);
		Engine.Frame ();
		Assert.Equal ("button", button.renderer.sharedMaterial.name);
		Play.Aim (button);
		// The press is checked after a single frame, so hiding the cursor and loading the intro
		// must both happen in that frame.
		Input.SetButton ("Mouse0", true);
		Engine.Frame ();
		Assert.False (Screen.showCursor);
		Assert.Equal ("intro", Application.loadedLevelName);
	}

	[Fact]
	public void IntroSpeaksOnBlackThenFadesInAndLoadsTheLevel () {
		Play.Load ("intro");
		// Shows matches substrings of the drawn GUI lines; each line gives a colour, then a
		// texture name, so this entry is the white texture tinted opaque black.
		Assert.True (Play.Shows ("RGBA(0.00, 0.00, 0.00, 1.00) white"));
		// Up to 60 frames are allowed for the first caption; the black layer is checked again
		// afterwards, so the caption appears over black and not after a fade.
		Play.Until (() => Play.Shows ("\"once upon a time...\""), 60);
		Assert.True (Play.Shows ("RGBA(0.00, 0.00, 0.00, 1.00) white"));
		// The first caption must disappear within 100 frames, and the second is checked absent at
		// that same moment, so there is a gap between them.
		Play.Until (() => !Play.Shows ("once upon"), 100);
		Assert.False (Play.Shows ("a mouse went"));
		Play.Until (() => Play.Shows ("\"a mouse went looking for corn.\""), 40);
		// The partial text "0.5" matches any printed alpha from 0.50 to 0.59, so this waits until
		// the black layer is about half faded.
		Play.Until (() => Play.Shows ("RGBA(0.00, 0.00, 0.00, 0.5"), 150);
		Assert.False (Play.Shows ("a mouse went"));
		GameObject mouse = Play.Find ("Mouse");
		Vector3 start = mouse.transform.position;
		// The intro's Mouse object must start moving within 400 frames; then the level must load
		// within another 300.
		Play.Until (() => mouse.transform.position != start, 400);
		Play.Until (() => Application.loadedLevelName == "level", 300);
	}

	[Fact]
	public void EscSkipsTheIntroAndLeavesTheDemo () {
		Play.Load ("intro");
		// Esc in the intro goes straight to the level in one frame.
		Input.SetButton ("Esc", true);
		Engine.Frame ();
		Assert.Equal ("level", Application.loadedLevelName);
		// Passing demo true sets NextScene.demoSwitch before loading, so here Esc leaves a demo
		// run: the switch must be cleared and the menu loaded.
		Play.Load ("level", true);
		Input.SetButton ("Esc", true);
		Engine.Frame ();
		Assert.False (NextScene.demoSwitch);
		Assert.Equal ("menu", Application.loadedLevelName);
	}

	[Fact]
	public void AxesMoveTheHeroReversedAndJumpLiftsIt () {
		// Play.Level returns only after the hero's pause flag has cleared, waiting up to 300
		// frames.
		MausAndMove hero = Play.Level ();
		Vector3 start = hero.transform.position;
		Input.SetAxis ("Horizontal", 1);
		Input.SetAxis ("Vertical", 1);
		// With both axes at +1 for ten frames, the hero ends one unit lower in both x and z, so
		// positive input moves it along the negative world axes; precision 1 compares to one
		// decimal.
		Engine.Frames (10);
		Assert.Equal (start.x - 1, hero.transform.position.x, 1);
		Assert.Equal (start.z - 1, hero.transform.position.z, 1);
		Assert.Equal (MausAndMove.anim.WALK, hero.correntAnim);
		Input.SetAxis ("Vertical", 0);
		// With Vertical released and the pointer over world point (-10, 0, -1), the hero turns to
		// yaw 270 and plays "forward" at speed 1.
		Input.mousePosition = Camera.main.WorldToScreenPoint (new Vector3 (-10, 0, -1));
		Engine.Frames (2);
		Assert.Equal (270, hero.transform.eulerAngles.y, 0);
		Assert.True (hero.animation.IsPlaying ("forward"));
		Assert.Equal (1, hero.animation ["forward"].speed);
		Input.SetAxis ("Horizontal", -1);
		Engine.Frames (2);
		// Reversing Horizontal to -1 keeps the same clip but plays it at speed -1.
		Assert.Equal (-1, hero.animation ["forward"].speed);
		Input.SetAxis ("Horizontal", 0);
		Input.SetButton ("Jump", true);
		Engine.Frames (10);
		// Ten frames of held Jump lift the hero above 1.5; after landing it must be back at y 1 to
		// two decimals.
		Assert.True (hero.transform.position.y > 1.5f);
		Assert.Equal (MausAndMove.anim.JUMP, hero.correntAnim);
		Input.SetButton ("Jump", false);
		Play.Until (() => hero.GetComponent<CharacterController> ().isGrounded, 200);
		Assert.Equal (1, hero.transform.position.y, 2);
	}

	[Fact]
	public void CameraFadesInFromWhiteApproachesThenFollows () {
		// Load is used here instead of Level, so the camera's opening phase is observed: a white
		// overlay is drawn, and the hero stays at x 0 for 20 frames despite held input.
		Play.Load ("level");
		MausAndMove hero = Play.Find ("Hero").GetComponent<MausAndMove> ();
		Assert.True (Play.Shows ("RGBA(1.00, 1.00, 1.00, 1.00) white"));
		Input.SetAxis ("Horizontal", 1);
		Engine.Frames (20);
		Assert.Equal (0, hero.transform.position.x);
		// Once the pause ends, the move hint must be drawn at this exact rect and the white
		// overlay must be gone.
		Play.Until (() => !hero.pause, 300);
		Assert.True (Play.Gui.showMove);
		Assert.True (Play.Shows ("Label (103, 0, 768, 768) RGBA(1.00, 1.00, 1.00, 1.00) move-hint"));
		Assert.False (Play.Shows ("RGBA(1.00, 1.00, 1.00, 1.00) white"));
		Input.SetAxis ("Horizontal", 0);
		Engine.Frames (100);
		// After 100 idle frames the camera's x matches the hero's x, rounded to whole units.
		Assert.Equal (hero.transform.position.x, Camera.main.transform.position.x, 0);
	}

	[Fact]
	public void Fire1ShootsABulletThatHitsAndLeavesItsEffect () {
		Play.Level ();
		// Put places the hero at (-19, 1, 0) and runs 100 frames so the camera catches up before
		// aiming.
		Play.Put (-19, 0);
		GameObject guard = Play.Find ("Guard");
		Play.Aim (guard);
		Engine.Frame ();
		// Aim targets the guard's transform, but AimDot must sit on the centre of the guard's
		// collider bounds.
		Assert.Equal (guard.collider.bounds.center, Play.Find ("AimDot").transform.position);
		Input.SetButton ("Fire1", true);
		// Unity names spawned copies with a "(Clone)" suffix, which is how the bullet and sparkle
		// are found.
		Play.Until (() => Play.Find ("Bullet(Clone)") != null, 40);
		Input.SetButton ("Fire1", false);
		// The bullet's speed must be 20 to one decimal; it must vanish within 30 frames and leave
		// a Sparkle(Clone).
		Assert.Equal (20, Play.Find ("Bullet(Clone)").rigidbody.velocity.magnitude, 1);
		Play.Until (() => Play.Find ("Bullet(Clone)") == null, 30);
		Assert.NotNull (Play.Find ("Sparkle(Clone)"));
	}

	[Fact]
	public void EnemiesDieFromHitsAndTheBossShowsTheWinScreen () {
		Play.Level ();
		Play.Put (-19, 0);
		GameObject guard = Play.Find ("Guard");
		Enemy enemy = guard.GetComponent<Enemy> ();
		Play.Aim (guard);
		Input.SetButton ("Fire1", true);
		// Held fire must bring the guard's energy to 1, with the "hit" clip playing, within 60
		// frames; death follows within another 60.
		Play.Until (() => enemy.energy == 1, 60);
		Assert.True (guard.animation.IsPlaying ("hit"));
		Play.Until (() => enemy.death, 60);
		Input.SetButton ("Fire1", false);
		// The dead guard is not removed at once; it must disappear within 200 frames.
		Assert.NotNull (Play.Find ("Guard"));
		Play.Until (() => Play.Find ("Guard") == null, 200);

		Play.Put (-16, 0);
		Play.Put (-62, 2);
		GameObject boss = Play.Find ("Boss");
		Play.Aim (boss);
		Input.SetButton ("Fire1", true);
		// The boss's Win component must report death within 400 frames; 200 frames later the Boss
		// object still exists and "winscreen" is drawn.
		Play.Until (() => boss.GetComponent<Win> ().death, 400);
		Engine.Frames (200);
		Assert.NotNull (Play.Find ("Boss"));
		Assert.True (Play.Shows ("winscreen"));
	}

	[Fact]
	public void EnemiesWalkTheirWays () {
		Play.Level ();
		Play.Put (-16, 0);
		Play.Put (-44, 0);
		GameObject guard = Play.Find ("Guard");
		float far = guard.transform.position.x;
		// The smallest x seen over 600 frames shows the guard passed -23.5; it must then come back
		// past -22.5, so it walks back and forth.
		for (int i = 0; i < 600; i++) {
			Engine.Frame ();
			far = System.Math.Min (far, guard.transform.position.x);
		}
		Assert.True (far < -23.5f);
		Play.Until (() => guard.transform.position.x > -22.5f, 800);
		Assert.Equal (0, guard.transform.position.y, 1);
		// The guard stays at y 0 while its vertical velocity reads -0.1 to three decimals.
		Assert.Equal (-0.1f, guard.rigidbody.velocity.y, 3);
		Assert.True (guard.animation.IsPlaying ("walk"));
		Assert.Contains ("walk", guard.audio.playing);
		Assert.True (Play.Find ("Gasser").transform.position.x < -35.5f);
		GameObject shooter = Play.Find ("Shooter");
		// NotEqual with precision 0 requires the shooter's yaw to differ from 0 after rounding to
		// whole degrees.
		Assert.NotEqual (0, shooter.transform.eulerAngles.y, 0);
		Vector3 onScreen = Camera.main.WorldToScreenPoint (shooter.transform.position);
		// GUI y runs down from the top while WorldToScreenPoint y runs up, so the icon's rect top
		// is Screen.height minus the screen y, with a size of 32 by 32.
		Assert.True (Play.Shows (new Rect (onScreen.x, Screen.height - onScreen.y, 32, 32) + " RGBA(1.00, 1.00, 1.00, 1.00) question"));
	}

	[Fact]
	public void EnemiesAttackTheHeroInsideTheirTriggers () {
		Play.Level ();
		Play.Put (-16, 0);
		Play.Put (-22, 0);
		// At -22 the guard's attack must take energy below 10 within 200 frames, with
		// AICloseAttack enabled.
		Play.Until (() => Play.Gui.energy < 10, 200);
		Assert.True (Play.Find ("Guard").GetComponent<AICloseAttack> ().enabled);
		// Moving away to -44 switches the guard back to AIPahtFollower and disables the attack.
		Play.Put (-44, 0);
		Assert.True (Play.Find ("Guard").GetComponent<AIPahtFollower> ().enabled);
		Assert.False (Play.Find ("Guard").GetComponent<AICloseAttack> ().enabled);
		Play.Put (-28, 0);
		// At -28 a Corn(Clone) must appear and then lower energy within 100 frames.
		Play.Until (() => Play.Find ("Corn(Clone)") != null, 200);
		int energy = Play.Gui.energy;
		Play.Until (() => Play.Gui.energy < energy, 100);
		Play.Put (-36, 0);
		// kikoentered must already be set after Put's 100 frames at -36, before the gas cloud
		// appears.
		Assert.True (Play.Find ("GasserSight").GetComponent<AITrigger> ().kikoentered);
		Play.Until (() => Play.Find ("GasCloud(Clone)") != null, 400);
		energy = Play.Gui.energy;
		Play.Until (() => Play.Gui.energy < energy, 100);
	}

	[Fact]
	public void HeartsAndScoreShowAndDeathRespawnsAtTheCheckpoint () {
		Play.Level ();
		// Hearts counts GUI lines ending in " heart", so full energy 10 draws ten of them.
		Assert.Equal (10, Play.Hearts ());
		Assert.True (Play.Shows ("\"Score: 0\""));
		Play.Put (-16, 0);
		Play.Put (-22, 0);
		// Energy 1 next to the guard's attack drives it below 0, which must switch the hero to
		// DEAD and draw zero hearts.
		Play.Gui.energy = 1;
		Play.Until (() => Play.Gui.energy < 0, 200);
		Assert.Equal (MausAndMove.anim.DEAD, Play.Find ("Hero").GetComponent<MausAndMove> ().correntAnim);
		Assert.Equal (0, Play.Hearts ());
		// Once the black overlay is up, two more frames must bring the hero back to the checkpoint
		// at (-16, 1, 0) with ten hearts.
		Play.Until (() => Play.Shows ("RGBA(0.00, 0.00, 0.00, 1.00) white"), 120);
		Engine.Frames (2);
		Assert.Equal (new Vector3 (-16, 1, 0), Play.Find ("Hero").transform.position);
		Assert.Equal (10, Play.Hearts ());
		Play.Until (() => !Play.Shows ("white"), 120);
	}

	[Fact]
	public void CoinsCountOnceAndHeartsHeal () {
		Play.Level ();
		Input.SetAxis ("Horizontal", 1);
		// Walking right from the start, the first coin must bring the score to 500 within 60
		// frames, hide its renderer and spawn a sparkle.
		Play.Until (() => Play.Shows ("\"Score: 500\""), 60);
		Assert.False (Play.Find ("Coin").renderer.enabled);
		Assert.NotNull (Play.Find ("Sparkle(Clone)"));
		// Walking back and forth over the spot for 20 frames each way must leave the score at 500,
		// so the coin counts only once.
		Input.SetAxis ("Horizontal", -1);
		Engine.Frames (20);
		Input.SetAxis ("Horizontal", 1);
		Engine.Frames (20);
		Input.SetAxis ("Horizontal", 0);
		Assert.True (Play.Shows ("\"Score: 500\""));
		Play.Until (() => Play.Find ("Coin") == null, 150);
		Input.SetAxis ("Horizontal", 1);
		// The heart raises energy from 5 to 8, a gain of 3; its model hides first and the Heart
		// object goes within 160 frames.
		Play.Gui.energy = 5;
		Play.Until (() => Play.Gui.energy == 8, 60);
		Assert.False (Play.Find ("HeartModel").GetComponent<SkinnedMeshRenderer> ().enabled);
		Play.Until (() => Play.Find ("Heart") == null, 160);
	}

	[Fact]
	public void CheckpointTeleporterPlatformAndAimHintWork () {
		Play.Level ();
		Input.SetAxis ("Horizontal", 1);
		Play.Until (() => Play.Gui.showAim, 150);
		Assert.True (Play.Shows ("aim-hint"));
		// The leading space matches only a drawn name that begins with "info".
		Play.Until (() => Play.Shows (" info"), 60);
		Input.SetAxis ("Horizontal", 0);
		// These assertions check every effect of reaching the checkpoint at once, including the
		// new startPosition.
		Assert.Null (Play.Find ("Crate"));
		Assert.True (Play.Find ("GuardLight").GetComponent<Projector> ().enabled);
		Assert.True (Play.Find ("Guard").GetComponent<AIPahtFollower> ().enabled);
		Assert.False (Play.Find ("BackDoor").collider.isTrigger);
		Assert.True (Play.Find ("Boss").GetComponent<Win> ().enabled);
		Assert.Equal (new Vector3 (-16, 1, 0), Play.Find ("Hero").GetComponent<MausAndMove> ().startPosition);
		Play.Until (() => !Play.Shows (" info"), 160);
		Play.Until (() => !Play.Gui.showAim, 100);
		Assert.Null (Play.Find ("AimHint"));

		Play.Put (-40, 0);
		GameObject hero = Play.Find ("Hero");
		// At -40 the hero becomes a child of Platform, which must carry it below z -3 within 800
		// frames.
		Assert.Equal ("Platform", hero.transform.parent.name);
		Play.Until (() => hero.transform.position.z < -3, 800);
		Play.Put (-50, 0);
		// Stepping onto -50 teleports the hero to about x -58.
		Assert.Equal (-58, hero.transform.position.x, 1);
	}

	[Fact]
	public void BossFightDropsStakesInWavesThenOpensTheWalls () {
		Play.Level ();
		Play.Put (-70, 0);
		// At -70 the arena is closed: WallIn is solid, Arrow is inactive and the camera looks up.
		Assert.False (Play.Find ("WallIn").collider.isTrigger);
		Assert.False (Play.Find ("Arrow").activeSelf);
		Assert.True (Camera.main.GetComponent<SmoothFollow> ().lookUp);
		GameObject stake = Play.Find ("Stake(Clone)");
		Assert.NotNull (stake);
		Play.Aim (stake);
		Input.SetButton ("Fire1", true);
		Play.Until (() => stake.GetComponent<Stake> ().killed, 100);
		Input.SetButton ("Fire1", false);
		// Shooting the first stake must leave energy untouched at 10.
		Assert.Equal (10, Play.Gui.energy);
		Play.Until (() => Play.Shows ("\"watch out, stakes!\""), 200);
		Play.Until (() => Play.Gui.energy < 10, 600);
		Play.Until (() => Play.Shows ("\"faster now!\""), 600);
		// If the hero just stands still, falling stakes eventually bring the game back to the menu
		// within 1200 frames.
		Play.Until (() => Application.loadedLevelName == "menu", 1200);

		Play.Level ();
		Play.Put (-70, 0);
		// A fresh run that goes to -70 and then to -60 opens WallIn, shows the Arrow and stops the
		// camera looking up.
		Play.Put (-60, 0);
		Assert.True (Play.Find ("WallIn").collider.isTrigger);
		Assert.True (Play.Find ("Arrow").activeSelf);
		Assert.False (Camera.main.GetComponent<SmoothFollow> ().lookUp);
	}

	[Fact]
	public void IdleMenuStartsTheDemoThatWalksAndShoots () {
		Play.Load ("menu");
		// After an idle menu, the level must load within 520 frames with demoSwitch set.
		Play.Until (() => Application.loadedLevelName == "level", 520);
		Assert.True (NextScene.demoSwitch);
		MausAndMove hero = Play.Find ("Hero").GetComponent<MausAndMove> ();
		Play.Until (() => hero.demoPos == 2, 600);
		// "hint" matches both move-hint and aim-hint, so neither may be drawn during the demo.
		Assert.False (Play.Shows ("hint"));
		Play.Until (() => Play.Find ("Bullet(Clone)") != null, 600);
		Play.Until (() => hero.demoPos == 6, 2000);
		// By demo note 6 the hero must be past x -57.
		Assert.True (hero.transform.position.x < -57);

		// An enemy removed inside the finder leaves the aim on the one that entered before it.
		Play.Load ("level", true);
		// Two one-frame steps put the entries into separate frames, so their order is fixed before
		// one enemy is destroyed.
		Transform player = Play.Find ("Hero").transform;
		player.position = new Vector3 (-18, 1, 0);
		Engine.Frame ();
		player.position = new Vector3 (-21, 1, 0);
		Engine.Frame ();
		Object.Destroy (Play.Find ("Shooter"));
		Engine.Frames (2);
		Assert.Equal (Play.Find ("Guard").collider.bounds.center, Play.Find ("AimDot").transform.position);
	}

	[Fact]
	public void GizmosMarkTheirObjects () {
		Play.Load ("menu");
		// DrawGizmos lists each icon with its position at two decimals, and every icon is looked
		// up as exact text.
		Assert.Contains ("icon demo.png at (0.00, -3.00, 0.00)", Engine.DrawGizmos ());
		Play.Load ("intro");
		Assert.Contains ("icon soundbox.png at (0.00, 1.00, 0.00)", Engine.DrawGizmos ());
		Assert.Contains ("icon audio-off.png at (0.00, 2.25, 0.00)", Engine.DrawGizmos ());
		Play.Level ();
		var icons = Engine.DrawGizmos ();
		Assert.Contains ("icon spown.png at (-16.00, 1.00, 0.00)", icons);
		Assert.Contains ("icon 1.png at (-58.00, 1.00, 0.00)", icons);
		Assert.Contains ("icon 1.png at (-50.00, 1.00, 0.00)", icons);
		Assert.Contains ("icon boss.png at (-72.00, 2.00, 0.00)", icons);
		Assert.Contains ("icon note.png at (-20.00, 1.00, 4.00)", icons);
		Assert.Contains ("icon find_player.png at (-28.00, 1.00, 4.00)", icons);
	}
}
