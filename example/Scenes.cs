// The start's scenes, built in code: the engine loads them from scene files, which are not kept
// here. Missing art and sound are blank placeholders: named textures and silent clips.
using UnityEngine;

public static class Scenes {

	/// <summary>
	/// Called from the start's level loader once the old scene's objects are gone. The name is the
	/// one given to Application.LoadLevel. Any other name logs an error and leaves the scene empty.
	/// </summary>
	public static void Build (string level) {
		if (level == "menu")
			Menu ();
		else if (level == "intro")
			Intro ();
		else if (level == "level")
			Level ();
		else
			Debug.LogError ("No level " + level);
	}

	static GameObject Make (string name, float x, float y, float z) {
		GameObject go = new GameObject (name);
		go.transform.position = new Vector3 (x, y, z);
		return go;
	}

	/// <summary>
	/// The child is made at the origin and parented before localPosition is set, so x, y and z are
	/// offsets from the parent. An enemy's sight at (0,1,0) ends up one unit above the enemy's
	/// feet.
	/// </summary>
	static GameObject Child (GameObject parent, string name, float x, float y, float z) {
		GameObject go = Make (name, 0, 0, 0);
		go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3 (x, y, z);
		return go;
	}

	static BoxCollider Box (GameObject go, float x, float y, float z, bool trigger) {
		BoxCollider box = go.AddComponent<BoxCollider> ();
		box.size = new Vector3 (x, y, z);
		box.isTrigger = trigger;
		return box;
	}

	static SphereCollider Sphere (GameObject go, float radius, bool trigger) {
		SphereCollider sphere = go.AddComponent<SphereCollider> ();
		sphere.radius = radius;
		sphere.isTrigger = trigger;
		return sphere;
	}

	/// <summary>
	/// A null clip name gives a source with no clip, on which the object's scripts play their own
	/// clips. Otherwise the clip gets the given name and length.
	/// </summary>
	static AudioSource Sound (GameObject go, string clip, float length) {
		AudioSource source = go.AddComponent<AudioSource> ();
		source.clip = clip == null ? null : new AudioClip (clip, length);
		return source;
	}

	/// <summary>
	/// NextScene implements run only through the Runable interface, so a script holding this object
	/// casts the component to Runable, as MultiMover does. The level then loads at the end of that
	/// frame.
	/// </summary>
	static GameObject Loader (string name, string level) {
		GameObject go = Make (name, 0, 0, 0);
		go.AddComponent<NextScene> ().level = level;
		return go;
	}

	/// <summary>
	/// The MainCamera tag is what Camera.main looks for, and both the mouse ray and the objects
	/// listing use it. LookAt comes after the position is set, so it aims from there. Each camera
	/// carries a CameraFade that scripts use to fade the screen.
	/// </summary>
	static GameObject MainCamera (float x, float y, float z, Vector3 lookAt) {
		GameObject cam = Make ("Main Camera", x, y, z);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera> ();
		cam.transform.LookAt (lookAt);
		cam.AddComponent<CameraFade> ();
		return cam;
	}

	/// <summary>
	/// The object's own AudioSource has no clip, and the caption's clip is named after the object.
	/// Depth -1001 is one below CameraFade's default of -1000, and lower depths are drawn later, so
	/// the caption shows over a black fade.
	/// </summary>
	static SoundAndText Caption (string name, string text, float length, int depth) {
		GameObject go = Make (name, 0, 2, 0);
		Sound (go, null, 0);
		SoundAndText caption = go.AddComponent<SoundAndText> ();
		caption.text = text;
		caption.sound = new AudioClip (name, length);
		caption.textBackgroundColor = new Color (1, 0.8f, 0);
		caption.guiDepth = depth;
		return caption;
	}

	// The menu: a start button that loads the intro, and the demo after ten idle seconds.
	static void Menu () {
		// The camera stands at z -10 and looks at the origin, where the start button sits.
		MainCamera (0, 0, -10, Vector3.zero);
		GameObject button = Make ("StartButton", 0, 0, 0);
		// The box is solid so the mouse ray from the camera hits the button and the button gets
		// the mouse messages.
		Box (button, 4, 1, 0.2f, false);
		button.AddComponent<Renderer> ().sharedMaterial = new Material ("button");
		Butten butten = button.AddComponent<Butten> ();
		butten.alternativ = new Material ("button-hover");
		// The button is handed the loader of the intro.
		butten.runable = Loader ("IntroLoader", "intro");
		StartDemo demo = Make ("Demo", 0, -3, 0).AddComponent<StartDemo> ();
		demo.runable = Loader ("DemoLoader", "level");
		// At the fixed 0.02 seconds per frame, ten seconds is "frames 500" at the start.
		demo.doration = 10;
	}

	// The intro: two spoken captions on a black screen, a fade-in, the mouse runs off, then the
	// level.
	static void Intro () {
		GameObject mouse = Make ("Mouse", 0, 0, 10);
		IntroMover mover = mouse.AddComponent<IntroMover> ();
		// Points and durations are paired in order: 5, 1.5 and 2 seconds. MouseHold lies exactly
		// where the mouse starts.
		mover.movePoints = new GameObject[] { Make ("MouseHold", 0, 0, 10), Make ("MousePoint1", 4, 0, 12), Make ("MousePoint2", 4, 0, 20) };
		mover.dorationons = new float[] { 5, 1.5f, 2 };
		mover.nextRunable = Loader ("LevelLoader", "level");
		// The camera stands 3 units above the mouse's start and looks at a point one unit past it
		// along z.
		GameObject cam = MainCamera (0, 3, 10, new Vector3 (0, 0, 11));
		cam.AddComponent<IntroCammera> ().target = mouse.transform;
		GameObject runner = Make ("Runner", 0, 0, 0);
		// The runner is handed the mouse, and the narrator below is given the runner as what
		// follows it.
		runner.AddComponent<RunMover> ().mover = mouse;
		FirstSoundBox box = Make ("Narrator", 0, 1, 0).AddComponent<FirstSoundBox> ();
		box.cameraFate = cam;
		box.sounds = new GameObject[] {
			Caption ("Caption1", "Once Upon A Time...", 1.5f, -1001).gameObject,
			Caption ("Caption2", "A Mouse Went Looking For Corn.", 1.5f, -1001).gameObject
		};
		// One pause per caption, in the same order as the sounds.
		box.pause = new float[] { 0.5f, 0.5f };
		box.nextRunable = runner;
		// Skipping loads the level, and the demo path returns to the menu.
		SkipListener skip = Make ("Skip", 0, 0, 0).AddComponent<SkipListener> ();
		skip.runabele = Loader ("SkipLoader", "level");
		skip.demoRunable = Loader ("MenuLoader", "menu");
		skip.infoTexture = new Texture ("info");
	}

	static GameObject Enemy (string name, float x, float z, string normal, string attack, float sight) {
		// The pivot is at the feet, as the scripts' ground check and shots expect.
		GameObject enemy = Make (name, x, 0, z);
		enemy.layer = LayerMask.NameToLayer ("Enemy");
		// The centre is raised one unit so the capsule stands on the pivot at the feet.
		enemy.AddComponent<CapsuleCollider> ().center = Vector3.up;
		enemy.AddComponent<Rigidbody> ();
		// Two instead of Enemy's default of 3. Each bullet that hits subtracts its strength, and
		// at zero or below the enemy dies.
		enemy.AddComponent<Enemy> ().energy = 2;
		Sound (enemy, null, 0);
		Animation animation = enemy.AddComponent<Animation> ();
		// Gives lengths to the clips the enemy plays: half a second for hit, one second for
		// attack.
		animation ["hit"].length = 0.5f;
		animation ["attack"].length = 1;
		// Both scripts are looked up by type name in the assembly that holds AI, so the strings
		// must name types there. Only the walking script starts enabled.
		AI walker = (AI)enemy.AddComponent (typeof (AI).Assembly.GetType (normal));
		AI attacker = (AI)enemy.AddComponent (typeof (AI).Assembly.GetType (attack));
		attacker.enabled = false;
		walker.walkSound = attacker.walkSound = new AudioClip ("walk", 1);
		// The sight object sits on the Ignore Raycast layer, so rays pass through the large
		// trigger sphere of radius sight around it.
		GameObject eyes = Child (enemy, name + "Sight", 0, 1, 0);
		eyes.layer = LayerMask.NameToLayer ("Ignore Raycast");
		Sphere (eyes, sight, true);
		AIManager manager = eyes.AddComponent<AIManager> ();
		// The manager is given the same two type names as the scripts added above.
		manager.nomalScript = normal;
		manager.attackScript = attack;
		return enemy;
	}

	static GameObject Prefab (GameObject prefab) {
		// Engine.Prefab takes the object and its children out of the scene list. The template then
		// gets no Start, Update or OnGUI and is kept only for copying.
		Engine.Prefab (prefab);
		return prefab;
	}

	// The level: a path along -x that walking right reaches in turn (see the README).
	static void Level () {
		GameObject ground = Make ("Ground", -40, -0.5f, 0);
		// Being 140 long and centred on -40, the ground runs from x -110 to 30, and its top is at
		// y 0.
		Box (ground, 140, 1, 40, false);

		GameObject sparkle = Prefab (Make ("Sparkle", 0, 0, 0));
		sparkle.AddComponent<ParticleEmitter> ();
		GameObject bullet = Prefab (Make ("Bullet", 0, 0, 0));
		bullet.layer = LayerMask.NameToLayer ("Bullet");
		Sphere (bullet, 0.1f, false);
		// Without gravity the bullet keeps to its line, as the corn below does.
		bullet.AddComponent<Rigidbody> ().useGravity = false;
		bullet.AddComponent<Bullet> ().spawnPrefap = sparkle.GetComponent<ParticleEmitter> ();
		GameObject corn = Prefab (Make ("Corn", 0, 0, 0));
		Sphere (corn, 0.15f, false);
		corn.AddComponent<Rigidbody> ().useGravity = false;
		corn.AddComponent<Renderer> ().sharedMaterial = new Material ("corn");
		corn.AddComponent<MaisCorn> ();
		GameObject gas = Prefab (Make ("GasCloud", 0, 0, 0));
		Sphere (gas, 1.5f, true);
		gas.AddComponent<GasCloud> ();
		GameObject stakePrefab = Prefab (Make ("Stake", 0, 0, 0));
		stakePrefab.layer = LayerMask.NameToLayer ("Stake");
		Box (stakePrefab, 0.3f, 2, 0.3f, false);
		stakePrefab.AddComponent<Rigidbody> ();
		stakePrefab.AddComponent<Renderer> ().sharedMaterial = new Material ("stake");
		stakePrefab.AddComponent<Stake> ();

		// The hero, its gun and its demo finder.
		GameObject hero = Make ("Hero", 0, 1, 0);
		hero.tag = "Player";
		// The hero sits on Ignore Raycast, as the enemies' sight spheres do.
		hero.layer = LayerMask.NameToLayer ("Ignore Raycast");
		hero.AddComponent<CharacterController> ();
		Sound (hero, null, 0);
		hero.AddComponent<Animation> ();
		MausAndMove mam = hero.AddComponent<MausAndMove> ();
		mam.invert = true;
		mam.walkSound = new AudioClip ("steps", 0.5f);
		PlayerGUI gui = hero.AddComponent<PlayerGUI> ();
		gui.heart = new Texture ("heart");
		gui.aim = new Texture ("aim-hint");
		gui.move = new Texture ("move-hint");
		gui.textBackgroundColor = new Color (1, 0.8f, 0);
		gui.positionRelativeHearts = new Rect (0.02f, 0.02f, 0.5f, 0.1f);
		gui.positionRelativeScore = new Rect (0.75f, 0.02f, 0.23f, 0.1f);
		hero.AddComponent<CameraFade> ();
		// The aim dot is a free object in the world, not a child of the hero, and it is handed to
		// the gun.
		GameObject aimDot = Make ("AimDot", 0, 0, 0);
		GameObject gun = Child (hero, "Gun", 0, 0.5f, 0);
		Box (gun, 0.2f, 0.2f, 0.2f, true);
		Sound (gun, null, 0);
		FireScript fire = gun.AddComponent<FireScript> ();
		// The gun gets the prefab's Rigidbody component, not its object.
		fire.spawnPrefap = bullet.rigidbody;
		fire.mausDot = aimDot;
		fire.autoAim = true;
		fire.shootSound = new AudioClip ("shoot", 0.2f);
		GameObject finder = Child (hero, "EnemyFinder", 0, 0, 0);
		Sphere (finder, 8, true);
		finder.AddComponent<DemoEnemyFinder> ();

		// The camera starts at (0,6,12) aimed at the hero, who stands at (0,1,0).
		GameObject cam = MainCamera (0, 6, 12, hero.transform.position);
		SmoothFollow follow = cam.AddComponent<SmoothFollow> ();
		follow.target = hero.transform;
		follow.distancefront = -3;
		follow.firstMoveDamping = 2;
		follow.lookUpDistanceOverTarget = 3;
		follow.lookUpCameraDown = 1;

		// Pickups and the aim hint.
		GameObject coin = Make ("Coin", -4, 1, 0);
		// Coin and heart are each a 1 by 2 by 1 trigger, at x -4 and -8.
		Box (coin, 1, 2, 1, true);
		Sound (coin, null, 0);
		coin.AddComponent<Renderer> ().sharedMaterial = new Material ("coin");
		Coin coinScript = coin.AddComponent<Coin> ();
		coinScript.sound = new AudioClip ("coin", 1);
		coinScript.prefab = sparkle;
		GameObject heart = Make ("Heart", -8, 1, 0);
		Box (heart, 1, 2, 1, true);
		Sound (heart, null, 0);
		// The heart's material sits on a child model, not on the trigger object.
		Child (heart, "HeartModel", 0, 0, 0).AddComponent<SkinnedMeshRenderer> ().sharedMaterial = new Material ("heart");
		heart.AddComponent<Health> ().sound = new AudioClip ("heart", 1);
		// The aim hint is a trigger at x -12 that reaches 5 units to either side in z.
		Box (Make ("AimHint", -12, 1, 0), 1, 4, 10, true).gameObject.AddComponent<ShowAim> ();

		// The checkpoint, the back door behind it and what it wakes.
		GameObject backdoor = Make ("BackDoor", -14, 1.5f, 0);
		Box (backdoor, 0.5f, 3, 10, true);
		GameObject crate = Make ("Crate", -17, 0.5f, 6);
		Box (crate, 1, 1, 1, false);
		GameObject guard = Enemy ("Guard", -22, 4, "AIPahtFollower", "AICloseAttack", 4);
		// Both path notes stand at z 4, the guard's own depth, at x -20 and -26.
		GameObject[] notes = { Make ("GuardNote1", -20, 1, 4), Make ("GuardNote2", -26, 1, 4) };
		foreach (GameObject note in notes)
			note.AddComponent<PahtNote> ().gizmo = "note.png";
		guard.GetComponent<AIPahtFollower> ().notes = notes;
		// The light hangs three units above the guard. The objects listing reports the GuardLight
		// object itself as light on or off.
		Child (guard, "GuardLight", 0, 3, 0).AddComponent<Projector> ();
		GameObject platform = Make ("Platform", -40, -0.5f, 0);
		Box (platform, 3, 1, 3, false);
		IntroMover lift = platform.AddComponent<IntroMover> ();
		// The points are paired with 12, 4 and 4 seconds. The first point is where the platform
		// stands, the second is 6 units along -z and the third is back at the start. No
		// nextRunable is set.
		lift.movePoints = new GameObject[] { Make ("PlatformWait", -40, -0.5f, 0), Make ("PlatformOut", -40, -0.5f, -6), Make ("PlatformBack", -40, -0.5f, 0) };
		lift.dorationons = new float[] { 12, 4, 4 };
		GameObject ride = Child (platform, "PlatformRide", 0, 1.5f, 0);
		ride.layer = LayerMask.NameToLayer ("Ignore Raycast");
		// With the platform's top at y 0, the ride trigger, centred one and a half units up and 2
		// high, spans y 0 to 2 just above it.
		Box (ride, 3, 2, 3, true);
		ride.AddComponent<SubordinateParent> ();
		// One loader serves both the skip and the end of the boss fight.
		GameObject menuLoader = Loader ("MenuLoader", "menu");
		GameObject skipObject = Make ("Skip", 0, 0, 0);
		SkipListener skip = skipObject.AddComponent<SkipListener> ();
		skip.runabele = menuLoader;
		skip.demoRunable = menuLoader;
		skip.infoTexture = new Texture ("info");
		skip.showdouration = 3;
		GameObject shooter = Enemy ("Shooter", -28, 4, "AIRandomTurn", "AIShoot", 7);
		shooter.GetComponent<AIShoot> ().spawnPrefap = corn;
		// The shooter fires corn once per second, and its sight radius of 7 is the widest of the
		// three enemies.
		shooter.GetComponent<AIShoot> ().shootDelay = 1;
		shooter.AddComponent<AIDialog> ().icon = new Texture2D ("question");
		GameObject checkpoint = Make ("Checkpoint", -16, 1, 0);
		Box (checkpoint, 1, 4, 10, true);
		SpownPoint spown = checkpoint.AddComponent<SpownPoint> ();
		// The checkpoint destroys the crate, wakes the guard, runs the skip object and is given
		// the back door.
		spown.destroyList = new GameObject[] { crate };
		spown.activateEnemys = new GameObject[] { guard };
		spown.runObjects = new GameObject[] { skipObject };
		spown.backdoor = backdoor;

		// The gas enemy.
		GameObject gasser = Enemy ("Gasser", -34, 4, "AIFollower", "AIGasAttack", 4);
		// The gasser's follow target is a post 4 units further along -x.
		gasser.GetComponent<AIFollower> ().target = Make ("GasserPost", -38, 1, 4).transform;
		gasser.GetComponent<AIGasAttack> ().spawnPrefap = gas;
		// AITrigger goes on the sight child, which is the object holding AIManager.
		gasser.GetComponentInChildren<AIManager> ().gameObject.AddComponent<AITrigger> ();

		// The teleporter pair.
		GameObject teleporter = Make ("Teleporter", -50, 1, 0);
		Box (teleporter, 1, 4, 4, true);
		Teleporter port = teleporter.AddComponent<Teleporter> ();
		// The teleporter at x -50 is aimed at x -58. Its mausAndMove gets the hero object, not the
		// component.
		port.target = Make ("TeleportTarget", -58, 1, 0).transform;
		port.mausAndMove = hero;
		port.number = 1;

		// The boss arena.
		GameObject wallIn = Make ("WallIn", -64, 2, 0);
		Box (wallIn, 0.5f, 4, 20, true);
		GameObject wallOut = Make ("WallOut", -80, 2, 0);
		Box (wallOut, 0.5f, 4, 20, true);
		GameObject arrow = Make ("Arrow", -62, 3, 0);
		GameObject arena = Make ("Arena", -72, 2, 0);
		// Centred on -72 and 14 wide, the arena spans x -79 to -65, inside the walls at -64 and
		// -80.
		Box (arena, 14, 4, 16, true);
		arena.AddComponent<EndbossStart> ().arrow = arrow;
		GameObject spawner = Make ("StakeSpawner", -72, 5, 0);
		spawner.layer = LayerMask.NameToLayer ("Ignore Raycast");
		// The spawner is centred at y 5, one unit above the arena's top at y 4.
		Box (spawner, 8, 0.5f, 8, true);
		StakeSpownpoint stakes = spawner.AddComponent<StakeSpownpoint> ();
		stakes.walls = new GameObject[] { wallIn, wallOut };
		stakes.spawnPrefap = stakePrefab;
		stakes.textSound = new GameObject[] {
			Caption ("Cue1", "Watch Out, Stakes!", 2, 0).gameObject,
			Caption ("Cue2", "Faster Now!", 2, 0).gameObject
		};
		// One count per cue, in the same order as textSound.
		stakes.ansStkesBeforeNext = new int[] { 1, 2 };
		stakes.stakeVelocetyYMultiplikator = 2;
		stakes.runabeleAtEnd = menuLoader;
		GameObject floor = Make ("StakeFloor", -72, 1.25f, 0);
		// The floor trigger covers the arena from y 0 to 2.5.
		Box (floor, 14, 2.5f, 16, true);
		floor.AddComponent<StakeIn> ().playerTrigger = arena;
		GameObject boss = Make ("Boss", -76, 1, 5);
		boss.layer = LayerMask.NameToLayer ("Enemy");
		boss.AddComponent<CapsuleCollider> ();
		boss.AddComponent<Animation> ();
		Win win = boss.AddComponent<Win> ();
		win.energy = 5;
		win.winscreen = new Texture ("winscreen");
		// Win starts disabled. The checkpoint's activateObjects is filled below, once the boss
		// exists.
		win.enabled = false;
		spown.activateObjects = new GameObject[] { boss };

		// The demo's walk: along the path, through the teleporter, then round the arena.
		float[] xs = { -4, -12, -20, -30, -44, -50, -66, -72, -76 };
		float[] zs = { 0, 0, 0, 0, 0, 0, 0, -3, 3 };
		mam.demoNotes = new Transform[xs.Length];
		// The loop runs over xs.Length, so zs must be at least as long.
		for (int i = 0; i < xs.Length; i++)
			mam.demoNotes [i] = Make ("DemoNote" + i, xs [i], 1, zs [i]).transform;
	}
}
