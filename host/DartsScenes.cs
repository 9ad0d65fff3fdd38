// The two scenes and the prefabs the scripts look up, built in code with blank placeholder art:
// scene 0 is the loading screen, scene 1 ("Extreme Dart") the game.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class DartsScenes
{
	/// <summary>
	/// Name under which BuildGame is registered as scene 1.
	/// </summary>
	public const string GameScene = "Extreme Dart";
	/// <summary>The board: an 8 by 8 grid of 0.12 boxes whose faces lie at z 2.4, centred on (0, 1.5).</summary>
	public const float Cell = 0.12f, BoardFace = 2.4f;
	/// <summary>
	/// Where each side's thrown dart and the dummy dart start: 0.1 above the board centre's height
	/// of 1.5, and 2.4 in front of the board face.
	/// </summary>
	public static readonly Vector3 DartStart = new Vector3(0f, 1.6f, 0f);

	/// <summary>
	/// Pairs each scene index with the method that builds its objects: 0 is the loading screen and
	/// 1 the game under the GameScene name.
	/// </summary>
	public static void Register()
	{
		EngineHost.RegisterScene(0, "Loading", BuildLoading);
		EngineHost.RegisterScene(1, GameScene, BuildGame);
	}

	static void BuildLoading()
	{
		// The loading screen gets a blank 1024 by 768 splash texture and a delay of 1.
		LoadingScreen loading = Obj("LoadingScreen").AddComponent<LoadingScreen>();
		loading._tSplash = new Texture2D(1024, 768) { name = "Splash" };
		loading._fDelay = 1f;
	}

	/// <summary>
	/// Holds 62 names in a fixed order: S_1 to S_20, D_1 to D_20, T_1 to T_20, then Bull_25 and
	/// Bull'sEye_25. BuildBoard lays them row by row on the 8-wide grid in this order, so the order
	/// decides each name's cell. For example, D_1 is index 20, which is row 2, column 4. The 62
	/// names fill seven full rows and six cells of the eighth.
	/// </summary>
	public static IEnumerable<string> SegmentNames =>
		Enumerable.Range(1, 20).Select(i => "S_" + i).Concat(Enumerable.Range(1, 20).Select(i => "D_" + i))
			.Concat(Enumerable.Range(1, 20).Select(i => "T_" + i)).Concat(new[] { "Bull_25", "Bull'sEye_25" });

	static void BuildGame()
	{
		// Maps each segment name to its aim point, which lies 0.045 in front of its box's centre.
		Dictionary<string, Vector3> aim = BuildBoard();
		// This wall sits at z 2.5, behind the board; its 10 by 10 BoxCollider gives any ray that
		// misses every segment a surface to hit.
		GameObject wall = Obj("z_25", null, new Vector3(0f, 1.5f, 2.5f), new Vector3(10f, 10f, 0.05f));
		wall.AddComponent<BoxCollider>();
		wall.AddComponent<Renderer>().material = Mat("Wall");
		wall.AddComponent<AudioSource>().clip = Clip("Ambience");
		// The reticle sits at the board centre, 0.01 in front of the face (z 2.39); it becomes
		// controller.targetsize, which SwipeControll moves while aiming and whose localScale.x
		// scales the throw's spread.
		GameObject reticle = Obj("Target_Reticle", null, new Vector3(0f, 1.5f, BoardFace - 0.01f));
		reticle.AddComponent<Renderer>().material = Mat("Reticle");

		// The player's darts and the computer's: dart 0 is thrown, 1 to 3 mark where each landed.
		Transform[] userDarts = Darts("User_Darts", "UserDart", DartStart, new Vector3(0.6f, 1f, 0.3f));
		// The computer's rack mirrors the player's: x is -0.6 instead of 0.6.
		Transform[] aiDarts = Darts("AI_Darts", "AIDart", DartStart, new Vector3(-0.6f, 1f, 0.3f));
		// Both dart components are added disabled, so they do nothing until something enables
		// them.
		UserDartControll user = userDarts[0].gameObject.AddComponent<UserDartControll>();
		user.enabled = false;
		user.userdart = userDarts;
		// Three empty slots, one for each dart of a turn.
		user.scoreText = new GameObject[3];
		AIDart ai = aiDarts[0].gameObject.AddComponent<AIDart>();
		ai.enabled = false;
		ai.aidart = aiDarts;
		ai.scoreText = new GameObject[3];
		ai.diffIndex = 1;
		// Target 5 holds two groups: 0 aims high, 1 aims low.
		string[] hard = { "T_20", "S_20", "T_19", "S_1", "D_20", "T_20", "S_5", "T_18", "S_19" };
		// Nine aim transforms, each placed on the aim point of the named segment. Index 5 is a
		// plain object with no Point child, because it parents the two groups instead. T_20
		// appears at both index 0 and index 5, so index 5 sits on T_20's point.
		ai.hard_mode_target = hard.Select((s, i) => i == 5 ? Obj("HardTarget5", null, aim[s]).transform : AimPoint("HardTarget" + i, aim[s])).ToArray();
		Transform groups = ai.hard_mode_target[5];
		// The group object is placed at its first segment's point (T_20 here), with children
		// T_20Point, T_19Point and T_18Point.
		AimGroup(groups, "High", aim, "T_20", "T_19", "T_18");
		AimGroup(groups, "Low", aim, "S_1", "S_5", "S_12");
		// Four aim points on S_1, S_3, S_5 and S_7.
		ai.temp_target = new[] { "S_1", "S_3", "S_5", "S_7" }.Select((s, i) => AimPoint("TempTarget" + i, aim[s])).ToArray();

		// Screens, the menu background and the pop-up.
		GameObject screenManagerObj = Obj("ScreenManager");
		// ScreenManager.Start loads _FirstScreen, so it must be set here, before the component's
		// Start runs.
		ScreenManager screens = screenManagerObj.AddComponent<ScreenManager>();
		screens._FirstScreen = "MainScreen";
		screens.button_clip = Clip("Button");
		screens.pause_clip = Clip("Pause");
		// The clips must already be set, because BuildScreens copies them from screens into the
		// store's sub-screen manager.
		screens._Screens = BuildScreens(screens);
		GameObject popUpObj = Obj("PopUpScreenManager");
		ScreenManager popUps = popUpObj.AddComponent<ScreenManager>();
		// This manager's only screen is PopUp, which has no buttons. With no _FirstScreen, nothing
		// shows until something calls LoadScreen("PopUp"). The instance is named "PopUp(Clone)",
		// which is the name PopUpText looks for.
		popUps._Screens = new[] { EngineHost.Prefab(Screen<MainScreenGUIItemsManager>("PopUp")) };
		popUps.button_clip = screens.button_clip;
		popUps.pause_clip = screens.pause_clip;
		// The message starts hidden; each frame PopUpText enables it only while "PopUp(Clone)"
		// exists.
		GUIText message = Obj("PopUpMessage", popUpObj.transform).AddComponent<GUIText>();
		message.enabled = false;
		popUpObj.AddComponent<PopUpText>()._PopupText = message;
		GameObject xpCamera = Obj("Xp_Camera");
		GameObject overlay = Obj("LoadingOverlay");
		Text(overlay.transform, "LoadingText", "Loading...");
		// The bar sits at (0.5, 0.1) under the overlay; its empty and full textures are both 200
		// by 20.
		ProgressBar loadingBar = Obj("LoadingBar", overlay.transform, new Vector3(0.5f, 0.1f, 0f)).AddComponent<ProgressBar>();
		loadingBar.emptyTex = new Texture2D(200, 20) { name = "BarEmpty" };
		loadingBar.fullTex = new Texture2D(200, 20) { name = "BarFull" };
		loadingBar.progress_empty = new GUIStyle();
		loadingBar.progress_full = new GUIStyle();
		GameManager manager = Obj("GameManager").AddComponent<GameManager>();
		manager._MainScreenaManager = screens;
		manager._lodingScreenObj = overlay;
		manager._XPCamera = xpCamera;
		TournamentDelegate tournament = Obj("TournamentDelegate").AddComponent<TournamentDelegate>();
		// The tournament has a single camera prefab, built by BuildTournament.
		tournament._TournamentCameras = new[] { BuildTournament() };

		// The main camera with the game's rules, aim and camera work.
		GameObject cameraObj = Obj("Main Camera", null, new Vector3(0f, 1.5f, -1f));
		cameraObj.tag = "MainCamera";
		cameraObj.AddComponent<Camera>();
		cameraObj.AddComponent<SoundController>();
		cameraObj.AddComponent<FPS>();
		Controller controller = cameraObj.AddComponent<Controller>();
		SwipeControll swipe = cameraObj.AddComponent<SwipeControll>();
		swipe.enabled = false;
		// The dummy dart starts where the thrown darts start.
		swipe.dummyDartRotation = Obj("DummyDart", null, DartStart).transform;
		GUIFlowPattern flow = cameraObj.AddComponent<GUIFlowPattern>();
		flow.mainmenu2 = BuildMainBG();
		flow.screenManager = screens;
		flow.clip = Clip("Welcome");
		CameraMovementController camWork = cameraObj.AddComponent<CameraMovementController>();
		camWork.controller = controller;
		camWork.cam = cameraObj.transform;
		user.controller = controller;
		ai.controller = controller;

		// The Controller is added disabled, with GameMode 2.
		controller.enabled = false;
		controller.GameMode = 2;
		controller.user_dart_controll = user;
		controller.ai_dart_controll = ai;
		controller.swipecontroll = swipe;
		controller.cam_movement = camWork;
		controller.aiMaterial = Mat("AIDart");
		controller.userMaterial = Mat("UserDart");
		controller.tranparentMaterial = Mat("Transparent");
		controller.aiTexture = Tex("AIDart");
		controller.userTexture = Tex("UserDart");
		controller.score_Text = BuildScoreText();
		controller.xp_score_cal = BuildXpBar();
		controller.Environment = wall;
		controller._ScreenManager = screens;
		controller.dart_throw_clip = Clip("Throw");
		controller.dart_hit_clip = Clip("Hit");
		controller.clap_clip = Clip("Clap");
		// Two tutorial panel prefabs; on release SwipeControll looks for "tutorialPanel1(Clone)"
		// to choose between showtutorial2 and closetutorial.
		controller.tutorialSCreenManager = new[] { Panel("tutorialPanel1", "Touch and hold on the board to aim, let go to throw"), Panel("tutorialPanel2", "Score 501 down to exactly 0 to win") };
		// Numbered suffixes 1 to 4 (Wall1 to Wall4, and so on), giving four choices per item, like
		// the four Buy and Active buttons on each store sub-screen.
		controller.environ = Numbered("Wall", 4, Tex);
		controller.env_clips = Numbered("Ambience", 4, Clip);
		controller.dart_textures = Numbered("Darts", 4, Tex);
		controller.board_textures = Numbered("Board", 4, Tex);
		// This finds the board by its name, so it must run after BuildBoard has created it.
		controller.boardmat = GameObject.Find("Board").GetComponent<Renderer>().material;
		controller.targetsize = reticle.transform;
	}

	/// <summary>The segments, each a box with its target point as child 0 just in front of it; returns the target points by name.</summary>
	static Dictionary<string, Vector3> BuildBoard()
	{
		// The board's centre is at z 2.425, half its 0.05 depth behind the face, so the segments'
		// front faces lie at z 2.4.
		GameObject board = Obj("Board", null, new Vector3(0f, 1.5f, BoardFace + 0.025f));
		board.AddComponent<Renderer>().material = Mat("Board");
		var aim = new Dictionary<string, Vector3>();
		int cell = 0;
		foreach (string name in SegmentNames)
		{
			// Column is cell % 8 and row is cell / 8; x runs from -0.42 to 0.42 and y from 1.92
			// down to 1.08. For example, cell 61 (Bull'sEye_25) is column 5, row 7, giving x =
			// -0.42 + 0.6 = 0.18 and y = 1.92 - 0.84 = 1.08.
			var centre = new Vector3(-3.5f * Cell + cell % 8 * Cell, 1.5f + 3.5f * Cell - cell / 8 * Cell, BoardFace + 0.025f);
			GameObject segment = Obj(name, board.transform, centre, new Vector3(Cell, Cell, 0.05f));
			segment.AddComponent<BoxCollider>();
			// The aim point is at z 2.425 - 0.045 = 2.38, which is 0.02 in front of the face and
			// just in front of the reticle.
			aim[name] = centre - new Vector3(0f, 0f, 0.045f);
			// Obj gives this child the aim point as its world position, so it lands there even
			// though its parent is the segment.
			Obj("Target", segment.transform, aim[name]);
			cell++;
		}
		return aim;
	}

	/// <summary>
	/// Builds four darts. Index 0, named thrownName, stands at start; markers 1 to 3 step 0.04 left
	/// from rack. For the player, that puts markers at x 0.56, 0.52 and 0.48.
	/// </summary>
	static Transform[] Darts(string thrownName, string markerName, Vector3 start, Vector3 rack) =>
		Enumerable.Range(0, 4).Select(i =>
		{
			GameObject dart = Obj(i == 0 ? thrownName : markerName + i, null, i == 0 ? start : rack - new Vector3(0.04f * i, 0f, 0f), Vector3.one * 0.08f);
			// Each dart starts kinematic; SwipeControll throws only while dart 0 is kinematic.
			dart.AddComponent<Rigidbody>().isKinematic = true;
			GameObject body = Obj("Body", dart.transform, dart.transform.position);
			Obj("Mesh", body.transform, dart.transform.position).AddComponent<Renderer>().material = Mat("Dart");
			// Because Obj sets localScale, the Tip's size is relative to the dart's 0.08 scale.
			Obj("Tip", dart.transform, dart.transform.position, new Vector3(0.1f, 0.01f, 0.01f));
			return dart.transform;
		}).ToArray();

	/// <summary>
	/// An aim transform with a "Point" child at the same spot.
	/// </summary>
	static Transform AimPoint(string name, Vector3 at)
	{
		GameObject point = Obj(name, null, at);
		Obj("Point", point.transform, at);
		return point.transform;
	}

	/// <summary>
	/// Needs at least one segment, since the group is placed at the first segment's point; each
	/// segment then gets a child named after it plus "Point".
	/// </summary>
	static void AimGroup(Transform parent, string name, Dictionary<string, Vector3> aim, params string[] segments)
	{
		GameObject group = Obj(name, parent, aim[segments[0]]);
		foreach (string s in segments) Obj(s + "Point", group.transform, aim[s]);
	}

	/// <summary>
	/// Builds every main screen; ScreenManager.LoadScreen matches screens by name, so these names
	/// are the ones the game loads.
	/// </summary>
	static GameObject[] BuildScreens(ScreenManager screens)
	{
		var list = new List<GameObject>();
		GameObject main = Screen<MainScreenGUIItemsManager>("MainScreen", "PlayButton", "TournamentButton", "StoreButton", "RemoveAdsButton");
		// Screen has already created RemoveAdsButton as a child, so Find locates it by name.
		main.GetComponent<MainScreenGUIItemsManager>()._RemoveAdsButton = main.transform.Find("RemoveAdsButton").GetComponent<GUIItemButton>();
		list.Add(main);
		// The PauseButton screen's only button is also named PauseButton.
		list.Add(Screen<MainScreenGUIItemsManager>("PauseButton", "PauseButton"));
		GameObject paused = Screen<MainScreenGUIItemsManager>("PausedScreenNew", "Restart", "Resume", "Menu", "RulesButton");
		// The Resume button moves toward (0.5, 0.6) while it is shown.
		paused.transform.Find("Resume").gameObject.AddComponent<MenuItemEntryAnim>()._EndPos = new Vector3(0.5f, 0.6f, 0f);
		paused.GetComponent<MainScreenGUIItemsManager>()._SplashLoading = Text(paused.transform, "SplashLoading", "Loading...");
		list.Add(paused);
		list.Add(Screen<MainScreenGUIItemsManager>("ScoreCard", "RetryButton", "Menu"));
		// list[^1] is the ScoreCard just added; its four labels start empty, so Show lists them
		// only once they are filled.
		Texts(list[^1], "HighScoreText", "NumberOfDarts", "ScoreText", "NumberOfCoins");
		list.Add(Screen<MainScreenGUIItemsManager>("TutorialScreen", "BackButtonFromTutorial"));
		Text(list[^1].transform, "RulesText", "Each player starts at 501; a turn is three darts. Reach exactly 0 to win; going below 0 is a bust and the turn's darts don't count.");
		list.Add(Screen<TournamentScreenItemManager>("TournamentScreen", "EasyButton", "MediumButton", "HardButton", "BackButton"));
		list.Add(Screen<MainScreenGUIItemsManager>("TournamentPlayScreen", "TournamentPlayButton", "TournamentBackButton", "RulesButton"));
		list.Add(Screen<MainScreenGUIItemsManager>("WonScreen", "NextTournamentButton"));
		list.Add(Screen<MainScreenGUIItemsManager>("LoseScreen", "TournmentLoseButton"));
		list.Add(Screen<MainScreenGUIItemsManager>("TournamentInGamePlayScreen", "TournamentInGamePlayButton", "SkipButton"));
		list.Add(Screen<MainScreenGUIItemsManager>("TournamentFinalWonScreen", "Menu"));
		Texts(list[^1], "CoinsEarnedText");
		// StoreScreenItemManager loads item.name + "_subScreen", so the Boards, Darts, Walls and
		// Upgrade buttons must match the sub-screen names below; BackButton closes the store.
		GameObject store = Screen<StoreScreenItemManager>("StoreScreen", "Boards", "Darts", "Walls", "Upgrade", "BackButton");
		// The sub-screen manager is a child of the store and starts on Boards_subScreen.
		ScreenManager sub = Obj("SubScreens", store.transform).AddComponent<ScreenManager>();
		sub._FirstScreen = "Boards_subScreen";
		sub.button_clip = screens.button_clip;
		sub.pause_clip = screens.pause_clip;
		// Three sub-screens, each with Buy1 to Buy4 and Active1 to Active4 buttons (for example,
		// BoardsBuy1 to BoardsActive4). Upgrade_subScreen is appended last, at index 3.
		sub._Screens = new[] { "Boards", "Darts", "Walls" }.Select(kind => Screen<UpgradeScreenItemManager>(kind + "_subScreen",
			Enumerable.Range(1, 4).Select(i => kind + "Buy" + i).Concat(Enumerable.Range(1, 4).Select(i => kind + "Active" + i)).ToArray())).ToList()
			.Append(Screen<UpgradeScreenItemManager>("Upgrade_subScreen", "TargetUpgradeButton", "StabilityUpgradeButton")).ToArray();
		GameObject upgrades = sub._Screens[3];
		foreach (string kind in new[] { "Target", "Stability" })
		{
			// Target and Stability each get a "5 Stars Required" text and five star images that
			// start as StarEmpty.
			Text(upgrades.transform, kind + "StartsneededText", "5 Stars Required");
			for (int i = 1; i <= 5; i++) Obj(kind + "StarImage" + i, upgrades.transform).AddComponent<GUITexture>().texture = Tex("StarEmpty");
		}
		Texture star = Tex("Star");
		// Every sub-screen gets the filled star texture and becomes a prefab of its own; the
		// sub-screens are not in the outer list.
		foreach (GameObject s in sub._Screens)
		{
			s.GetComponent<UpgradeScreenItemManager>().starTexture = star;
			EngineHost.Prefab(s);
		}
		store.GetComponent<StoreScreenItemManager>().subScreenManager = sub;
		list.Add(store);
		// Each screen in the list is made a prefab, in the order added.
		return list.Select(EngineHost.Prefab).ToArray();
	}

	static GameObject BuildMainBG()
	{
		// The main-menu background: music, a title, the rules and sound toggle buttons, and coin
		// and star counters that start at "0".
		GameObject bg = Obj("MainBG");
		bg.AddComponent<MainScreenGUIItemsManager>();
		bg.AddComponent<AudioSource>().clip = Clip("MenuMusic");
		Obj("Background", bg.transform).AddComponent<GUITexture>().texture = Tex("Background");
		Text(bg.transform, "Title", "Darts");
		Button(bg.transform, "RulesButton");
		Obj("CoinsIcon", bg.transform).AddComponent<GUITexture>().texture = Tex("Coin");
		Text(bg.transform, "CoinsText", "0");
		Obj("StarsIcon", bg.transform).AddComponent<GUITexture>().texture = Tex("Star");
		Text(bg.transform, "StarsText", "0");
		Obj("Frame", bg.transform).AddComponent<GUITexture>().texture = Tex("Frame");
		Button(bg.transform, "SoundOn");
		Button(bg.transform, "SoundOff");
		return EngineHost.Prefab(bg);
	}

	static GameObject BuildScoreText()
	{
		GameObject root = Obj("score_Text");
		// Two fixed labels, two totals, then per-dart labels interleaved as PScoreText1,
		// CScoreText1, PScoreText2 and so on up to 3; all but "You" and "CPU" start empty.
		foreach (var (name, text) in new[] { ("PlayerText", "You"), ("CpuText", "CPU"), ("Total_PlayerScore", ""), ("Total_CpuScore", "") }
			.Concat(Enumerable.Range(1, 3).SelectMany(i => new[] { ("PScoreText" + i, ""), ("CScoreText" + i, "") })))
			Obj(name, root.transform).AddComponent<TextMesh>().text = text;
		return EngineHost.Prefab(root);
	}

	static GameObject BuildXpBar()
	{
		GameObject root = Obj("XPBar");
		XP_Score_cal xp = root.AddComponent<XP_Score_cal>();
		GameObject bar = Obj("Bar", root.transform);
		bar.AddComponent<Renderer>().material = Mat("XpBar");
		xp._ProgressBar = bar.AddComponent<ProgrssbarScript>();
		GameObject level = Obj("Level", root.transform);
		foreach (string digit in new[] { "Tens", "Ones" }) Obj(digit, level.transform).AddComponent<Renderer>().material = Mat(digit);
		xp._LevelIndicator = level.AddComponent<LevelIndicator>();
		// Eleven digit textures named "0" to "10".
		xp._LevelIndicator.ValueTextures = Enumerable.Range(0, 11).Select(i => Tex(i.ToString())).ToArray();
		// Two slots, one for each of the level's Tens and Ones digits; Show prints the level by
		// joining texture_array's names.
		xp._LevelIndicator.temp_array = new int[2];
		xp._LevelIndicator.texture_array = new Texture[2];
		return EngineHost.Prefab(root);
	}

	/// <summary>The bracket camera, which builds TournamentHandler2: 8 entrants, then 4, 2 and 1 matches.</summary>
	static GameObject BuildTournament()
	{
		// The line and cross prefabs are shared by every bracket node.
		GameObject line = EngineHost.Prefab(Obj("Line"));
		line.AddComponent<Renderer>().material = Mat("Line");
		GameObject cross = EngineHost.Prefab(Obj("Cross"));
		cross.AddComponent<Renderer>().material = Mat("Cross");
		GameObject root = Obj("TournamentHandler2");
		TournamentHandler handler = root.AddComponent<TournamentHandler>();
		// Eight character materials, Character1 to Character8, one per entrant.
		handler._CharacterMaterial = Numbered("Character", 8, Mat);
		TournamentSectionObject[] previous = null;
		var rounds = new List<TournamentSectionObject[]>();
		// Each round has half the nodes of the one before; round r sits at x = -6 + 3r, so the
		// final is at x 3.
		foreach (int size in new[] { 8, 4, 2, 1 })
		{
			int round = rounds.Count;
			TournamentSectionObject[] nodes = Enumerable.Range(0, size).Select(i =>
			{
				// Entrants run from y 3.5 down to -3.5; each later node sits midway between its
				// two feeders. For example, Round1_Match1 is at (3.5 + 2.5) / 2 = 3, and
				// Round2_Match1 at (3 + 1) / 2 = 2.
				float y = previous == null ? 3.5f - i : (previous[2 * i].transform.position.y + previous[2 * i + 1].transform.position.y) / 2f;
				GameObject node = Obj(round == 0 ? "Entrant" + (i + 1) : "Round" + round + "_Match" + (i + 1), root.transform, new Vector3(-6f + 3f * round, y, 0f));
				node.AddComponent<Renderer>().material = Mat("Empty");
				TournamentSectionObject section = node.AddComponent<TournamentSectionObject>();
				section.LinePrefab = line;
				section.CrossPrefab = cross;
				section.mHandler = handler;
				// Entrants have no feeders; the null-conditional leaves both players null when
				// previous is null.
				section._Player1 = previous?[2 * i].gameObject;
				section._Player2 = previous?[2 * i + 1].gameObject;
				return section;
			}).ToArray();
			rounds.Add(nodes);
			previous = nodes;
		}
		handler.Preliminary = rounds[0];
		handler.matchSet1 = rounds[1];
		handler.matchSet2 = rounds[2];
		handler.matchSet3 = rounds[3];
		// The bracket camera is a child at z -10, and its scroller becomes the handler's
		// _ScrollScr.
		GameObject view = Obj("BracketCamera", root.transform, new Vector3(0f, 0f, -10f));
		view.AddComponent<Camera>();
		handler._ScrollScr = view.AddComponent<CScrollerScr>();
		EngineHost.Prefab(root);
		GameObject camera = Obj("TournamentCamera");
		// The tournament camera refers to the bracket root through TournamentGameObject.
		camera.AddComponent<TournamentCamera>().TournamentGameObject = root;
		return EngineHost.Prefab(camera);
	}

	/// <summary>
	/// An unparented screen with a manager of type T and one GUIItemButton child per name.
	/// </summary>
	static GameObject Screen<T>(string name, params string[] buttons) where T : GUIItemsManager
	{
		GameObject screen = Obj(name);
		screen.AddComponent<T>();
		foreach (string b in buttons) Button(screen.transform, b);
		return screen;
	}

	static GameObject Panel(string name, string text)
	{
		GameObject panel = Obj(name);
		panel.AddComponent<GUIText>().text = text;
		return EngineHost.Prefab(panel);
	}

	static void Button(Transform parent, string name) => Obj(name, parent).AddComponent<GUIItemButton>();

	static void Texts(GameObject screen, params string[] names)
	{
		foreach (string n in names) Text(screen.transform, n, "");
	}

	/// <summary>
	/// Each label is a 20-point GUIText, plus a GUIItemText.
	/// </summary>
	static GameObject Text(Transform parent, string name, string text)
	{
		GameObject obj = Obj(name, parent);
		GUIText label = obj.AddComponent<GUIText>();
		label.text = text;
		label.fontSize = 20;
		obj.AddComponent<GUIItemText>();
		return obj;
	}

	/// <summary>
	/// The parent is set before the position, so position is in world space. Without a position,
	/// the object takes its parent's world position, or the origin if it has none. scale is the
	/// local scale.
	/// </summary>
	static GameObject Obj(string name, Transform parent = null, Vector3? position = null, Vector3? scale = null)
	{
		var obj = new GameObject(name);
		obj.transform.parent = parent;
		obj.transform.position = position ?? parent?.position ?? Vector3.zero;
		obj.transform.localScale = scale ?? Vector3.one;
		return obj;
	}

	/// <summary>
	/// For example, Numbered("Wall", 4, Tex) gives Wall1 to Wall4.
	/// </summary>
	static T[] Numbered<T>(string name, int count, Func<string, T> make) => Enumerable.Range(1, count).Select(i => make(name + i)).ToArray();
	static Texture Tex(string name) => new Texture2D(64, 64) { name = name };
	static Material Mat(string name) => new Material { name = name };
	static AudioClip Clip(string name) => new AudioClip { name = name };
}
