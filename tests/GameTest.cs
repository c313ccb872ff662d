using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as host/ does, on the main menu, with empty PlayerPrefs of its own.
/// </summary>
public abstract class GameTest : IDisposable
{
	readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");

	protected GameTest()
	{
		General.next = false;
		Levels_Script.levelNo = 0;
		MainMenu.Leveltoload = 0;
		RCC_Settings.Instance.useAccelerometerForSteering = false;
		Host.Start(prefs);
		Engine.printed.Clear();
	}

	public void Dispose()
	{
		File.Delete(prefs);
	}

	/// <summary>
	/// Types the commands into host/, as a player would.
	/// </summary>
	protected static void Do(params string[] commands)
	{
		foreach (string command in commands)
		{
			Assert.Null(Host.Do(command));
		}
	}

	/// <summary>
	/// Loads a level scene as the loading scene does, and runs its first frame.
	/// </summary>
	protected static void Play(int scene, int levelNo = 0)
	{
		Levels_Script.levelNo = levelNo;
		Engine.Load(scene);
		Engine.Step();
		Engine.printed.Clear();
	}

	protected static bool Shown(string name)
	{
		return GameObject.Find(name) != null;
	}

	protected static string Text(string name)
	{
		return GameObject.Find(name).GetComponent<Text>().text;
	}

	protected static float Value(string name)
	{
		return GameObject.Find(name).GetComponent<Slider>().value;
	}

	/// <summary>
	/// The ads printed since the last call.
	/// </summary>
	protected static string[] Ads()
	{
		string[] ads = Engine.printed.Where(line => line.StartsWith("ad: ") && !line.Contains("native banner")).ToArray();
		Engine.printed.Clear();
		return ads;
	}
}
