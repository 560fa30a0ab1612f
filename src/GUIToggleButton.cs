using UnityEngine;

/// <summary>
/// Flips between _OnName and _OffName ("MusicOn"/"MusicOff") on each tap, renames itself and so
/// reports the new name, and shows _OnTexture or _OffTexture. With a preference key its state is
/// that int, 0 on and 1 off, saved before the report.
/// </summary>
public class GUIToggleButton : GUIItem
{
	public string _OnName;
	public string _OffName;
	public string _PrefKey;
	public Texture _OnTexture;
	public Texture _OffTexture;

	void Awake()
	{
		if (!string.IsNullOrEmpty(_PrefKey))
		{
			name = PlayerPrefs.GetInt(_PrefKey) == 0 ? _OnName : _OffName;
		}
		ShowState();
	}

	void ShowState()
	{
		if (guiTexture != null)
			guiTexture.texture = name == _OnName ? _OnTexture : _OffTexture;
	}

	public void SetDisabled(bool pbDisabled)
	{
		mbDisabled = pbDisabled;
	}

	public override void OnTapped()
	{
		bool lbOn = name == _OffName;
		name = lbOn ? _OnName : _OffName;
		if (!string.IsNullOrEmpty(_PrefKey))
		{
			PlayerPrefs.SetInt(_PrefKey, lbOn ? 0 : 1);
		}
		ShowState();
	}
}
