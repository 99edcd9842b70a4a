/*
 * Builds the game's objects in code. Each root is made inactive, then its children and components
 * are added and their fields set. Only at the end of Build are the roots activated, so components
 * wake with their references already in place. Build makes the camera, the audio, the character
 * with its animator states, two worlds of platforms and cubes, and the menus and their manager,
 * then wires them into GameLogic. Character models and the burn particle root are never activated
 * and are kept as sources to copy. BuildJumper makes a separate two-object scene.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds what the game's scene holds, as the Unity editor would load it: every part under an
/// inactive root, the inspector fields set, then the roots activated. Art and sounds are blank
/// placeholders.
/// </summary>
public static class Scene
{
	/// <summary>
	/// A root (null parent) starts inactive while a child starts active, so a whole tree comes
	/// alive only when its root is set active. The position is set after parenting, so it is a
	/// world position.
	/// </summary>
	static GameObject Make(string name, Transform parent, Vector3 position, params Type[] types)
	{
		GameObject go = new GameObject(name, types);
		go.SetActive(parent != null);
		go.transform.parent = parent;
		go.transform.position = position;
		return go;
	}

	/// <summary>
	/// Gives a solid box with its collider sized to size and a Standard material but no Obstacle
	/// component, so the Wall made with it has no activation or reset of its own.
	/// </summary>
	static GameObject Box(string name, Transform parent, Vector3 position, Vector3 size)
	{
		GameObject go = Make(name, parent, position);
		go.AddComponent<BoxCollider>().size = size;
		go.AddComponent<Renderer>().material = new Material(Shader.Find("Standard"));
		return go;
	}

	/// <summary>
	/// Every platform, door and cube comes from here: box, audio source, then the Obstacle subclass
	/// T. Obstacle.Awake records the transform as the reset point and looks up GameLogic by name,
	/// so position and fields must be final before the root is activated.
	/// </summary>
	static T AddObstacle<T>(string name, Transform parent, Vector3 position, Vector3 size) where T : Obstacle, new()
	{
		GameObject go = Box(name, parent, position, size);
		go.AddComponent<AudioSource>();
		return go.AddComponent<T>();
	}

	static Text Label(string name, Transform parent)
	{
		return Make(name, parent, Vector3.zero, typeof(RectTransform)).AddComponent<Text>();
	}

	static Image Icon(string name, Transform parent)
	{
		return Make(name, parent, Vector3.zero, typeof(RectTransform)).AddComponent<Image>();
	}

	static Button Click(string name, Transform parent, Action onClick)
	{
		Button button = Make(name, parent, Vector3.zero, typeof(RectTransform)).AddComponent<Button>();
		button.onClick.AddListener(onClick);
		return button;
	}

	/// <summary>
	/// Each part is a direct child with a Rigidbody and a BoxCollider, which is what
	/// EnableAnimation and EnableRagdoll look for. The root has no parent and is missing from
	/// Build's activation list, so the model stays inactive.
	/// </summary>
	static GameEngineAnimatedCharacter Model(string name)
	{
		GameObject model = Make(name, null, Vector3.zero);
		foreach (string part in new[] { "Body", "Head" })
		{
			// Body is centred at 0.75 with height 1.5, so it spans y 0 to 1.5; Head is centred at
			// 1.75 with height 0.5, so it spans 1.5 to 2.
			GameObject body = Make(part, model.transform, new Vector3(0, part == "Body" ? 0.75f : 1.75f, 0));
			body.AddComponent<Rigidbody>();
			body.AddComponent<BoxCollider>().size = new Vector3(0.8f, part == "Body" ? 1.5f : 0.5f, 0.5f);
		}
		Host.KeepOutOfScene(model);
		return model.AddComponent<GameEngineAnimatedCharacter>();
	}

	static CollectCube Cube(Transform world, float z)
	{
		// The collider is made a trigger, so the character passes through the cube instead of
		// standing on it.
		CollectCube cube = AddObstacle<CollectCube>("Cube", world, new Vector3(0, 1, z), Vector3.one);
		cube.GetComponent<BoxCollider>().isTrigger = true;
		// The light child is placed at the cube's own position (0, 1, z), and its
		// LightQualityDepending goes to cube.light.
		GameObject light = Make("CubeLight", cube.transform, new Vector3(0, 1, z));
		light.AddComponent<Light>();
		cube.light = light.AddComponent<LightQualityDepending>();
		return cube;
	}

	/// <summary>
	/// Each world gets a spawn at the origin, an EndDoor at z doorZ, and a sine-moving platform 10
	/// units right of the lane centre and 10 before the door. The achievement ids follow from key:
	/// "1" gives world1.android and world1.ios. GameLogic measures the run from spawn to door, so
	/// in world 1 (door at 145) a character at z 72.5 counts as 50.
	/// </summary>
	static World MakeWorld(string key, int cubes, float doorZ)
	{
		World world = Make("World" + key, null, Vector3.zero).AddComponent<World>();
		world.key = key;
		world.cubesToCollect = cubes;
		world.achievement = new World.AchievementId { android = "world" + key + ".android", ios = "world" + key + ".ios" };
		world.spawnPosition = Make("Spawn", world.transform, Vector3.zero).transform;
		EndDoor door = AddObstacle<EndDoor>("EndDoor", world.transform, new Vector3(0, 2, doorZ), new Vector3(8, 4, 1));
		door.spiral = Make("Spiral", door.transform, door.transform.position).transform;
		MovingPlatform swing = AddObstacle<MovingPlatform>("SwingPlatform", world.transform, new Vector3(10, 0, doorZ - 10), new Vector3(4, 1, 4));
		swing.type = MovingPlatform.Type.Sine;
		swing.moveBy = new Vector3(0, 2, 0);
		swing.speed = 2;
		return world;
	}

	/// <summary>Builds the game's scene and returns its GameLogic.</summary>
	public static GameLogic Build()
	{
		GameObject camera = Make("Main Camera", null, new Vector3(0, 5, -10));
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraColorSetter>();
		camera.AddComponent<FrameRateLimitter>();
		GameObject audio = Make("GameEngineAudio", null, Vector3.zero);
		audio.AddComponent<GameEngineAudio>().audioClipClick = new AudioClip();

		GameLogic gameLogic = Make("GameLogic", null, Vector3.zero).AddComponent<GameLogic>();
		GameObject characterObject = Make("Character", null, Vector3.zero);
		characterObject.tag = "Character";
		characterObject.AddComponent<CharacterController>().center = new Vector3(0, 1, 0);
		characterObject.AddComponent<AudioSource>();
		Animator animator = characterObject.AddComponent<Animator>();
		// Layer 0's default is IdleRun, the one state with no trigger. "jump" and "falling" enter
		// Jump and Falling, and "land" returns either one to IdleRun; the animator's Step also
		// returns them once their normalized time passes 1. Layer 1 has no state without a
		// trigger, so "watchForward" leaves that layer with no state.
		animator.AddState(0, "IdleRun", null, null);
		animator.AddState(0, "Jump", "jump", "land", new AnimationBehaviourJump());
		animator.AddState(0, "Falling", "falling", "land");
		animator.AddState(1, "WatchAtCube", "watchAtCube", "watchForward", new AnimationBehaviourWatchAtUser());
		Character character = characterObject.AddComponent<Character>();
		character.animator = animator;
		character.gravity = 20;
		character.jumpSpeed = 8;
		character.audioClipFootDown = character.audioClipImpact = new AudioClip();
		character.audioFalling = new[] { new AudioClip() };
		// Like the models, this root is left out of the activation list and stays inactive.
		GameObject burn = Make("ParticleBurn", null, Vector3.zero);
		Host.KeepOutOfScene(burn);
		character.prefabParticleBurn = burn.AddComponent<ParticleSystem>();
		gameLogic.character = character;

		// World 1: cubes on the centre lane, a wall on the right, a jump pad before a gap, the laser
		// on the left lane, a platform sliding into the next gap, disappearing platforms, the door.
		World world1 = MakeWorld("1", 3, 145);
		Transform w = world1.transform;
		// Ground tops sit at y 0 (centre -0.5, height 1). Ground1 covers z -5 to 40, the jump pad
		// 40 to 44, then a gap runs to Ground2 at 56 to 90. The wall at x 2 to 4 blocks the right
		// edge of the 8-wide lane (x -4 to 4).
		AddObstacle<Obstacle>("Ground1", w, new Vector3(0, -0.5f, 17.5f), new Vector3(8, 1, 45));
		Box("Wall", w, new Vector3(3, 1.5f, 30), new Vector3(2, 3, 1));
		AddObstacle<JumpPlatform>("JumpPad", w, new Vector3(0, -0.5f, 42), new Vector3(8, 1, 4));
		AddObstacle<Obstacle>("Ground2", w, new Vector3(0, -0.5f, 73), new Vector3(8, 1, 34));
		GameObject laserObject = Make("Laser", w, new Vector3(-4, 1, 75));
		laserObject.AddComponent<LineRenderer>();
		laserObject.AddComponent<AudioSource>();
		ObstacleLaser laser = laserObject.AddComponent<ObstacleLaser>();
		laser.StartPoint = Make("StartPoint", laser.transform, laser.transform.position).transform;
		laser.SourceFlare = Make("SourceFlare", laser.transform, laser.transform.position).AddComponent<LensFlare>();
		laser.EndFlare = Make("EndFlare", laser.transform, laser.transform.position).AddComponent<LensFlare>();
		laser.laserDirection = new Vector3(1, 0, 0);
		// ~0 has every bit set, so the mask takes in all layers.
		laser.LaserMask = ~0;
		laser.LaserDist = 2.5f;
		// The platform starts at x -12, off the lane; moveBy of 12 along x brings it to x 0, in
		// line with the lane over z 90 to 100, just past Ground2.
		MovingPlatform slide = AddObstacle<MovingPlatform>("SlidePlatform", w, new Vector3(-12, -0.5f, 95), new Vector3(8, 1, 10));
		slide.moveBy = new Vector3(12, 0, 0);
		slide.duration = 0.5f;
		AddObstacle<DisappearingPlatform>("FadePlatform", w, new Vector3(0, -0.5f, 105), new Vector3(8, 1, 10)).duration = 2;
		// FadePlatform (z 100 to 110) and StayPlatform (110 to 120) share a duration of 2; only
		// StayPlatform sets dontDisappear.
		DisappearingPlatform stay = AddObstacle<DisappearingPlatform>("StayPlatform", w, new Vector3(0, -0.5f, 115), new Vector3(8, 1, 10));
		stay.duration = 2;
		stay.dontDisappear = true;
		AddObstacle<Obstacle>("Ground3", w, new Vector3(0, -0.5f, 135), new Vector3(8, 1, 30));
		// Cubes at z 20, 70 and 130 sit over Ground1, Ground2 and Ground3, and their count matches
		// the 3 given to MakeWorld.
		foreach (float z in new[] { 20f, 70, 130 })
		{
			Cube(w, z);
		}

		// World 2: a short run with one cube.
		World world2 = MakeWorld("2", 1, 25);
		// Spans z -5 to 30, under the cube at 15 and the door at 25.
		AddObstacle<Obstacle>("Ground", world2.transform, new Vector3(0, -0.5f, 12.5f), new Vector3(8, 1, 35));
		Cube(world2.transform, 15);
		gameLogic.worlds = new[] { world1, world2 };

		// Names differ between the menus (LabelPercent and LabelGameOverPercent, ButtonScore and
		// ButtonGameOverScore) because the command loop finds buttons with GameObject.Find by
		// name.
		MenuMain menuMain = Make("MenuMain", null, Vector3.zero, typeof(RectTransform)).AddComponent<MenuMain>();
		Transform m = menuMain.transform;
		menuMain.initialWorld = world1;
		menuMain.labelWorldName = Label("LabelWorldName", m);
		menuMain.labelPercent = Label("LabelPercent", m);
		menuMain.labelPoint = Label("LabelPoint", m);
		Click("ButtonNextWorld", m, menuMain.OnNextWorld);
		Click("ButtonPrevWorld", m, menuMain.OnPrevWorld);
		Transform quality = Click("ButtonQuality", m, menuMain.OnQualityClicked).transform;
		menuMain.imageQualityLow = Icon("ImageQualityLow", quality);
		menuMain.imageQualityMedium = Icon("ImageQualityMedium", quality);
		menuMain.imageQualityHigh = Icon("ImageQualityHigh", quality);
		Transform sound = Click("ButtonAudio", m, menuMain.OnAudioClicked).transform;
		menuMain.imageAudioOn = Icon("ImageAudioOn", sound);
		menuMain.imageAudioOff = Icon("ImageAudioOff", sound);
		Click("ButtonGames", m, menuMain.OnGamesClicked);
		Click("ButtonScore", m, menuMain.OnScoreClicked);
		menuMain.buttonRestorePurchases = Click("ButtonRestorePurchases", m, menuMain.OnRestorePurchasesClicked);

		MenuGameOver menuGameOver = Make("MenuGameOver", null, Vector3.zero, typeof(RectTransform)).AddComponent<MenuGameOver>();
		Transform g = menuGameOver.transform;
		menuGameOver.labelPercent = Label("LabelGameOverPercent", g);
		menuGameOver.labelCubes = Label("LabelCubes", g);
		menuGameOver.labelCubesTotal = Label("LabelCubesTotal", g);
		Click("ButtonGameOverScore", g, menuGameOver.OnScoreClicked);
		Click("ButtonNoAds", g, menuGameOver.OnNoAdsClicked);
		Click("ButtonWatchVideo", g, menuGameOver.OnWatchVideoClicked);
		menuGameOver.characterNodes = Make("CharacterNodes", g, Vector3.zero, typeof(RectTransform)).transform;
		// GameLogic.Start walks these nodes in child order and takes the first, Runner, unless the
		// stored last-selected name matches a later one. Prices follow the name: 0, 50 and 200.
		foreach (string name in new[] { "Runner", "Robot", "Ninja" })
		{
			GameObject nodeObject = Make("Node" + name, menuGameOver.characterNodes, Vector3.zero, typeof(RectTransform));
			nodeObject.AddComponent<Image>();
			CharacterNode node = nodeObject.AddComponent<CharacterNode>();
			nodeObject.AddComponent<Button>().onClick.AddListener(node.OnClick);
			node.characterName = name;
			node.price = name == "Runner" ? 0 : name == "Robot" ? 50 : 200;
			node.spritePreview = new Sprite();
			// Each node has its own inactive model, which GameLogic.Start passes to the character
			// through SetAnimatedCharacter.
			node.animatedCharacterPrefab = Model(name);
			node.labelName = Label("LabelName" + name, nodeObject.transform);
			node.labelCost = Label("LabelCost" + name, nodeObject.transform);
			node.imageCube = Icon("ImageCube" + name, nodeObject.transform);
			node.imagePreview = Icon("ImagePreview" + name, nodeObject.transform);
		}

		Menu menuMoreGames = Make("MenuMoreGames", null, Vector3.zero, typeof(RectTransform)).AddComponent<Menu>();
		MenuManager menuManager = Make("MenuManager", null, Vector3.zero).AddComponent<MenuManager>();
		Click("ButtonBack", menuMoreGames.transform, menuManager.PopMenu);
		menuMain.menuManager = menuManager;
		menuMain.menuMoreGames = menuMoreGames;
		menuManager.initialMenu = menuMain;
		gameLogic.menuManager = menuManager;
		gameLogic.menuMain = menuMain;
		gameLogic.menuGameOver = menuGameOver;

		// gameLogic and character come before the worlds here because each obstacle's Awake finds
		// the object named GameLogic and reads its character. The models and the burn particle
		// root are absent, so they stay inactive.
		foreach (Component root in new Component[] { camera.transform, audio.transform, gameLogic, character, world1, world2, menuMain, menuGameOver, menuMoreGames, menuManager })
		{
			root.gameObject.SetActive(true);
		}
		return gameLogic;
	}

	/// <summary>The JumperMan's own small scene: ground on layer 0 and the rigidbody character.</summary>
	public static JumperMan BuildJumper()
	{
		// The ground is 40 by 40 with its top at y 0. The jumper starts at y 0.5, resting on it if
		// its collider keeps a unit size. Both objects are active before JumperMan is added.
		GameObject ground = Make("Ground", null, new Vector3(0, -0.5f, 0));
		ground.AddComponent<BoxCollider>().size = new Vector3(40, 1, 40);
		GameObject jumper = Make("JumperMan", null, new Vector3(0, 0.5f, 0));
		jumper.AddComponent<Rigidbody>();
		jumper.AddComponent<BoxCollider>();
		ground.SetActive(true);
		jumper.SetActive(true);
		return jumper.AddComponent<JumperMan>();
	}
}
