/*
 * Builds each scene's objects in code and registers prefabs for Engine to use. Register passes the
 * Menu and GamePlay builders to Engine.AddScene without calling them, and turns the HeadShot label
 * and three popups into Resources prefabs. Both builders start with their own UI root and service
 * objects, then fill the scripts' public fields directly. GamePlay also makes thirty stages, each
 * with a start point and rings of spawn points that are written into GamePlayManager fields by
 * reflection. The enemy, tank and helicopter are made as assets, so they stay out of the scene
 * until they are instantiated.
 */
using System;
using UnityEngine;

/// <summary>
/// Builds in code what the Unity editor would hold: the Menu and GamePlay scenes, the prefabs and
/// the Resources assets, with the names and tags that the scripts look up. Art is left out.
/// </summary>
public static class Scenes {

	/// <summary>
	/// Registers the scenes (Menu 0, GamePlay 1) and the Resources assets.
	/// </summary>
	public static void Register(){
		Engine.AddScene("Menu", Menu);
		Engine.AddScene("GamePlay", GamePlay);
		Transform headShot = Make("HeadShot").transform;
		Make("hstxt", headShot).AddComponent<UILabel>().text = "HeadShot";
		// The label child is attached before registering because MakeAsset takes the object and
		// its current children out of the scene; a child added afterwards would stay in the scene.
		Engine.AddResource("HeadShot", headShot.gameObject);
		foreach(string popup in new[]{ "PauseMenu", "GameOver", "MoveToNextStage" }){
			// Only the pause popup gets its own tag, so a tag search finds it but not GameOver or
			// MoveToNextStage.
			GameObject go = Make(popup, null, popup == "PauseMenu" ? "PauseMenu" : "Untagged");
			go.AddComponent<CommanScripts>();
			Engine.AddResource(popup, go);
		}
	}

	/// <summary>
	/// A new object starts at the world origin, and setting parent keeps the world position, so a
	/// child's local position becomes the negative of its parent's position; callers that care,
	/// such as Spawns and Part, set localPosition afterwards.
	/// </summary>
	static GameObject Make(string name, Transform parent = null, string tag = "Untagged"){
		var go = new GameObject(name){ tag = tag };
		go.transform.parent = parent;
		return go;
	}

	static Transform Root(){
		GameObject root = Make("UI Root");
		root.AddComponent<UIRoot>();
		return root.transform;
	}

	/// <summary>
	/// Both scenes call this because loading a scene destroys every object of the previous one. The
	/// AudioSource is added before SoundManager because Btn_Click plays through
	/// GetComponent&lt;AudioSource&gt;.
	/// </summary>
	static void Services(){
		GameObject sound = Make("SoundManager");
		sound.AddComponent<AudioSource>();
		sound.AddComponent<SoundManager>().btnClick = new AudioClip{ name = "Click" };
		Make("GoogleAnalyticsV4").AddComponent<GoogleAnalyticsV4>();
		Make("GoogleMobileAdsImplement").AddComponent<GoogleMobileAdsImplement>();
	}

	static void Menu(){
		Transform root = Root();
		Services();
		GameObject screen = Make("LevelSelection", root);
		LevelSelection selection = screen.AddComponent<LevelSelection>();
		// There are 31 slots so that index i is level i and slot 0 stays null. The buttons start
		// inactive, so Find and SendMessage reach none of them until something activates them.
		selection.levelBtns = new UIButton[31];
		selection.levelLabels = new UILabel[31];
		for(int i = 1; i <= 30; i++){
			GameObject button = Make("Level_" + i, screen.transform);
			button.SetActive(false);
			selection.levelBtns[i] = button.AddComponent<UIButton>();
			button.AddComponent<LevelIndexNumber>().levelNumber = i;
			selection.levelLabels[i] = Make("Label", button.transform).AddComponent<UILabel>();
		}
		Make("ExitMenu", root).AddComponent<ExitMenuUI>();
	}

	static void GamePlay(){
		Transform root = Root();
		Services();
		GameObject player = Make("Player");
		player.AddComponent<FindPlayerPosition>();
		// The MainCamera tag lets Camera.main resolve to this eye-height child of the player. Its
		// AudioSource is the one Show reports as volume.
		GameObject fpsCamera = Make("FPSCamera", player.transform, "MainCamera");
		fpsCamera.transform.localPosition = new Vector3(0, 1.6f, 0);
		fpsCamera.AddComponent<AudioSource>();

		GamePlayUI ui = Make("GamePlayUI").AddComponent<GamePlayUI>();
		ui._mainCam = fpsCamera.AddComponent<Camera>();
		// This is a bare object with the NGUI_Cam tag and no Camera component.
		ui.ngui_Cam = Make("NGUICamera", null, "NGUI_Cam");
		ui.gun_1 = Make("Gun_1", root).AddComponent<UISprite>();
		ui.gun_2 = Make("Gun_2", root).AddComponent<UISprite>();
		ui.gun_3 = Make("Gun_3", root).AddComponent<UISprite>();
		ui.gun_4 = Make("Gun_4", root).AddComponent<UISprite>();
		ui.playerHealthSlider = Make("HealthBar", root).AddComponent<UISlider>();
		ui.zoom = Make("Zoom", root);
		ui._refAim = Make("Aim", root);

		GunHanddle gunView = Make("GunView").AddComponent<GunHanddle>();
		gunView.Guns = new Gun[4];
		for(int i = 0; i < 4; i++){
			gunView.Guns[i] = Make("Gun" + (i + 1), gunView.transform).AddComponent<Gun>();
		}
		// Guns[2] is Gun3. Its spinning part starts disabled, so Show reports "barrel spinning"
		// only once something enables the tween.
		Make("minigun_part1", gunView.Guns[2].transform).AddComponent<TweenRotation>().enabled = false;

		// The tag lets TankDamageManager's FindGameObjectWithTag lookup reach this manager.
		GamePlayManager manager = Make("GamePlayManager", null, "GamePlayManager").AddComponent<GamePlayManager>();
		manager.npcCounter = new[]{
			Make("FootsoldiersKilled", root).AddComponent<UILabel>(),
			Make("TanksKilled", root).AddComponent<UILabel>(),
			Make("HelicoptersKilled", root).AddComponent<UILabel>() };
		// Unlike the three NPC prefabs that follow, this is the live Player object in the scene,
		// not an asset.
		manager.playerPrefab = player;
		manager.enemyPrefab = Enemy();
		manager.tanksPrefab = Tank();
		manager.helicopterPrefab = Helicopter();
		// Slots 1 to 30 are filled, and slot 0 stays null. Stage 3's start point is at (300, 0,
		// 0).
		manager._playerTransPos = new Transform[31];
		manager.levelPositions = new GameObject[31];
		for(int stage = 1; stage <= 30; stage++){
			GameObject stageRoot = Make("Stage_" + stage);
			manager.levelPositions[stage] = stageRoot;
			Transform start = Make("StartPoint", stageRoot.transform).transform;
			start.localPosition = new Vector3(stage * 100, 0, 0);
			manager._playerTransPos[stage] = start;
			// The arguments are count, radius, height, first angle and step. Enemies get 33 ground
			// points 40 away at 0° to 320°. Tanks get 11 points 60 away at 185° to 335°.
			// Helicopters get 11 points 50 away and 20 up at 0° to 330°.
			Spawns(manager, stage, "enemies", 33, 40, 0, 0, 10);
			Spawns(manager, stage, "tanks", 11, 60, 0, 185, 15);
			Spawns(manager, stage, "helicopters", 11, 50, 20, 0, 33);
		}
	}

	/// <summary>
	/// The stage's spawn points for one kind, on a ring around its start point: as many as the
	/// largest stage needs. The stage roots stay at the origin, since spawns use the points' local
	/// positions.
	/// </summary>
	static void Spawns(GamePlayManager manager, int stage, string kind, int count, float radius, float height, float firstDegrees, float stepDegrees){
		var points = new Transform[count];
		for(int i = 0; i < count; i++){
			double angle = (firstDegrees + i * stepDegrees) * Math.PI / 180;
			points[i] = Make(kind + "_" + i, manager.levelPositions[stage].transform).transform;
			// Angle 0 gives +z and 90° gives +x. For example, stage 1's first tank at 185° has sin
			// −0.087 and cos −0.996, which places it at about (94.8, 0, −59.8).
			points[i].localPosition = manager._playerTransPos[stage].localPosition + new Vector3((float)Math.Sin(angle) * radius, height, (float)Math.Cos(angle) * radius);
			points[i].gameObject.AddComponent<DrawGizmosOnEditor>();
		}
		// GamePlayManager needs a public field with the built name, such as stage_7_tanks;
		// otherwise GetField returns null and SetValue throws.
		typeof(GamePlayManager).GetField("stage_" + stage + "_" + kind).SetValue(manager, points);
	}

	static GameObject Part(string name, GameObject owner, string tag, Vector3 at, Vector3 size){
		GameObject part = Make(name, owner.transform, tag);
		part.transform.localPosition = at;
		part.AddComponent<Collider>().size = size;
		return part;
	}

	static GameObject Enemy(){
		GameObject enemy = Make("Enemy");
		enemy.AddComponent<NavMeshAgent>().speed = 5;
		enemy.AddComponent<Animation>();
		GameObject flash = Make("MuzzleFlash", enemy.transform);
		flash.SetActive(false);
		enemy.AddComponent<EnemyMovement>().muzzleFlash = flash;
		// Both parts point at the prefab's root. In a clone, Instantiate remaps this field to the
		// clone's own root because it points inside the hierarchy.
		Part("Head", enemy, "EnemyHeadShot", new Vector3(0, 1.7f, 0), new Vector3(0.3f, 0.3f, 0.3f)).AddComponent<EnemyDamageHandler>().enemyRoot = enemy;
		Part("Body", enemy, "EnemyBodyParts", new Vector3(0, 0.9f, 0), new Vector3(0.6f, 1.2f, 0.4f)).AddComponent<EnemyDamageHandler>().enemyRoot = enemy;
		return Engine.MakeAsset(enemy);
	}

	static GameObject Tank(){
		GameObject tank = Make("Tank", null, "Tank");
		tank.AddComponent<Collider>().size = new Vector3(3, 2.5f, 5);
		tank.AddComponent<TankDamageManager>();
		return Engine.MakeAsset(tank);
	}

	static GameObject Helicopter(){
		GameObject helicopter = Make("Helicopter");
		HelicopterManager manager = helicopter.AddComponent<HelicopterManager>();
		// Flame is a separate asset that is referenced but not parented, so every clone of the
		// helicopter keeps the same flame prefab.
		manager.flameParticle = Engine.MakeAsset(Make("Flame"));
		helicopter.AddComponent<LookAtPlayer>();
		Part("HelicopterBody", helicopter, "Helicopter", Vector3.zero, new Vector3(3, 2, 8)).AddComponent<HelicopterDamageManager>()._refHelicopterManager = manager;
		return Engine.MakeAsset(helicopter);
	}
}
