// Builds the game's scenes from code, in place of Unity's scene files: the real scripts of src/ on
// plain objects, wired through their fields as a scene file would. Art is left out.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

/// <summary>
/// Each builder only makes objects and fills fields. Engine.Load runs it with the engine's building
/// flag set, so the SetActive calls made here wake nothing. Awake runs for the whole scene once the
/// builder returns.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Build indices: 0 main menu, 1 levels 1-5, 2-9 levels 6-13, 10 loading, 11 character selection.
	/// </summary>
	public static void Register()
	{
		Engine.AddScene(0, "MainMenu", MainMenuScene);
		for (int i = 1; i <= 9; i++)
		{
			// A for loop shares one variable across all its passes, so each lambda needs its own
			// copy. Without it, every level scene would build with i's final value, 10.
			int scene = i;
			// Scene 1 holds levels 1 to 5, and scenes 2 to 9 are named after the level they hold.
			// For example, scene 2 gives "Level6" and scene 9 gives "Level13".
			Engine.AddScene(scene, scene == 1 ? "Levels1to5" : "Level" + (scene + 4), () => Level(scene));
		}
		Engine.AddScene(10, "Loading", () => New("Loading").AddComponent<Loading_Script>());
		Engine.AddScene(11, "CharacterSelection", CharacterSelection);
	}

	/// <summary>
	/// A null parent leaves the object at the root. The tag is set before SetActive, so tag lookups
	/// see it from the start.
	/// </summary>
	static GameObject New(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.transform.parent = parent == null ? null : parent.transform;
		go.SetActive(active);
		return go;
	}

	static GameObject[] Numbered(string name, int count, GameObject parent, bool active = true)
	{
		// Numbering starts at 1, so Numbered("Ride", 2, p) gives Ride1 and Ride2 under p.
		return Enumerable.Range(1, count).Select(i => New(name + i, parent, active)).ToArray();
	}

	static Text Label(string name, GameObject parent)
	{
		return New(name, parent).AddComponent<Text>();
	}

	static GameObject Touchable(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		// The Collider matters because Engine.Contact hands each side the other's Collider. An
		// object without one would pass null to OnTriggerEnter, Stay and Exit.
		GameObject go = New(name, parent, active, tag);
		go.AddComponent<Collider>();
		return go;
	}

	/// <summary>
	/// Fills a field the way a scene file does, private [SerializeField] ones too.
	/// </summary>
	static void Set(object script, string field, object value)
	{
		// A field name that the script's type doesn't declare makes GetField return null, and
		// SetValue then throws.
		script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(script, value);
	}

	static void Timed(GameObject go, params TimedObjectActivator.Entry[] entries)
	{
		go.AddComponent<TimedObjectActivator>().entries.entries = entries;
	}

	static TimedObjectActivator.Entry Entry(GameObject target, TimedObjectActivator.Action action, float delay)
	{
		return new TimedObjectActivator.Entry { target = target, action = action, delay = delay };
	}

	static void MainMenuScene()
	{
		MainMenu menu = New("Menu").AddComponent<MainMenu>();
		menu.MainUi = New("MainUi");
		menu.LevelsUI = New("LevelsUI", active: false);
		menu.SettingsUI = New("SettingsUI", active: false);
		menu.ControlsUI = New("ControlsUI", active: false);
		menu.QuitUi = New("QuitUi", active: false);
		menu.volume = New("Volume", menu.SettingsUI).AddComponent<Slider>();
		// The lock fields run from lock2 to lock13, so level 1 has none. Each lock is a child of
		// LevelsUI and shares its inactive state until that panel opens.
		for (int i = 2; i <= 13; i++)
		{
			Set(menu, "lock" + i, New("lock" + i, menu.LevelsUI));
		}
		// The menu reloads itself after a minute left open.
		Timed(New("MenuRefresh"), Entry(null, TimedObjectActivator.Action.ReloadLevel, 60f));
	}

	static void CharacterSelection()
	{
		Character_Selection selection = New("CharacterSelection").AddComponent<Character_Selection>();
		selection.character_Panel = New("CharacterPanel");
		selection.RidePanel = New("RidePanel", active: false);
		selection.NoMoneyPanel = New("NoMoneyPanel", active: false);
		// The characters and rides sit at the root rather than under a panel, so hiding a panel
		// leaves them active.
		selection.Characters = Numbered("Character", 4, null);
		selection.Rides = Numbered("Ride", 2, null);
		selection.NextButton = New("NextButton", selection.character_Panel);
		selection.Unlockbutton = New("Unlockbutton", selection.character_Panel);
		selection.price = Label("Price", selection.character_Panel);
		selection.MoneyText = Label("Money", null);
	}

	static void Level(int scene)
	{
		GameObject manager = New("LevelManager");
		Levels_Script levels = manager.AddComponent<Levels_Script>();
		General general = manager.AddComponent<General>();

		GameObject player = Touchable("Player", tag: "Player");
		levels.TukTuk = player;
		Airtime airtime = player.AddComponent<Airtime>();
		player.AddComponent<RCC_CarControllerV3>();
		general.Characters = Numbered("Character", 4, player);
		// Only Character1 stays active. Each Banda is a child of its character, so
		// FindGameObjectWithTag("Banda") finds Banda1 until another character is switched on.
		for (int i = 0; i < 4; i++)
		{
			Animation banda = New("Banda" + (i + 1), general.Characters[i], tag: "Banda").AddComponent<Animation>();
			if (i == 0)
			{
				general.Banda = banda;
			}
			general.Characters[i].SetActive(i == 0);
		}
		general.Rides = Numbered("Ride", 2, player);
		general.Rides[1].SetActive(false);

		GameObject mainCamera = New("MainCamera", tag: "MainCamera");
		mainCamera.transform.position = new Vector3(0f, 10f, -30f);
		mainCamera.AddComponent<CameraControl>();
		// The filters start disabled. With nothing rendered, a filter's enabled flag is the only
		// sign of its effect.
		mainCamera.AddComponent<CameraFilterPack_Blur_Radial_Fast>().enabled = false;
		mainCamera.AddComponent<CameraFilterPack_Distortion_ShockWave>().enabled = false;
		SmoothFollow follow = New("FollowCamera").AddComponent<SmoothFollow>();
		// These SmoothFollow fields are filled by reflection, which also reaches non-public
		// fields.
		Set(follow, "target", player.transform);
		Set(follow, "rotationDamping", 3f);
		Set(follow, "heightDamping", 2f);

		GameObject ground = Touchable("Ground", tag: "surface");
		if (scene == 1)
		{
			// Each starting point and finish begins inactive, one pair per level in this scene.
			// Start i sits 100 units further along x and is turned 90 degrees more about y. For
			// example, i = 2 gives (200, 0, 0) facing 180.
			levels.starting_points = Numbered("Start", 5, null, false);
			levels.end_Points = new GameObject[5];
			for (int i = 0; i < 5; i++)
			{
				levels.starting_points[i].transform.position = new Vector3(100f * i, 0f, 0f);
				levels.starting_points[i].transform.rotation = Quaternion.Euler(0f, 90f * i, 0f);
				levels.end_Points[i] = Touchable("Finish" + (i + 1), active: false);
				levels.end_Points[i].AddComponent<Completion>();
			}
			levels.unneeded_Effects = Numbered("UnneededEffect", 5, null);
			levels.PreviousEffects = Numbered("PreviousEffect", 5, null);
		}
		else
		{
			// Scenes 2 to 9 hold a single level each, so they need one active finish and no start
			// list.
			Touchable("Finish").AddComponent<Completion>();
		}
		Touchable("Obstacle").AddComponent<Obstacle>();
		Touchable("ShockWave").AddComponent<Effect>();
		New("Spinner").AddComponent<Rotate>();
		// Placeholder1 starts inactive so the Activate entry has something to switch on. The other
		// two start active for Deactivate and Destroy. The delays are 2, 4 and 6.
		Timed(New("Activator"),
			Entry(New("Placeholder1", active: false), TimedObjectActivator.Action.Activate, 2f),
			Entry(New("Placeholder2"), TimedObjectActivator.Action.Deactivate, 4f),
			Entry(New("Placeholder3"), TimedObjectActivator.Action.Destroy, 6f));
		GameObject debris = New("Debris");
		// DebrisPart gives the destructor's detach setting a child to act on.
		New("DebrisPart", debris);
		TimedObjectDestructor destructor = debris.AddComponent<TimedObjectDestructor>();
		Set(destructor, "m_TimeOut", 5f);
		Set(destructor, "m_DetachChildren", true);

		general.LevelTimer = New("LevelTimer").AddComponent<Slider>();
		general.Remainingtime = Label("RemainingTime", null);
		general.PauseUI = New("PauseUI", active: false);
		general.Quitui = New("QuitUI", active: false);
		general.beforeFailPanel = New("BeforeFailPanel", active: false);
		// The text labels hang under their panels, so they stay hidden until a script activates
		// that panel.
		general.failtimer = Label("FailTimer", general.beforeFailPanel);
		general.FailedUI = New("FailedUI", active: false);
		general.CompleteUI = New("CompleteUI", active: false);
		general.timeSaved = Label("TimeSaved", general.CompleteUI);
		general.SpeedBonus = Label("SpeedBonus", general.CompleteUI);
		general.Airtimeer = Label("AirBonus", general.CompleteUI);
		general.TotalPoints = Label("TotalPoints", general.CompleteUI);
		airtime.AirtimeUi = New("AirtimeUi", active: false);
		airtime.airtimetext = Label("AirtimeText", airtime.AirtimeUi);
		airtime.SpeedingUi = New("SpeedingUi", active: false);
		airtime.speedingtext = Label("SpeedingText", airtime.SpeedingUi);

		// The ride starts on the ground.
		Engine.Touch(player, ground);
	}
}
