using UnityEngine;

/// <summary>
/// Holds screen prefabs, found by name, and shows one at a time. LoadScreen runs the showing screen's
/// exit, calls its OnExitAnimationCompleted, destroys it and only then instantiates the new screen, so
/// what the caller sets right after LoadScreen is seen by both. With nothing showing the new screen is
/// instantiated at once. The back key goes to the showing screen's OnBackButton.
/// </summary>
public class ScreenManager : MonoBehaviour
{
	public GameObject[] _Screens;
	public string _FirstScreen;

	[HideInInspector]
	public string userdata = string.Empty;
	[HideInInspector]
	public GUIItemsManager mcurGUIItemsManager;

	private string msNextScreen;

	void Start()
	{
		if (!string.IsNullOrEmpty(_FirstScreen))
		{
			LoadScreen(_FirstScreen);
		}
	}

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape) && mcurGUIItemsManager != null)
		{
			mcurGUIItemsManager.OnBackButton(mcurGUIItemsManager.name);
		}
		// A screen that removed itself while it was leaving still hands over to the next one.
		if (msNextScreen != null && mcurGUIItemsManager == null)
		{
			ShowNextScreen();
		}
	}

	public void LoadScreen(string psScreenName)
	{
		msNextScreen = psScreenName;
		if (mcurGUIItemsManager == null)
		{
			ShowNextScreen();
		}
		else if (mcurGUIItemsManager.meState != eGUI_ITEMS_MANAGER_STATE.ExitAnimation)
		{
			mcurGUIItemsManager.RunExitAnimation();
		}
	}

	public void OnScreenExited(GUIItemsManager pScreen)
	{
		pScreen.OnExitAnimationCompleted();
		Destroy(pScreen.gameObject);
		ShowNextScreen();
	}

	void ShowNextScreen()
	{
		string lsName = msNextScreen;
		msNextScreen = null;
		mcurGUIItemsManager = null;
		foreach (GameObject screen in _Screens)
		{
			if (screen.name == lsName)
			{
				GameObject lScreen = Instantiate(screen) as GameObject;
				mcurGUIItemsManager = lScreen.GetComponent<GUIItemsManager>();
				mcurGUIItemsManager._screenManager = this;
				return;
			}
		}
		Debug.Log("No screen named " + lsName);
	}
}
