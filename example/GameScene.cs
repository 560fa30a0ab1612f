/*
 * Assembles in code the objects, components and inspector values that the game's scripts expect,
 * so the game runs without a saved scene. Build is the single entry point. It creates the root,
 * then adds the managers, court, materials, prefabs, data tables and screens through small helpers
 * such as Obj, Image, Button, ScreenPrefab, Manager and the New builders. The helpers share mRoot,
 * which Build sets before any of them runs, and a texture cache, so asking twice for one name
 * yields one Texture2D. Screen prefabs are collected into lists, and Manager copies each list into
 * a ScreenManager's array.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds the game's scene as the Unity scene would hold it: the objects the scripts find by name,
/// the managers with their inspector values, the screen prefabs in the screen managers that load
/// them, the game data, and blank placeholder art and sound. The whole scene is built under an
/// inactive root and then switched on, so every script wakes with its inspector values in place.
/// </summary>
public static class GameScene
{
	/// <summary>
	/// Keyed by texture name. Tex fills it on the first request and returns the same object
	/// afterwards, so button states and ball data that share a name share one texture. Nothing in
	/// this class clears it, so a second Build reuses the textures of the first.
	/// </summary>
	static readonly Dictionary<string, Texture2D> msTextures = new Dictionary<string, Texture2D>();
	/// <summary>
	/// Set by Build before any helper parents to it. Manager and Zone hang their objects here, so
	/// calling them while this is null fails in Obj on parent.transform.
	/// </summary>
	static GameObject mRoot;

	/// <summary>Blank placeholder art, one texture a name.</summary>
	public static Texture2D Tex(string name)
	{
		Texture2D t;
		// Creates a texture only on the first request for a name; for example, two calls with
		// "ClassicBall" return one object.
		if (!msTextures.TryGetValue(name, out t))
		{
			t = new Texture2D { name = name };
			msTextures[name] = t;
		}
		return t;
	}

	/// <summary>
	/// Unlike Tex, this makes a new clip on every call; sounds are not cached.
	/// </summary>
	static AudioClip Clip(string name) { return new AudioClip(name); }

	/// <summary>
	/// Materials are not cached either: two calls with one name give two distinct materials.
	/// </summary>
	static Material Mat(string name) { return new Material { name = name }; }

	static GameObject Obj(string name, GameObject parent, Vector3 position = default(Vector3))
	{
		GameObject go = new GameObject(name);
		// Passing false keeps the child's local values instead of preserving its world placement,
		// so the next line's position is relative to the parent, and the default puts it at the
		// parent's origin.
		go.transform.SetParent(parent.transform, false);
		go.transform.localPosition = position;
		return go;
	}

	static T Add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }

	/// <summary>
	/// Prefabs hang under the engine's prefab root instead of mRoot, so they sit outside the scene
	/// root that Build creates.
	/// </summary>
	static GameObject Prefab(string name) { return Obj(name, Engine.PrefabRoot); }

	/// <summary>A GUIText at a viewport position.</summary>
	static GUIText Text(GameObject parent, string name, float x, float y, string text = "")
	{
		// The position takes x and y with z zero. The text defaults to empty, and Host.Describe
		// leaves empty texts out of its listing.
		GUIText t = Add<GUIText>(Obj(name, parent, new Vector3(x, y, 0)));
		t.text = text;
		return t;
	}

	/// <summary>A GUITexture of w × h pixels centred on a viewport position.</summary>
	static GUITexture Image(GameObject parent, string name, float x, float y, float w = 120, float h = 50)
	{
		GUITexture t = Add<GUITexture>(Obj(name, parent, new Vector3(x, y, 0)));
		// Every image's texture is named after its object; Host.Describe prints a texture name
		// only when it differs from the object name.
		t.texture = Tex(name);
		// The inset is offset by half the size on each axis, so the image is centred on its
		// position; the default 120 × 50 gives Rect(-60, -25, 120, 50). Host.Tap adds half the
		// width and height back to hit that centre.
		t.pixelInset = new Rect(-w / 2, -h / 2, w, h);
		return t;
	}

	static T Item<T>(GameObject parent, string name, float x, float y) where T : GUIItem
	{
		// The item goes on the image's own object, so every item built here has the GUITexture
		// that Host.Tap reads.
		return Add<T>(Image(parent, name, x, y).gameObject);
	}

	static GUIItemButton Button(GameObject parent, string name, float x, float y)
	{
		GUIItemButton b = Item<GUIItemButton>(parent, name, x, y);
		// State textures follow one naming rule: a button named 5_NextBall uses 5_NextBall,
		// 5_NextBallHover, 5_NextBallPressed and 5_NextBallDisabled.
		b._texNormalState = Tex(name);
		b._texHoverState = Tex(name + "Hover");
		b._texSelectedState = Tex(name + "Pressed");
		b._texDisabledState = Tex(name + "Disabled");
		return b;
	}

	static GUIToggleButton Toggle(GameObject parent, string on, string off, string prefKey, float x, float y)
	{
		// The object is named after the on state and starts showing the on texture, which Image
		// already assigned.
		GUIToggleButton t = Item<GUIToggleButton>(parent, on, x, y);
		t._OnName = on;
		t._OffName = off;
		// prefKey may be null, as it is for the reflection toggle in BuildMenus.
		t._PrefKey = prefKey;
		t._OnTexture = Tex(on);
		t._OffTexture = Tex(off);
		return t;
	}

	/// <summary>Entry and exit animations that hold the item in place for their quarter second.</summary>
	static void Anims(Component item)
	{
		// The end position is the item's current world position, so this must run after the item
		// has been placed.
		Add<MenuItemEntryAnim>(item.gameObject)._EndPos = item.transform.position;
		Add<MenuItemExitAnim>(item.gameObject)._EndPos = item.transform.position;
	}

	/// <summary>A screen prefab; its background's animations make it enter and leave in a quarter second.</summary>
	static T ScreenPrefab<T>(string name, List<GameObject> list) where T : GUIItemsManager
	{
		GameObject go = Prefab(name);
		// The prefab is listed before its components are added, so screens keep the order in which
		// they are built, and Manager copies that order.
		list.Add(go);
		// The background is a 10 × 10 pixel image at the centre named after the screen plus
		// Background, for example LoadingScreenBackground; Host.Describe leaves it out of the
		// image list by that suffix.
		Anims(Image(go, name + "Background", 0.5f, 0.5f, 10, 10));
		return Add<T>(go);
	}

	static ScreenManager Manager(string name, List<GameObject> screens, string first = null)
	{
		ScreenManager m = Add<ScreenManager>(Obj(name, mRoot));
		// The list is copied into an array, so screens added to the list later are not seen. first
		// stays null for the popup and score-text managers.
		m._Screens = screens.ToArray();
		m._FirstScreen = first;
		return m;
	}

	/// <summary>Builds the scene and switches it on; the first frame has not run yet.</summary>
	public static void Build()
	{
		Engine.Reset();
		Engine.SetScreen(960, 640);
		// A fixed seed makes a session repeatable: the same spots and combos come in the same order.
		Random.InitState(1);
		mRoot = new GameObject("Scene");
		// Every Obj call in Build parents to this root, and Zone and Manager read mRoot as well,
		// so the root must exist before any of them runs.
		mRoot.SetActive(false);

		// Managers, in the order their Awake needs each other.
		MainGameManager game = Add<MainGameManager>(Obj("MainGameManager", mRoot));
		// Added only so the object is present; none of its fields are set here.
		Add<ExternalInterfaceHandler>(Obj("ExternalInterfaceHandler", mRoot));
		GameSaveManager save = Add<GameSaveManager>(Obj("GameSaveManager", mRoot));
		InGameCoinManager coins = Add<InGameCoinManager>(Obj("InGameCoinManager", mRoot));
		// Filled in below with materials and the ball list, then the same instance is handed to
		// the save manager.
		BallandEnvironmentManager balls = Add<BallandEnvironmentManager>(Obj("BallandEnvironmentManager", mRoot));
		ArcadeScoreHandler score = Add<ArcadeScoreHandler>(Obj("ArcadeScoreHandler", mRoot));
		ArcadeLevelManager levels = Add<ArcadeLevelManager>(Obj("ArcadeLevelManager", mRoot));
		SoundManager sound = Add<SoundManager>(Obj("SoundManager", mRoot));
		Add<UIManager>(Obj("UIManager", mRoot));
		Add<CommonClass>(Obj("CommonClass", mRoot));
		ParticleManager particles = Add<ParticleManager>(Obj("ParticleManager", mRoot));
		SubScreenTextGenerators texts = Add<SubScreenTextGenerators>(Obj("SubScreenTextGenerators", mRoot));
		FlickHandler flick = Add<FlickHandler>(Obj("FlickHandler", mRoot));
		FlickItemProvider provider = Add<FlickItemProvider>(Obj("FlickItemProvider", mRoot));

		// The court: camera, hoop with its score trigger, backboard and floor.
		GameObject camera = Obj("Main Camera2", mRoot, new Vector3(0, 1.9f, 0));
		// The MainCamera tag lets Camera.main find this camera; Host.Describe uses it to place
		// balls on screen.
		camera.tag = "MainCamera";
		Add<Camera>(camera);
		Add<RandomSpawn>(camera);
		// The position is local to the camera: 0.45 below and 1.2 ahead of (0, 1.9, 0), which is
		// world (0, 1.45, 1.2) while the camera has no rotation. No reference is kept, so it is
		// reached only through the hierarchy.
		Obj("GeneratePosition", camera, new Vector3(0, -0.45f, 1.2f));

		// The hoop's ObjectShake goes to the game manager, and the hoop object itself goes to the
		// flick handler below.
		GameObject hoop = Obj("ClassicTarget", mRoot, new Vector3(0, 3.05f, 6.6f));
		ObjectShake shake = Add<ObjectShake>(hoop);
		// The trigger sits 0.05 below the hoop centre, at world (0, 3.0, 6.6), as a thin 0.12 ×
		// 0.04 × 0.12 box. isTrigger makes it report overlaps instead of blocking. Its transform
		// is also given to the score text generators.
		GameObject scoreObject = Obj("ScoreObject", hoop, new Vector3(0, -0.05f, 0));
		scoreObject.tag = "ScoreObject";
		BoxCollider trigger = Add<BoxCollider>(scoreObject);
		trigger.size = new Vector3(0.12f, 0.04f, 0.12f);
		trigger.isTrigger = true;

		// The board stands 0.35 behind the hoop (z 6.95 against 6.6) and 0.35 above it (3.4
		// against 3.05).
		GameObject board = Obj("BackBoard", mRoot, new Vector3(0, 3.4f, 6.95f));
		board.tag = "BackBoard";
		Add<BoxCollider>(board).size = new Vector3(1.8f, 1.05f, 0.1f);

		// A 30 × 1 × 30 box centred at y -0.5, so its top face lies at y 0.
		GameObject floor = Obj("Basketcourt", mRoot, new Vector3(0, -0.5f, 5));
		floor.tag = "Basketcourt";
		Add<BoxCollider>(floor).size = new Vector3(30, 1, 30);

		// The swinging banner over the court and the reflections on and around it.
		GameObject banner = Obj("EnvironmentBanner", mRoot, new Vector3(0, 6, 8));
		BallRotation swing = Add<BallRotation>(banner);
		swing._IsEnvironMentRotation = true;
		swing._RotationSpeed = 20;
		// Each reflection gets a Renderer, and both are later kept in the game manager's
		// _ReflectionObjects list.
		MirrorReflection courtReflection = Add<MirrorReflection>(Obj("CourtReflection", mRoot));
		Add<Renderer>(courtReflection.gameObject);
		MirrorReflection outsideReflection = Add<MirrorReflection>(Obj("OutsideReflection", mRoot));
		Add<Renderer>(outsideReflection.gameObject);

		// Power bar and its camera.
		GameObject powerBarCamera = Obj("PowerBarCamera", mRoot);
		Camera barCamera = Add<Camera>(powerBarCamera);
		// The power-bar camera starts disabled; Host.Describe prints the bar's cutoff only while
		// this camera is enabled.
		barCamera.enabled = false;
		// A child of its camera, one unit in front of it.
		GameObject powerBar = Obj("PowerBar", powerBarCamera, new Vector3(0, 0, 1));
		Add<Renderer>(powerBar).sharedMaterial = Mat("PowerBar");

		// Materials and balls.
		Material ballMaterial = Mat("Ball");
		Material glowMaterial = Mat("BallGlow");
		// The tint is orange (1, 0.5, 0), the same colour the Classic ball passes as its glow.
		glowMaterial.SetColor("_TintColor", new Color(1, 0.5f, 0, 1));
		// One physic material is shared by the ball manager and the ball prefab's collider, so
		// both refer to the same object.
		PhysicMaterial ballPhysics = new PhysicMaterial("Ball");
		balls._BallMaterial = ballMaterial;
		balls._StoreBallMaterial = Mat("StoreBall");
		balls._BallPhysicsMaterial = ballPhysics;
		balls._BallGlowMaterial = glowMaterial;
		balls._TotalEnvironments = new gcEnvironmentHandling[0];
		balls._BuyNormal = Tex("BuyNormal");
		balls._BuyPressed = Tex("BuyPressed");
		balls._UseNormal = Tex("UseNormal");
		balls._UsePressed = Tex("UsePressed");
		balls._NormalTexture = Tex("SelectedBall");
		// Four balls in rising price, with Classic free. Ratings 1 to 4 line up with the four star
		// images BuildMenus gives the store, and each ball's textures come from its name, for
		// example ClassicBall and ClassicBallSelected.
		balls._TotalBallsinGame = new[]
		{
			NewBall("Classic", 0, 1, new Color(1, 0.5f, 0, 1), 0.5f),
			NewBall("Street", 150, 2, new Color(0, 0.6f, 1, 1), 0.55f),
			NewBall("Neon", 300, 3, new Color(0.2f, 1, 0.2f, 1), 0.6f),
			NewBall("Gold", 600, 4, new Color(1, 0.85f, 0, 1), 0.65f),
		};

		// Receives the same ball manager instance as built above, plus the reflective and plain
		// court materials.
		save._BallandEnvironmentManager = balls;
		save._RefelctionCourtMaterial = Mat("ReflectionCourt");
		save._RefelctionCourtOutsideMaterial = Mat("ReflectionCourtOutside");
		save._NormalCourtMaterial = Mat("Court");
		save._NormalCourtOutsideMaterial = Mat("CourtOutside");

		// Five packs, matching the five count and price rows and the five buy buttons on the
		// more-coins screen.
		coins._Coinhandling = new[]
		{
			NewPack("$0.99", 500), NewPack("$1.99", 1200), NewPack("$4.99", 3500), NewPack("$9.99", 8000), NewPack("$19.99", 20000),
		};

		// Prefabs: the ball, the clock, the combo text and the effects.
		GameObject ball = Prefab("BasketBall");
		ball.tag = "Ball";
		// This is the layer that the flick handler's _Checkball mask selects below.
		ball.layer = LayerMask.NameToLayer("NonSelectedBall");
		SphereCollider ballCollider = Add<SphereCollider>(ball);
		ballCollider.radius = 0.12f;
		ballCollider.material = ballPhysics;
		Rigidbody body = Add<Rigidbody>(ball);
		// Kinematic and without gravity, so the ball neither falls nor reacts to forces while
		// these flags stay set.
		body.isKinematic = true;
		body.useGravity = false;
		Add<Renderer>(ball).sharedMaterial = ballMaterial;
		Add<FlickItemHandler>(ball);

		GameObject timeManager = Prefab("TimeManager");
		// The 60 is set on the prefab, and the game manager receives this object as _TimeManager.
		Add<TimeManaging>(timeManager)._Count = 60;

		GameObject comboText = Prefab("Combos Text");
		// Placed 1.15 above the hoop centre (4.2 against 3.05), at the same depth of 6.6.
		comboText.transform.position = new Vector3(0, 4.2f, 6.6f);
		TextMesh comboMesh = Add<TextMesh>(comboText);
		comboMesh.fontSize = 30;
		// The combo manager and the popup handler are handed the same TextMesh.
		Add<CombosManager>(comboText)._CombosTextMesh = comboMesh;
		Add<PopupsHandler>(comboText)._PopupText = comboMesh;

		GameObject glow = Prefab("GlowEffect");
		Add<Renderer>(glow).sharedMaterial = glowMaterial;
		Add<PartcleObJectDestroy>(glow);
		GameObject goal = Prefab("GoalEffect");
		Material goalMaterial = Mat("GoalEffect");
		// The goal effect gets its own white-tinted material, while the glow effect shares the
		// balls' glow material.
		goalMaterial.SetColor("_TintColor", Color.white);
		Add<Renderer>(goal).sharedMaterial = goalMaterial;
		Add<PartcleObJectDestroy>(goal);
		particles._GlowEffect = glow;
		particles._GoalEffect = goal;

		// Levels, zones of flick spots, and the lucky combos.
		ZoneHandler near = Zone("Near", 1, 60, new Vector3(0, 1.9f, 2.5f), new Vector3(-0.5f, 1.9f, 2.2f), new Vector3(0.5f, 1.9f, 2.8f));
		ZoneHandler mid = Zone("Mid", 2, 55, new Vector3(0, 1.9f, 1.5f), new Vector3(-1.8f, 1.9f, 1.8f), new Vector3(1.8f, 1.9f, 1.8f));
		ZoneHandler far = Zone("Far", 3, 50, new Vector3(0, 1.9f, 0.5f), new Vector3(-2.2f, 1.9f, 1), new Vector3(2.2f, 1.9f, 1));
		// Targets rise by 20 from 10 to 90. Levels 2 and 4 take spots from two zones, and the
		// others from one.
		levels._Levels = new[]
		{
			NewLevel(1, 10, near), NewLevel(2, 30, near, mid), NewLevel(3, 50, mid), NewLevel(4, 70, mid, far), NewLevel(5, 90, far),
		};
		// Each combo fills only the field of its own type and leaves the other two at zero. The x2
		// combo carries 1 and x3 carries 2.
		levels._AvailableCombos = new[]
		{
			NewCombo("x2", geLuckyCombosType.Multipler, 1, 0, 0),
			NewCombo("+5", geLuckyCombosType.BonusScore, 0, 5, 0),
			NewCombo("+5 sec", geLuckyCombosType.TimeBonus, 0, 0, 5),
			NewCombo("x3", geLuckyCombosType.Multipler, 2, 0, 0),
			NewCombo("+10", geLuckyCombosType.BonusScore, 0, 10, 0),
		};
		levels._ComboObject = comboText;
		levels._Fixedtime = 10;

		score._DefaultMultiplier = 1;
		// Only the direct 3-hit row carries both a score bonus (10) and time (5). The any-3-hit
		// row gives 5 score and no time.
		score._Combodetails = new[]
		{
			NewComboRow("Normal", geCombosTypes.defaulttype, 0, 0),
			NewComboRow("Direct 3 Hit", geCombosTypes.Direct3hitCombos, 10, 5),
			NewComboRow("Any 3 Hit", geCombosTypes.Any3HitCombos, 5, 0),
			NewComboRow("Lucky", geCombosTypes.LuckyCombos, 0, 0),
		};

		flick._Baskethoop = hoop;
		// A bit mask with only that layer's bit set; for example, if the layer is 8, the mask is 1
		// << 8, which is 256.
		flick._Checkball = 1 << LayerMask.NameToLayer("NonSelectedBall");
		flick._PowerBarCamera = barCamera;
		flick._Powerbar = powerBar;
		// The provider gets the ball prefab, not an instance of it.
		provider._FlickItem = ball;

		// Sound.
		sound._BGUIMusic = Clip("MenuMusic");
		sound._GameplayMusic = Clip("GameMusic");
		sound._BallFickingSound = Clip("Flick");
		sound._DirectScoreSound = Clip("DirectScore");
		sound._NormalScoreSound = Clip("Score");
		sound._BoardHittingSound = Clip("BoardHit");
		sound._RingHittingSound = Clip("RingHit");
		sound._BallBounceSound = Clip("Bounce");
		sound._InappPurchaseSound = Clip("Purchase");
		sound._SessionOverSound = Clip("SessionOver");
		// Four clips in the order three, two, one, go, the same order as the CountDown3,
		// CountDown2, CountDown1 and CountDownGO screens in BuildPopups.
		sound._CountDownsound = new[] { Clip("Three"), Clip("Two"), Clip("One"), Clip("Go") };
		sound._ButtonClickSound = Clip("Click");
		sound._PopUpsSound = Clip("Popup");
		// Two sources: effects on the sound manager's own object, and music on a child named
		// BackgroundMusic.
		sound._Audiosource = Add<AudioSource>(sound.gameObject);
		sound._BGAudioSource = Add<AudioSource>(Obj("BackgroundMusic", sound.gameObject));

		// Screens.
		List<GameObject> mainScreens = new List<GameObject>();
		// Menus are built first, so LoadingScreen, named as the first screen below, is also the
		// first entry in the list.
		BuildMenus(mainScreens, balls._StoreBallMaterial);
		BuildPlayScreens(mainScreens);
		List<GameObject> popupScreens = new List<GameObject>();
		// Popups get their own list and manager, apart from the main screens.
		BuildPopups(popupScreens);

		game._TimeManager = timeManager;
		// An array of one element: the hoop's shake.
		game.ObjectShake = new[] { shake };
		// Only this manager names a first screen; the popups manager is given none.
		game._ScreenManager = Manager("ScreenManager", mainScreens, "LoadingScreen");
		game._OtherPopupsScreenManager = Manager("PopupsScreenManager", popupScreens);
		// Fetches back by type the Camera added to the main camera object above.
		game._MainCamera = camera.GetComponent<Camera>();
		game._ReflectionObjects = new List<MirrorReflection> { courtReflection, outsideReflection };
		game._GameTipsText = new List<string>
		{
			"Flick straight up from the ball toward the hoop.",
			"A short flick falls short and a long one hits the board.",
			"Three direct hits in a row add a bonus and time.",
			"Score while a lucky combo shows to win its bonus.",
		};

		texts.ScoreObjectPosition = scoreObject.transform;
		// Six managers, one for each kind of score message, each with a single screen whose text
		// field is set by reflection.
		texts._NormalScoreScreenManager = ScoreTextManager("NormalScores", typeof(NormalScoreItemManager), "_NormalScoreText");
		texts._Hit3ScoreBonusScreenManager = ScoreTextManager("3HitCombos", typeof(Hit3CombosScoreItemManager), "_Hit3CombosScoreText");
		texts._Hit3TimeBonusScreenManager = ScoreTextManager("3HitTime", typeof(Hit3CombosTimeItemManager), "_TimeBonusText");
		texts._LuckyComboMultiplierScreenManager = ScoreTextManager("LuckyComboMultiplier", typeof(LuckyComboMultiplierItemManager), "_LuckyComboMultiplierText");
		texts._LuckyComboTimeScreenManager = ScoreTextManager("LuckyComboTime", typeof(LuckyComboTimeItemManager), "_LuckyComboTimeText");
		texts._LuckyComboScoreScreenManager = ScoreTextManager("LuckyComboScore", typeof(LuckyComboScoreItemManager), "_LuckyComboScoreText");

		mRoot.SetActive(true);
	}

	static gcBallHandling NewBall(string name, int price, int rating, Color glow, float bounce)
	{
		// Every ball has the same friction of 0.6, dynamic and static. Bounce rises with price
		// from 0.5 to 0.65.
		return new gcBallHandling
		{
			_BallName = name, _BallValue = price, _BallRating = rating, _GlowColor = glow, _Ballbouncines = bounce,
			_Balldynamicfriction = 0.6f, _Ballstaticfriction = 0.6f, _BallTexture = Tex(name + "Ball"), _SelectedBallTexture = Tex(name + "BallSelected"),
		};
	}

	static gcCoinHandler NewPack(string price, int coins)
	{
		// The price stays a display string; only the coin count is numeric.
		return new gcCoinHandler { _CoinValue = price, _PurchasedCoinCount = coins };
	}

	static ZoneHandler Zone(string name, int score, float angle, params Vector3[] spots)
	{
		// Zone objects sit under mRoot, so this runs only after Build has set it.
		ZoneHandler zone = Add<ZoneHandler>(Obj("Zone " + name, mRoot));
		zone._ZoneName = name;
		// One entry per spot, and every entry takes the zone's score and the one angle in all six
		// angle fields; Zone("Mid", 2, 55, ...) gives three entries of score 2 and angle 55.
		zone._FlickPositionsWithAngle = new gcFlickPositionsWithAngle[spots.Length];
		for (int i = 0; i < spots.Length; i++)
		{
			zone._FlickPositionsWithAngle[i] = new gcFlickPositionsWithAngle
			{
				_ZoneFlickPositions = spots[i], _DefaultScoreValue = score,
				_Throwangle = angle, _Projectileangle = angle,
				_ThrowangleforIphone = angle, _ProjectileangleforIphone = angle,
				_ThrowangleforIpadHD = angle, _ProjectileangleforIpadHD = angle,
			};
		}
		return zone;
	}

	static LevelsComponents NewLevel(int number, int target, params ZoneHandler[] zones)
	{
		// The name comes from the number, so 3 gives "Level 3". The zones array is copied into a
		// new list, and the camera speed is fixed at 3.
		return new LevelsComponents { _LevelName = "Level " + number, _TargetScore = target, _Zones = new List<ZoneHandler>(zones), _CameraMovingSpeed = 3 };
	}

	static gcGameAvailableCombos NewCombo(string text, geLuckyCombosType type, int multiplier, int bonus, float time)
	{
		// The label goes into _ComboType, and every lucky combo gets the same _Timer of 8.
		return new gcGameAvailableCombos { _ComboType = text, _Luckycombotype = type, _Multiplierbonus = multiplier, _Scorebonus = bonus, _Timebonus = time, _Timer = 8 };
	}

	static gcCombosDetails NewComboRow(string name, geCombosTypes type, int bonus, float time)
	{
		return new gcCombosDetails { _CombosTypeName = name, _Combotype = type, _BonusScore = bonus, _TimeCount = time };
	}

	/// <summary>A manager with one popup text screen, whose text flies from the hoop to a value on the play screen.</summary>
	static ScreenManager ScoreTextManager(string name, System.Type type, string textField)
	{
		GameObject go = Prefab(name);
		GUIText text = Text(go, name + "Text", 0.5f, 0.5f);
		// Entry takes half a second here. Unlike Anims, neither animation gets an _EndPos.
		Add<MenuItemEntryAnim>(text.gameObject)._Duration = 0.5f;
		Add<MenuItemExitAnim>(text.gameObject);
		// The field is found by name on the given type and set by reflection; if no public field
		// has that name, GetField returns null and SetValue throws.
		type.GetField(textField).SetValue(go.AddComponent(type), text);
		// No first screen is named for these managers.
		return Manager(name + "Manager", new List<GameObject> { go });
	}

	static void BuildMenus(List<GameObject> screens, Material storeBallMaterial)
	{
		// Built first, so it is the first main screen.
		LoadingScreen loading = ScreenPrefab<LoadingScreen>("LoadingScreen", screens);
		Text(loading.gameObject, "LoadingText", 0.5f, 0.5f, "Loading...");

		// Two main-menu prefabs under different names, built alike, so the same button and text
		// names appear in both.
		foreach (string name in new[] { "MainMenuScreen", "MainMenu" })
		{
			MainMenuScreen menu = ScreenPrefab<MainMenuScreen>(name, screens);
			GameObject m = menu.gameObject;
			menu._AvailableCoinsCountText = Text(m, "Coins", 0.15f, 0.9f);
			menu._HighScoreText = Text(m, "HighScore", 0.85f, 0.9f);
			Button(m, "3_ArcadePlay", 0.5f, 0.6f);
			Button(m, "5_AddCoin", 0.15f, 0.78f);
			Button(m, "7_Settings", 0.3f, 0.15f);
			Button(m, "7_Info", 0.5f, 0.15f);
			menu.AndroidLeaderBoard = Button(m, "6_GameCenter", 0.7f, 0.15f).gameObject;
			menu.IOSLeaderBoard = Button(m, "6_LeaderBoard", 0.85f, 0.15f).gameObject;
			// Stored under the pref key Music, the same key as the toggles on the pause and
			// game-over screens.
			menu.soundbutton = Toggle(m, "MusicOn", "MusicOff", "Music", 0.1f, 0.15f);
		}

		ArcadeStoreScreen shop = ScreenPrefab<ArcadeStoreScreen>("ArcadeStoreScreen", screens);
		GameObject s = shop.gameObject;
		shop._BallNameText = Text(s, "BallName", 0.5f, 0.8f);
		// The shadow sits 0.005 right of and 0.005 below its text, the same offset as every shadow
		// text in this class.
		shop._BallNameTextShadow = Text(s, "BallNameShadow", 0.505f, 0.795f);
		shop._BallPrice = Text(s, "BallPrice", 0.5f, 0.3f);
		shop._AvailableCoinsCountText = Text(s, "Coins", 0.15f, 0.9f);
		shop._BallSelect = Button(s, "5_SelectBall", 0.5f, 0.2f);
		shop.BallRatingTexture = new GUITexture[4];
		for (int i = 0; i < 4; i++)
		{
			// Stars sit 0.066 apart from x 0.4: at 0.4, 0.466, 0.532 and 0.598. Each is 30 pixels
			// square and hidden at the start.
			shop.BallRatingTexture[i] = Image(s, "Star" + (i + 1), 0.4f + i * 0.066f, 0.7f, 30, 30);
			shop.BallRatingTexture[i].enabled = false;
		}
		Button(s, "5_PreviousBall", 0.2f, 0.5f);
		Button(s, "5_NextBall", 0.8f, 0.5f);
		Button(s, "6_Play", 0.85f, 0.1f);
		Button(s, "6_GoBack", 0.15f, 0.1f);
		Button(s, "3_AddCoin", 0.3f, 0.9f);
		// A 3D ball child, 2 units in front, drawn with the store-ball material that the ball
		// manager also holds, and spun about Y at a speed of 45.
		GameObject storeBall = Obj("StoreBall", s, new Vector3(0, 0, 2));
		Add<Renderer>(storeBall).sharedMaterial = storeBallMaterial;
		RotaeObject turn = Add<RotaeObject>(storeBall);
		turn._TypeofRotation = geTypeofRotation.YRotation;
		turn._RotationSpeed = 45;

		MoreCoinsScreen more = ScreenPrefab<MoreCoinsScreen>("MoreCoinsScreen", screens);
		GameObject c = more.gameObject;
		more._FundValues = new GUIText[5];
		more._CoinCounts = new GUIText[5];
		string[] packButtons = { "5_GetCoinValue1", "6_GetCoinValue2", "7_GetCoinValue3", "8_GetCoinValue4", "9_GetCoinValue5" };
		for (int i = 0; i < 5; i++)
		{
			// Rows step down by 0.14 from 0.8: 0.8, 0.66, 0.52, 0.38 and 0.24. Each buy button
			// pairs by index with its row.
			float y = 0.8f - i * 0.14f;
			more._CoinCounts[i] = Text(c, "CoinCount" + (i + 1), 0.3f, y);
			more._FundValues[i] = Text(c, "Price" + (i + 1), 0.55f, y);
			Button(c, packButtons[i], 0.8f, y);
		}
		more._RemoveAddsMessage = Text(c, "RemoveAdsMessage", 0.5f, 0.1f, "Any purchase removes the ads");
		more._AvailableCoinsCountText = Text(c, "Coins", 0.15f, 0.93f);
		Button(c, "11_GoBack", 0.1f, 0.1f);

		SettingScreen settings = ScreenPrefab<SettingScreen>("SettingScreen", screens);
		GameObject g = settings.gameObject;
		settings._EnableTexture = Tex("Enabled");
		settings._DisableTexture = Tex("Disabled");
		// These are plain GUIItems rather than buttons, so they carry only the texture that Image
		// gives them. The screen keeps their GUITextures.
		settings._DifficultyNormal = Item<GUIItem>(g, "7_DifficultyNormal", 0.35f, 0.75f).guiTexture;
		settings._DifficultyHard = Item<GUIItem>(g, "7_DifficultyHard", 0.65f, 0.75f).guiTexture;
		// Unlike the music and hint toggles, this toggle has a null pref key.
		settings.ReflectionButton = Toggle(g, "ReflectionOn", "ReflectionOff", null, 0.65f, 0.6f);
		settings.RefelectionText = Text(g, "ReflectionText", 0.35f, 0.6f, "Reflection");
		settings.RefelectionTextShadow = Text(g, "ReflectionTextShadow", 0.355f, 0.595f, "Reflection");
		Text(g, "HintText", 0.35f, 0.5f, "Hints");
		Toggle(g, "HintOn", "HintOff", "Hints", 0.65f, 0.5f);
		Text(g, "MusicVolumeText", 0.35f, 0.35f, "Music");
		Slider(g, "MusicKnob", HorozontalSlider._SliderType.Music, 0.35f);
		Text(g, "EffectsVolumeText", 0.35f, 0.22f, "Effects");
		Slider(g, "EffectsKnob", HorozontalSlider._SliderType.SFX, 0.22f);
		Button(g, "10_GoBack", 0.1f, 0.1f);

		HelpScreen help = ScreenPrefab<HelpScreen>("HelpScreen", screens);
		Text(help.gameObject, "HelpText", 0.5f, 0.6f, "Flick the ball into the hoop before the clock runs out.");
		Button(help.gameObject, "GoBack", 0.1f, 0.1f);

		StoreScreen store = ScreenPrefab<StoreScreen>("StoreScreen", screens);
		string[] storeButtons = { "TapToStart", "Back", "AddCoin", "SFXOn", "MusicOn" };
		for (int i = 0; i < storeButtons.Length; i++)
			Button(store.gameObject, storeButtons[i], 0.5f, 0.8f - i * 0.15f);
	}

	/// <summary>A volume knob that slides between two end marks.</summary>
	static void Slider(GameObject screen, string name, HorozontalSlider._SliderType type, float y)
	{
		// The end marks sit at x 0.55 and 0.872, and the knob starts on the right mark. It gets
		// only an exit animation, whose end is the knob's starting position.
		GUITexture left = Image(screen, name + "Left", 0.55f, y, 10, 30);
		GUITexture right = Image(screen, name + "Right", 0.872f, y, 10, 30);
		GUITexture knob = Image(screen, name, 0.872f, y, 30, 30);
		HorozontalSlider slider = Add<HorozontalSlider>(knob.gameObject);
		slider._sliderType = type;
		slider._LeftTexture = left;
		slider._RightTexture = right;
		Add<MenuItemExitAnim>(knob.gameObject)._EndPos = knob.transform.position;
	}

	static void BuildPlayScreens(List<GameObject> screens)
	{
		// Three play screens built the same way, so Score, Time and 2_Pause exist on each;
		// Host.FindItem returns the first active one.
		foreach (string name in new[] { "GamePlayWithAds", "GamePlayWithoutAds", "GamePlayScreen" })
		{
			GamePlayScreen play = ScreenPrefab<GamePlayScreen>(name, screens);
			GameObject p = play.gameObject;
			play._ScoreValue = Text(p, "Score", 0.1f, 0.93f);
			play._TimerValue = Text(p, "Time", 0.5f, 0.93f);
			play._MultiplierValue = Text(p, "Multiplier", 0.9f, 0.93f);
			// Each value text gets entry and exit animations that end at its own place.
			Anims(play._ScoreValue);
			Anims(play._TimerValue);
			Anims(play._MultiplierValue);
			play._PauseButton = Button(p, "2_Pause", 0.93f, 0.8f);
		}

		PauseScreen pause = ScreenPrefab<PauseScreen>("PauseScreen", screens);
		GameObject q = pause.gameObject;
		pause._ScoreValue = Text(q, "Score", 0.5f, 0.8f);
		pause._TimeLeftValue = Text(q, "TimeLeft", 0.5f, 0.72f);
		pause._HighScoreNameText = Text(q, "BestScoreName", 0.4f, 0.64f, "High Score :");
		pause._HighScoreNameShadowText = Text(q, "BestScoreNameShadow", 0.405f, 0.635f, "High Score :");
		pause._HighScoreValue = Text(q, "BestScore", 0.6f, 0.64f);
		pause._HighScorebackTexture = Image(q, "BestScoreBack", 0.5f, 0.64f, 300, 40);
		pause._GameTipsText = Text(q, "Tip", 0.5f, 0.5f);
		Button(q, "6_Resume", 0.5f, 0.35f);
		Button(q, "6_Retry", 0.3f, 0.2f);
		Button(q, "6_Home", 0.7f, 0.2f);
		Toggle(q, "MusicOn", "MusicOff", "Music", 0.1f, 0.1f);

		GameOverScreen over = ScreenPrefab<GameOverScreen>("GameOverScreen", screens);
		GameObject o = over.gameObject;
		over._GainedScoreValue = Text(o, "Score", 0.5f, 0.8f);
		over._HighScoreNameText = Text(o, "BestScoreName", 0.4f, 0.72f);
		over._HighScoreNameShadowText = Text(o, "BestScoreNameShadow", 0.405f, 0.715f);
		over._HighScoreValue = Text(o, "BestScore", 0.6f, 0.72f);
		over._HighScorebackTexture = Image(o, "BestScoreBack", 0.5f, 0.72f, 300, 40);
		// The new-high-score image sits at the same place and size as the best-score back and
		// starts inactive.
		over._HighScoreTexture = Image(o, "NewHighScore", 0.5f, 0.72f, 300, 40);
		over._HighScoreTexture.gameObject.SetActive(false);
		over._EarnedCoinValue = Text(o, "EarnedCoins", 0.5f, 0.62f);
		over._TotalGoldValue = Text(o, "TotalCoins", 0.5f, 0.55f);
		over._RateUsText = Text(o, "RateUsText", 0.8f, 0.45f, "Like the game?");
		over._FeedBackText = Text(o, "FeedBackText", 0.8f, 0.4f, "Rate it!");
		over._RateUsButton = Button(o, "9_RateUs", 0.8f, 0.3f);
		Button(o, "8_Retry", 0.3f, 0.15f);
		Button(o, "8_Home", 0.6f, 0.15f);
		Toggle(o, "MusicOn", "MusicOff", "Music", 0.1f, 0.1f);
	}

	/// <summary>The number image of the countdown screen added last.</summary>
	static MenuItemExitAnim CountImage(List<GameObject> screens, string number)
	{
		// Reads the last entry of the list, so each call must follow the ScreenPrefab that added
		// its countdown screen. On an empty list the index is -1 and the access throws.
		GUITexture image = Image(screens[screens.Count - 1], "Count" + number, 0.5f, 0.5f, 100, 100);
		MenuItemExitAnim exit = Add<MenuItemExitAnim>(image.gameObject);
		exit._EndPos = image.transform.position;
		return exit;
	}

	static void BuildPopups(List<GameObject> screens)
	{
		foreach (string name in new[] { "PopUpsScreen", "PopUpsScreen2" })
		{
			// Two popup screens share the same three textures; only their text differs, chosen by
			// screen name.
			PopupsScreenGUIItemsManager popup = ScreenPrefab<PopupsScreenGUIItemsManager>(name, screens);
			popup.PopupsTexture = new[] { Tex("Awesome"), Tex("Brilliant"), Tex("Great") };
			popup.PopupTextureObj = Image(popup.gameObject, "PopupImage", 0.5f, 0.6f, 300, 100);
			Add<PopupScaleHandler>(Text(popup.gameObject, "PopupText", 0.5f, 0.5f, name == "PopUpsScreen" ? "3 direct hits!" : "3 hits!").gameObject);
		}

		// C# evaluates the left side first, so the countdown screen is added before CountImage
		// reads the last entry, and the image lands on that screen.
		ScreenPrefab<Countdown3GUIItemsManager>("CountDown3", screens).ItemImage = CountImage(screens, "3");
		ScreenPrefab<Countdown2GUIItemsManager>("CountDown2", screens).ItemImage = CountImage(screens, "2");
		ScreenPrefab<Countdown1GUIItemsManager>("CountDown1", screens).ItemImage = CountImage(screens, "1");
		// The GO screen gets its image but no ItemImage link.
		Image(ScreenPrefab<CountdownGOGUIItemsManager>("CountDownGO", screens).gameObject, "Go", 0.5f, 0.5f, 150, 100);

		RoundUpGUIItemsManager roundUp = ScreenPrefab<RoundUpGUIItemsManager>("RoundUp", screens);
		Text(roundUp.gameObject, "RoundUpText", 0.5f, 0.6f, "Round up! +5 seconds");
		roundUp._CurrentScoreValue = Text(roundUp.gameObject, "RoundUpScore", 0.5f, 0.5f);

		TimeorLifeScreenGUIItemsManager timeUp = ScreenPrefab<TimeorLifeScreenGUIItemsManager>("TimeorLifeUpScreen", screens);
		Text(timeUp.gameObject, "TimeUpText", 0.5f, 0.5f, "Time up!");
	}
}
