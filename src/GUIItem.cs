using UnityEngine;

/// <summary>
/// A tappable item of a screen. Its screen finds the item under a tap (a press and a release on its
/// GUITexture) and reports it to OnSelectedEvent, where the item's name tells which one it was.
/// </summary>
public class GUIItem : MonoBehaviour
{
	internal bool mbPressed;
	protected bool mbDisabled;

	public bool IsDisabled
	{
		get { return mbDisabled; }
	}

	/// <summary>Runs just before the screen hears of the tap.</summary>
	public virtual void OnTapped()
	{
	}
}
