using System;
using System.Collections;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of the scene tests: each test gets its own PlayerPrefs file and a fresh scene built by the
/// example's GameScene, with what the scripts print kept in Output.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly string PrefsFile = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");
	protected readonly StringWriter Output = new StringWriter();
	readonly TextWriter mOriginalOut = Console.Out;

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", PrefsFile);
		Console.SetOut(Output);
	}

	public void Dispose()
	{
		Console.SetOut(mOriginalOut);
		File.Delete(PrefsFile);
	}

	/// <summary>
	/// A new process would start with the game's static state empty; the tests share one process,
	/// so the static events, singletons and lists are emptied before each scene.
	/// </summary>
	protected void Start()
	{
		foreach (Type t in typeof(MainGameManager).Assembly.GetTypes())
		{
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (f.IsLiteral || f.IsInitOnly || t.IsGenericTypeDefinition) continue;
				IList list = f.GetValue(null) as IList;
				if (list != null) list.Clear();
				else f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			}
		}
		GameScene.Build();
		Engine.Step();
	}

	/// <summary>Boots to the main menu.</summary>
	protected void StartAtMenu()
	{
		Start();
		Engine.Run(6);
	}

	/// <summary>From the menu through the ball shop into play, past the countdown.</summary>
	protected void StartPlay()
	{
		StartAtMenu();
		Tap("3_ArcadePlay");
		Engine.Run(1);
		Tap("6_Play");
		Engine.Run(5.5f);
	}

	/// <summary>The ball in play: the newest one not yet landed.</summary>
	protected static GameObject Ball()
	{
		var balls = MainGameManager.instance._GeneratedBalls;
		return balls.Count == 0 ? null : balls[balls.Count - 1];
	}

	/// <summary>Waits for a new ball at rest, then drags up from it by the given pixels.</summary>
	protected static void Flick(float up, float sideways = 0)
	{
		for (int i = 0; i < 600 && (Ball() == null || Ball().GetComponent<FlickItemHandler>()._States != geStates.Ready || !Ball().rigidbody.isKinematic); i++)
			Engine.Step();
		Vector3 p = Camera.main.WorldToScreenPoint(Ball().transform.position);
		Host.Drag(p.x, p.y, p.x + sideways, p.y + up);
	}

	protected static void Tap(string name)
	{
		Assert.True(Host.Tap(name), name + " is not showing");
	}

	protected static GUIText Text(string name)
	{
		return GameObject.Find(name).GetComponent<GUIText>();
	}

	protected static string Showing(ScreenManager manager)
	{
		return manager.mcurGUIItemsManager == null ? null : manager.mcurGUIItemsManager.name.Replace("(Clone)", string.Empty);
	}

	protected static string MainScreen { get { return Showing(MainGameManager.instance._ScreenManager); } }
}
