// The example's scenes: what each scene holds, as the scripts look it up. The scenes themselves are
// not in the sources, so each holds the scene's scripts on their objects and blank placeholder
// prefabs; anything else a script finds by name is made when it is first found.
using System;
using System.Linq;
using System.Reflection;
using PlayHaven;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Scenes in this list get a CameraScript on the main camera, or a CameraChristmas when the
	/// name contains "Christmas"; any scene whose name gives a world number above 0 gets one as
	/// well.
	/// </summary>
	static readonly string[] WithCameraScript = { "MainMenu", "WorldSelection", "LevelList", "Story", "StoryEnd", "toturial", "Shop", "EndlessMode", "Survival" };

	/// <summary>Clip lengths in seconds; the others run for 1.</summary>
	static void SetLengths()
	{
		// The lengths go into the static Animation.lengths dictionary, which every Animation reads
		// by clip name, so they apply to whichever object plays the clip. Build writes them again
		// on every scene load, so they are in place before any clip is played.
		string[] names = { "First", "Second", "Thirt", "Fourth", "End1", "End2", "credit", "worldLoading", "lvAnimate" };
		float[] seconds = { 6, 8, 12, 25, 6, 20, 25, 2, 0.5f };
		for(int i = 0; i < names.Length; i++) Animation.lengths[names[i]] = seconds[i];
	}

	/// <summary>
	/// The order matters: the camera and its script are made first, then the scene's own objects,
	/// and Fill runs last. Fill only touches fields that are still empty, so everything set here is
	/// kept.
	/// </summary>
	public static void Build(string scene)
	{
		SetLengths();
		// Only a six-character name such as "World3" gives a world number, here 3. "World12" and
		// "WorldChristmas" both give 0, so the story-only parts of GameScene are left out for
		// them.
		int world = scene.StartsWith("World") && scene.Length == 6 ? scene[5] - '0' : 0;
		if(scene.StartsWith("Background"))
		{
			// "Background" is 10 characters long, so "BackgroundX" makes one object named "X". It
			// returns early, so no camera is made and Fill is not run.
			new GameObject(scene.Substring(10));
			return;
		}
		GameObject camera = Obj("Main Camera");
		// The tag is what lets Camera.main find this camera. Tap turns an object's position into a
		// screen point through Camera.main before it checks the other cameras.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.transform.position = new Vector3(0, 0, -10);
		if(world > 0 || scene.Contains("Christmas") || WithCameraScript.Contains(scene))
		{
			MonoBehaviour buttons = (MonoBehaviour)camera.AddComponent(scene.Contains("Christmas") ? typeof(CameraChristmas) : typeof(CameraScript));
			// Each field gets a one-element array, so the button script places the btnAudio object
			// alone, at 90 percent across and up. Set does nothing when the script has no field of
			// that name.
			Set(buttons, "buttonPosition", new[] { GameObject.Find("btnAudio").transform });
			Set(buttons, "percentPositionX", new[] { 90f });
			Set(buttons, "percentPositionY", new[] { 90f });
		}
		if(scene == "MainMenu")
		{
			Obj("MenuScript", typeof(MenuScript), typeof(AudioSource));
			Obj("PlayHaven", typeof(PlayHavenScript));
			GameObject.Find("playHavenMoreGame").GetComponent<PlayHavenContentRequester>().placement = "more_games";
			Obj("AppGratis", typeof(AppGratis)).transform.position = new Vector3(100, 100, 0);
			// The clip lasts 60 seconds, so the source's isPlaying stays true for 60 seconds of
			// real time after Play.
			Obj("BackgroundSound", typeof(BackgroundSound)).audio.clip = Clip("menuMusic", 60);
			Obj("SoundAddOn", typeof(SoundAddOn)).audio.clip = Clip("birds", 3);
			Obj("FlamerateDisplay", typeof(FlamerateDisplay));
		}
		else if(scene == "Loading")
			Obj("LoadingScene", typeof(LoadingScene));
		else if(scene.StartsWith("Loading"))
		{
			Obj("Loading2", typeof(Loading2));
			GameObject.Find("background").animation.Play("worldLoading");
		}
		else if(scene == "WorldSelection")
		{
			Obj("FingerTap", typeof(FingerTap));
			Type[] worlds = { typeof(LvOne), typeof(LvTwo), typeof(LvThree), typeof(LvFour), typeof(LvFive), typeof(LvSix) };
			for(int i = 1; i <= 6; i++)
			{
				GameObject icon = Obj("WorldList" + i, typeof(WorldAnimate), typeof(BoxCollider));
				// Icons sit on a row at x = -6, -3.6, -1.2, 1.2, 3.6, 6. Each box is 2 units wide
				// and the spacing is 2.4, so the boxes do not overlap and a raycast for a
				// tap:WorldListN lands on only that icon.
				icon.transform.position = new Vector3(-6 + 2.4f * (i - 1), 0, 0);
				icon.GetComponent<BoxCollider>().size = new Vector3(2, 2, 1);
				Obj("LevelWorld" + i, worlds[i - 1]);
			}
			// Only the LvOne script gets the array of all six LevelWorld transforms, in world
			// order.
			Set(GameObject.Find("LevelWorld1").GetComponent<LvOne>(), "levelWorld",
				Enumerable.Range(1, 6).Select(i => GameObject.Find("LevelWorld" + i).transform).ToArray());
		}
		else if(scene == "LevelList")
			Obj("BtnLv", typeof(BtnLv));
		else if(scene == "Story")
		{
			Panels("FirstScreen", "SecondScreen", "ThirdScreen", "FourthScreen");
			Obj("StoryScene", typeof(StoryScene));
			Set(GameObject.Find("StoryScene").GetComponent<StoryScene>(), "panelManager", GameObject.Find("UiPanelManager").transform);
			Wire(GameObject.Find("StoryScene").GetComponent<StoryScene>(), "FirstScreen", "SecondScreen", "ThirdScreen", "FourthScreen");
			// "First" runs for 6 seconds, as set in SetLengths.
			GameObject.Find("FirstScreen").animation.Play("First");
		}
		else if(scene == "StoryEnd")
		{
			Panels("FirstPanel", "SecondPanel");
			Obj("EndStory", typeof(EndStory));
			Set(GameObject.Find("EndStory").GetComponent<EndStory>(), "panelManager", GameObject.Find("UiPanelManager").transform);
			Wire(GameObject.Find("EndStory").GetComponent<EndStory>(), "FirstPanel", "SecondPanel");
			GameObject.Find("FirstPanel").animation.Play("End1");
		}
		else if(scene == "ChristmasWorldSeletion")
			Obj("ChristmasSelection", typeof(ChristmasSelection));
		else if(scene == "Shop")
		{
			Panels("ShopPanel", "AddPanel", "ThirdPanel");
			Obj("Shop", typeof(Shop));
		}
		else if(scene == "toturial")
		{
			Obj("Player", typeof(PlayerToturial));
			CreateTileToturial maker = Obj("GameManager", typeof(CreateTileToturial)).GetComponent<CreateTileToturial>();
			// Tiles is called twice, so maker.tile and the tiles held by lastTile come from
			// separate calls.
			maker.tile = Tiles(1)[0];
			maker.lastTile = LastTile(Tiles(1));
			maker.X = Host.Prefab("X", "cube").transform;
			Effects(maker);
		}
		else if(world > 0 || scene == "EndlessMode" || scene == "Survival" || scene == "WorldChristmas")
			GameScene(scene, world);
		Fill();
	}

	/// <summary>A level scene: the Player, its tile maker, the in-game shop and what goes with them.</summary>
	static void GameScene(string scene, int world)
	{
		// GameplayButton comes first, so Panels makes it the current panel when the scene starts.
		Panels("GameplayButton", "ShopPanel", "FlashPanel", "AddPanel", "AddLifePanel", "BuyLifeResumePanel", "ThirdPanel");
		// Any scene that is not a story world, Endless or Survival falls through to
		// PlayerChristmas. In practice that is WorldChristmas.
		Obj("Player", world > 0 ? typeof(PlayerStory) : scene == "EndlessMode" ? typeof(PlayerEndlessMode)
			: scene == "Survival" ? typeof(PlayerSurvival) : typeof(PlayerChristmas), typeof(Rigidbody));
		Obj("BackgroundSound", typeof(BackgroundSound)).audio.clip = Clip("gameMusic", 60);
		Obj("FadeScreen", typeof(FadeScreen));
		Type makerType = world > 0 ? typeof(CreateTileStory) : scene == "EndlessMode" ? typeof(CreateTileEndlessMode)
			: scene == "Survival" ? typeof(CreateTileSurvival) : typeof(CreateTileChristmas);
		Component maker = Obj("GameManager", makerType).GetComponent(makerType);
		// Endless and Survival get 60 tiles; the story worlds and WorldChristmas get 11.
		Transform[] tiles = Tiles(scene == "EndlessMode" || scene == "Survival" ? 60 : 11);
		Set(maker, "tile", tiles);
		// Endless and Survival take an array of six last tiles. Each comes from its own LastTile
		// call but holds the same tile array.
		if(maker is CreateTileEndlessMode || maker is CreateTileSurvival)
			Set(maker, "lastTile", Enumerable.Range(0, 6).Select(i => LastTile(tiles)).ToArray());
		else
			Set(maker, "lastTile", LastTile(tiles));
		Set(maker, "halfLemon", Host.Prefab("halfLemon", "lemon").transform);
		// World 6 uses the "lastCrystal" prefab; every other scene uses "crystal".
		Set(maker, "crystal", Host.Prefab(world == 6 ? "lastCrystal" : "crystal").transform);
		Effects(maker);
		Obj("Shop", typeof(Shop));
		// Endless, Survival and WorldChristmas stop here. Only story worlds get the moved camera,
		// the gift camera, the presents and the per-level ad placements.
		if(world == 0) return;
		GameObject mainCamera = GameObject.Find("Main Camera");
		mainCamera.transform.position = new Vector3(9, -7, -20);
		// The collider is disabled, so Physics.Raycast skips it and taps pass through to the
		// objects in front of the camera.
		mainCamera.AddComponent<BoxCollider>().enabled = false;
		GameObject giftCamera = Obj("GiftCamera", typeof(Camera));
		giftCamera.transform.position = new Vector3(13.5f, 107.5f, -30);
		// While disabled, the gift camera is left out of Camera.allCameras, so Tap does not use
		// it.
		giftCamera.camera.enabled = false;
		PresentCreator gift = Obj("PresentCreator", typeof(PresentCreator)).GetComponent<PresentCreator>();
		gift.camera = giftCamera.transform;
		gift.mainCamera = mainCamera.transform;
		gift.giftBox = Host.Prefab("giftBox").transform;
		gift.giftBox.gameObject.AddComponent<BoxCollider>();
		gift.present = new[] { "watermelonGift", "undoGift", "dashGift", "flashGift" }.Select(n => Host.Prefab(n).transform).ToArray();
		gift.createGiftEffect = Host.Prefab("createGiftEffect").transform;
		gift.createItemEffect = Host.Prefab("createItemEffect").transform;
		PlayHavenGamePlay ads = Obj("PlayHaven", typeof(PlayHavenGamePlay)).GetComponent<PlayHavenGamePlay>();
		ads.playhavenPlacement = Enumerable.Range(1, 15).Select(i => GameObject.Find("playhavenPlacement" + i).transform).ToArray();
		for(int i = 0; i < 15; i++)
			ads.playhavenPlacement[i].GetComponent<PlayHavenContentRequester>().placement = "world" + world + "_level" + (i + 1);
	}

	/// <summary>The script's firstPanel, secondPanel, ... fields: the scene's panels of those names, in order.</summary>
	static void Wire(object script, params string[] panels)
	{
		string[] fields = { "firstPanel", "secondPanel", "thirdPanel", "fourthPanel" };
		// Panels map to fields by position: the first name goes to firstPanel, the second to
		// secondPanel, and so on.
		for(int i = 0; i < panels.Length; i++) Set(script, fields[i], GameObject.Find(panels[i]).transform);
	}

	static GameObject Obj(string name, params Type[] scripts)
	{
		GameObject go = new GameObject(name);
		// Types are added in the order given, so the first script's own type decides what
		// GetComponent finds on the returned object.
		foreach(Type t in scripts) go.AddComponent(t);
		return go;
	}

	static void Panels(params string[] names)
	{
		UIPanelManager manager = GameObject.Find("UiPanelManager").GetComponent<UIPanelManager>();
		foreach(string name in names) GameObject.Find(name).GetComponent<UIPanel>();
		// BringIn makes the first name the current panel and writes "panel: NAME" to the log.
		manager.BringIn(names[0]);
	}

	static AudioClip Clip(string name, float length)
	{
		return new AudioClip { name = name, length = length };
	}

	/// <summary>Tile prefabs tagged "cube", each with a sprite child that fades in.</summary>
	static Transform[] Tiles(int count)
	{
		return Enumerable.Range(1, count).Select(i =>
		{
			// Tiles are named "tile1" to "tileN", each tagged "cube". Each has a sprite child with
			// a TileAppearing and an exSprite.
			GameObject tile = Host.Prefab("tile" + i, "cube");
			GameObject sprite = Host.Prefab("sprite");
			sprite.AddComponent<TileAppearing>();
			sprite.AddComponent<exSprite>();
			Host.SetParent(sprite.transform, tile.transform);
			return tile.transform;
		}).ToArray();
	}

	static Transform LastTile(Transform[] tiles)
	{
		// Each LastTile holds the whole tile array it is given, plus its own "explore" prefab.
		LastTile last = Host.Prefab("lastTile", "cube").AddComponent<LastTile>();
		last.tileLast = tiles;
		last.explore = Host.Prefab("explore").transform;
		return last.transform;
	}

	static void Effects(Component maker)
	{
		Set(maker, "crystalCreate", Host.Prefab("crystalCreate").transform);
		Set(maker, "showWay", Host.Prefab("showWay").transform);
		// Only the tutorial maker gets its crystal here; GameScene sets the crystal for the level
		// makers itself.
		if(maker is CreateTileToturial) Set(maker, "crystal", Host.Prefab("crystal").transform);
	}

	static void Set(object script, string field, object value)
	{
		// GetField with no binding flags finds only public fields. A missing field is skipped
		// without error, so one call can serve scripts that lack some of these fields.
		FieldInfo f = script.GetType().GetField(field);
		if(f != null) f.SetValue(script, value);
	}

	/// <summary>
	/// Inspector fields still empty: an object or transform is the scene's object of the field's
	/// name, a clip a blank clip, an array an empty one.
	/// </summary>
	static void Fill()
	{
		// Only scripts from the assembly that holds MenuScript are filled; components from other
		// assemblies are left as they are.
		foreach(MonoBehaviour script in Host.Live<MonoBehaviour>().Where(s => s.GetType().Assembly == typeof(MenuScript).Assembly))
		{
			foreach(FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				object value = f.GetValue(script);
				// In an existing array, each null slot is filled using the field name plus its
				// index. For a field named "present", a null slot at index 0 is looked up as
				// "present0". A null array becomes an empty array of the element type.
				if(f.FieldType.IsArray && value != null)
				{
					Array items = (Array)value;
					for(int i = 0; i < items.Length; i++)
						if(items.GetValue(i) == null) items.SetValue(Blank(f.FieldType.GetElementType(), f.Name + i), i);
				}
				else if(value == null)
					f.SetValue(script, f.FieldType.IsArray ? Array.CreateInstance(f.FieldType.GetElementType(), 0) : Blank(f.FieldType, f.Name));
			}
		}
	}

	static object Blank(Type type, string name)
	{
		// Transforms and GameObjects come from GameObject.Find, which makes the object on first
		// lookup. A clip is a blank one lasting 1 second, and a GUIStyle is a new one. Any other
		// type gives null, so that field stays empty.
		if(type == typeof(Transform)) return GameObject.Find(name).transform;
		if(type == typeof(GameObject)) return GameObject.Find(name);
		if(type == typeof(AudioClip)) return Clip(name, 1);
		return type == typeof(GUIStyle) ? new GUIStyle() : null;
	}
}
