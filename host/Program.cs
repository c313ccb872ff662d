// The start: does the Unity player's part for the game. It loads scene 0, then reads one command a
// line (see README), runs the frames and prints the screen after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
	/// <summary>
	/// Runs the game loop: prints the first screen, then reads lines until the game sets
	/// Engine.quit or input ends. Each command is echoed, and any complaint from Do is printed
	/// before the next screen.
	/// </summary>
	public static int Main()
	{
		Start(null);
		Console.Write(Screen());
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			string answer = Do(line);
			if (answer != null)
			{
				Console.WriteLine(answer);
			}
			Console.Write(Screen());
		}
		Console.WriteLine(Engine.quit ? "The game quit." : "End of input.");
		return 0;
	}

	/// <summary>
	/// A fresh engine with the game's scenes and PlayerPrefs from prefsFile (see Engine.Reset), on
	/// the main menu.
	/// </summary>
	public static void Start(string prefsFile)
	{
		Engine.Reset(prefsFile);
		Scenes.Register();
		Engine.Load(0);
		Frame();
	}

	/// <summary>
	/// Carries out one command; says what was wrong with it, or null.
	/// </summary>
	public static string Do(string line)
	{
		// Runs of spaces give no empty words, so "wait   1" still splits into two words.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string command = words.Length > 0 ? words[0] : "";
		string name = words.Length > 1 ? words[1] : "";
		float number;
		// The last word is tried as a number whatever the command is, so only the commands that
		// need one look at hasNumber.
		bool hasNumber = float.TryParse(words.Length > 0 ? words[words.Length - 1] : "", NumberStyles.Float, CultureInfo.InvariantCulture, out number);
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		GameObject named = GameObject.Find(name);
		// The key joins the command and its word count, so "wait 1 2" matches no case and ends as
		// an unknown command.
		switch (command + "/" + words.Length)
		{
			case "wait/2":
				if (!hasNumber)
				{
					break;
				}
				// The count of frames is the seconds divided by the frame step: "wait 1" gives 1 /
				// 0.02 = 50 frames, whatever the time scale. The loop stops early once the game
				// quits.
				for (int i = 0; i < Math.Round(number / Engine.step) && !Engine.quit; i++)
				{
					Frame();
				}
				return null;
			case "click/2":
				// Only methods declared on the script's own class count, not inherited ones. The
				// first match is taken, in the order the objects were made.
				MonoBehaviour button = Scripts().FirstOrDefault(b => b.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) != null);
				if (button == null)
				{
					return "No button calls " + name + " here.";
				}
				// Send passes no arguments, so a matching method that takes parameters is skipped
				// without a complaint.
				Engine.Send(button, name);
				return Frame();
			case "key/2":
				KeyCode key;
				if (!Enum.TryParse(name, out key) || key == KeyCode.None)
				{
					return "Unknown key " + name + ".";
				}
				// The press becomes GetKeyDown only in the next Step, which is the one Frame runs
				// here.
				Input.Press(key);
				return Frame();
			case "slide/3":
				Slider slider = named == null ? null : named.GetComponent<Slider>();
				if (slider == null || !hasNumber)
				{
					// Here words has three entries, so words[2] is the raw third word, echoed even
					// when it is not a number.
					return "No slider " + name + " here to move to " + words[2] + ".";
				}
				slider.value = number;
				return Frame();
			case "speed/2":
				if (player == null || !hasNumber)
				{
					return "No ride here to set to " + name + " km/h.";
				}
				player.GetComponent<RCC_CarControllerV3>().speed = number;
				return Frame();
			case "touch/2":
			case "leave/2":
			case "hit/2":
				// Both objects must be active. The named one needs a Collider, because Contact
				// hands each side the other's Collider.
				if (player == null || named == null || named.GetComponent<Collider>() == null)
				{
					return "No player, or nothing called " + name + " to touch here.";
				}
				if (command == "touch")
				{
					// Repeating touch on the same pair sends nothing, and leave sends
					// OnTriggerExit only for a pair touched as (player, named).
					Engine.Touch(player, named);
				}
				else if (command == "leave")
				{
					Engine.Leave(player, named);
				}
				else
				{
					Engine.Hit(player, named);
				}
				return Frame();
			case "quit/1":
				// No frame runs; Main's loop ends after printing this screen.
				Engine.quit = true;
				return null;
		}
		// Also reached when wait has no number, since its break leaves the switch.
		return "Unknown command: " + line;
	}

	static IEnumerable<MonoBehaviour> Scripts()
	{
		return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(b => b.enabled);
	}

	/// <summary>
	/// One frame, and one more in a scene that it loaded, so the new scene has started.
	/// </summary>
	static string Frame()
	{
		// A load asked for during a frame runs at the end of Step, which only wakes the new
		// objects. The second Step gives them Start and their first Update. This method always
		// returns null, so commands that return its result report nothing wrong.
		int loads = Engine.loads;
		Engine.Step();
		if (Engine.loads != loads && !Engine.quit)
		{
			Engine.Step();
		}
		return null;
	}

	/// <summary>
	/// The scene, the objects shown with what they show, the volume and banners, then what was
	/// printed since the last screen, repeats counted.
	/// </summary>
	public static string Screen()
	{
		StringBuilder screen = new StringBuilder();
		screen.AppendLine("scene " + Application.loadedLevel + " " + SceneManager.GetSceneAt(0).name + ", time scale " + Time.timeScale);
		// Only the roots start here; Describe recurses, so each shown object appears once, under
		// its parent.
		foreach (GameObject go in Engine.objects.Where(o => o.transform.parent == null))
		{
			Describe(go, "  ", screen);
		}
		screen.AppendLine("volume " + AudioListener.volume.ToString("F2", CultureInfo.InvariantCulture)
			+ ", native banners: " + string.Join(" ", admob.Admob.Instance().banners));
		// Runs of equal lines collapse: a, a, b, a prints "a (x2)", "b", "a". The list is then
		// cleared, so no line is shown twice.
		for (int i = 0; i < Engine.printed.Count; )
		{
			int same = 1;
			while (i + same < Engine.printed.Count && Engine.printed[i + same] == Engine.printed[i])
			{
				same++;
			}
			screen.AppendLine("| " + Engine.printed[i] + (same > 1 ? " (x" + same + ")" : ""));
			i += same;
		}
		Engine.printed.Clear();
		return screen.ToString();
	}

	static void Describe(GameObject go, string indent, StringBuilder screen)
	{
		// An inactive object hides its whole subtree.
		if (!go.activeSelf)
		{
			return;
		}
		string line = indent + go.name;
		Text text = go.GetComponent<Text>();
		Slider slider = go.GetComponent<Slider>();
		Animation animation = go.GetComponent<Animation>();
		if (text != null)
		{
			line += " \"" + text.text + "\"";
		}
		if (slider != null)
		{
			line += " slider " + slider.value.ToString("F2", CultureInfo.InvariantCulture) + " of " + slider.maxValue.ToString("F2", CultureInfo.InvariantCulture);
		}
		if (animation != null && animation.playing != null)
		{
			line += " plays " + animation.playing;
		}
		if (go.GetComponent<CameraFilterPack_Blur_Radial_Fast>() is MonoBehaviour blur && blur.enabled)
		{
			line += " [radial blur]";
		}
		if (go.GetComponent<CameraFilterPack_Distortion_ShockWave>() is MonoBehaviour shockWave && shockWave.enabled)
		{
			line += " [shock wave]";
		}
		screen.AppendLine(line);
		for (int i = 0; i < go.transform.childCount; i++)
		{
			Describe(go.transform.GetChild(i).gameObject, indent + "  ", screen);
		}
	}
}
