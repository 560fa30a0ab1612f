/*
 * Drives the game from text commands and reports its state. Run splits a line and calls Tap, Back,
 * Drag or the engine's timed run. Each input is set on the engine and then advanced with
 * Engine.Step, so a press and its release land on separate frames. FindItem and Describe both walk
 * Engine.AllObjects and skip inactive objects.
 */
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// The host's commands (tap, back, drag, wait, show, quit) and the state printed after each: the
/// showing screens, the visible texts by object name, the buttons with their state and each ball's
/// screen position.
/// </summary>
public static class Host
{
	public const string Usage = "commands: tap NAME | back | drag X1 Y1 X2 Y2 [FRAMES] | wait SECONDS | show | quit";

	/// <summary>Runs one command line; false when the run should end.</summary>
	public static bool Run(string line)
	{
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		// Blank or all-space lines do nothing and print no usage.
		if (words.Length == 0) return true;
		try
		{
			switch (words[0])
			{
			case "tap":
				// The name is the rest of the line after tap, trimmed, so it may contain spaces.
				if (!Tap(line.Substring(4).Trim())) Console.WriteLine("no item named " + line.Substring(4).Trim() + " is showing");
				return true;
			case "back":
				Back();
				return true;
			case "drag":
				// Missing numbers raise IndexOutOfRangeException and malformed ones
				// FormatException; both are caught below, and usage is printed. FRAMES defaults to
				// 10.
				Drag(F(words[1]), F(words[2]), F(words[3]), F(words[4]), words.Length > 5 ? int.Parse(words[5]) : 10);
				return true;
			case "wait":
				Engine.Run(F(words[1]));
				return true;
			case "show":
				// show does nothing itself; the caller prints the state after every command.
				return true;
			case "quit":
				Application.Quit();
				return false;
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
		{
		}
		// Reached by unknown commands and by caught parse errors.
		Console.WriteLine(Usage);
		return true;
	}

	/// <summary>
	/// The invariant culture makes "0.5" parse the same under any locale.
	/// </summary>
	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>The showing item of that name, or null.</summary>
	public static GUIItem FindItem(string name)
	{
		foreach (GameObject go in Engine.AllObjects)
		{
			GUIItem item = go.GetComponent<GUIItem>();
			// The first match in AllObjects order wins, and of objects sharing a name only active
			// ones count.
			if (item != null && go.name == name && go.activeInHierarchy) return item;
		}
		return null;
	}

	/// <summary>Press and release on the item's texture, one frame each.</summary>
	public static bool Tap(string name)
	{
		GUIItem item = FindItem(name);
		if (item == null) return false;
		GUITexture t = item.guiTexture;
		Vector3 p = t.transform.position;
		// Converts the viewport position to pixels, then adds the inset's centre. For x 0.5 on a
		// 960-wide screen with inset x -60 and width 120, that gives 480 - 60 + 60 = 480.
		float x = p.x * Screen.width + t.pixelInset.x + t.pixelInset.width / 2;
		float y = p.y * Screen.height + t.pixelInset.y + t.pixelInset.height / 2;
		Engine.SetMouse(x, y, true);
		Engine.Step();
		Engine.SetMouse(x, y, false);
		Engine.Step();
		return true;
	}

	public static void Back()
	{
		Engine.PressKey(KeyCode.Escape);
		Engine.Step();
	}

	/// <summary>Press at the first point and hold a frame, move to the second over the frames, release.</summary>
	public static void Drag(float x1, float y1, float x2, float y2, int frames = 10)
	{
		Engine.SetMouse(x1, y1, true);
		Engine.Step();
		// Two steps while pressed, so the press is held a frame before any movement.
		Engine.Step();
		for (int i = 1; i <= frames; i++)
		{
			// Moves in linear steps, and the last step, at i equal to frames, lands exactly on
			// (x2, y2). When frames is 0, there is no movement before the release.
			Engine.SetMouse(x1 + (x2 - x1) * i / frames, y1 + (y2 - y1) * i / frames, true);
			Engine.Step();
		}
		Engine.SetMouse(x2, y2, false);
		Engine.Step();
	}

	/// <summary>
	/// Instantiated objects carry the (Clone) suffix, which is removed for display.
	/// </summary>
	static string Bare(string name) { return name.Replace("(Clone)", string.Empty); }

	public static string Describe()
	{
		StringBuilder screens = new StringBuilder(), texts = new StringBuilder(), buttons = new StringBuilder(), images = new StringBuilder(), balls = new StringBuilder();
		foreach (GameObject go in Engine.AllObjects)
		{
			if (!go.activeInHierarchy) continue;
			ScreenManager manager = go.GetComponent<ScreenManager>();
			if (manager != null && manager.mcurGUIItemsManager != null)
			{
				GUIItemsManager s = manager.mcurGUIItemsManager;
				// The state is shown only when it is not Settled.
				screens.Append(" " + Bare(s.name) + (s.meState == eGUI_ITEMS_MANAGER_STATE.Settled ? string.Empty : " (" + s.meState + ")"));
			}
			GUIText text = go.GetComponent<GUIText>();
			if (text != null && text.enabled && text.text.Length > 0) texts.Append("\n  " + go.name + ": " + text.text);
			TextMesh mesh = go.GetComponent<TextMesh>();
			if (mesh != null && mesh.text.Length > 0) texts.Append("\n  " + Bare(go.name) + ": " + mesh.text);
			GUIItem item = go.GetComponent<GUIItem>();
			GUITexture image = go.GetComponent<GUITexture>();
			if (item != null)
			{
				// A texture named after its object prints nothing; any other texture prints its
				// name in brackets, and a missing one prints [no image].
				string shown = image.texture == null ? " [no image]" : image.texture.name != go.name ? " [" + image.texture.name + "]" : string.Empty;
				buttons.Append(" " + go.name + (item.IsDisabled || !item.enabled ? " (disabled)" : string.Empty) + shown);
			}
			else if (image != null && image.enabled && image.texture != null && !go.name.EndsWith("Background"))
				images.Append(" " + go.name);
			if (go.tag == "Ball" && Camera.main != null)
			{
				Vector3 p = Camera.main.WorldToScreenPoint(go.transform.position);
				// Only points in front of the camera (z > 0) are listed.
				if (p.z > 0) balls.Append("\n  " + go.name + " at " + p.x.ToString("F0") + " " + p.y.ToString("F0"));
			}
		}
		StringBuilder sb = new StringBuilder();
		sb.Append("[" + Time.time.ToString("F2", CultureInfo.InvariantCulture) + " s] screens:" + screens);
		if (texts.Length > 0) sb.Append("\ntexts:" + texts);
		if (buttons.Length > 0) sb.Append("\nbuttons:" + buttons);
		if (images.Length > 0) sb.Append("\nimages:" + images);
		if (FlickHandler.instance != null && FlickHandler.instance._PowerBarCamera.enabled)
			sb.Append("\npower bar cutoff: " + FlickHandler.instance._Powerbar.renderer.material.GetFloat("_Cutoff").ToString("F2", CultureInfo.InvariantCulture));
		if (balls.Length > 0) sb.Append("\nballs:" + balls);
		return sb.ToString();
	}
}
