using UnityEngine;

/// <summary>
/// Base of every screen. Init (called from each screen's Start) binds the GUIItems below it and runs
/// the entry animations; when they are done the screen is Settled. ScreenManager runs the exit
/// animations the same way before it destroys the screen. Each frame checkUserButtonInput reports a
/// tapped item to OnSelectedEvent; a screen with an Update of its own calls it from there.
/// </summary>
public class GUIItemsManager : MonoBehaviour
{
	[HideInInspector]
	public eGUI_ITEMS_MANAGER_STATE meState = eGUI_ITEMS_MANAGER_STATE.Created;
	[HideInInspector]
	public ScreenManager _screenManager;

	private int miRunningAnims;
	private GUIItem[] mItems = new GUIItem[0];
	private GUIItem mPressedItem;

	public void Init()
	{
		// A screen asked to leave before its first frame skips its entry.
		if (meState == eGUI_ITEMS_MANAGER_STATE.ExitAnimation) { return; }

		mItems = GetComponentsInChildren<GUIItem>(true);
		meState = eGUI_ITEMS_MANAGER_STATE.EntryAnimation;
		RunAnims(GetComponentsInChildren<MenuItemEntryAnim>());
	}

	void Update()
	{
		checkUserButtonInput();
	}

	/// <summary>A press and a release on the same item, enabled and not disabled, tap it.</summary>
	protected void checkUserButtonInput()
	{
		if (Input.GetMouseButtonDown(0))
		{
			mPressedItem = ItemAt(Input.mousePosition);
			if (mPressedItem != null) { mPressedItem.mbPressed = true; }
		}
		else if (Input.GetMouseButtonUp(0) && mPressedItem != null)
		{
			GUIItem lItem = mPressedItem;
			lItem.mbPressed = false;
			mPressedItem = null;
			if (lItem == ItemAt(Input.mousePosition))
			{
				lItem.OnTapped();
				OnSelectedEvent(lItem);
			}
		}
	}

	GUIItem ItemAt(Vector3 pvScreenPos)
	{
		foreach (GUIItem item in mItems)
		{
			if (item != null && item.enabled && !item.IsDisabled && item.guiTexture != null && item.guiTexture.HitTest(pvScreenPos))
			{
				return item;
			}
		}
		return null;
	}

	public void RunExitAnimation()
	{
		meState = eGUI_ITEMS_MANAGER_STATE.ExitAnimation;
		RunAnims(GetComponentsInChildren<MenuItemExitAnim>());
	}

	void RunAnims(MenuItemAnim[] pAnims)
	{
		miRunningAnims = 0;
		foreach (MenuItemAnim anim in pAnims)
		{
			if (anim.enabled)
			{
				miRunningAnims++;
				anim.Play(this);
			}
		}
		if (miRunningAnims == 0)
		{
			OnAnimsCompleted();
		}
	}

	public void OnItemAnimCompleted(MenuItemAnim pAnim)
	{
		// An entry animation that ends after the exit began is not counted.
		if ((pAnim is MenuItemExitAnim) != (meState == eGUI_ITEMS_MANAGER_STATE.ExitAnimation)) { return; }

		miRunningAnims--;
		if (miRunningAnims == 0)
		{
			OnAnimsCompleted();
		}
	}

	void OnAnimsCompleted()
	{
		if (meState == eGUI_ITEMS_MANAGER_STATE.EntryAnimation)
		{
			meState = eGUI_ITEMS_MANAGER_STATE.Settled;
			OnEntryAnimationCompleted();
		}
		else if (meState == eGUI_ITEMS_MANAGER_STATE.ExitAnimation && _screenManager != null)
		{
			_screenManager.OnScreenExited(this);
		}
	}

	public virtual void OnEntryAnimationCompleted()
	{
	}

	public virtual void OnExitAnimationCompleted()
	{
	}

	public virtual void OnSelectedEvent(GUIItem item)
	{
	}

	public virtual void OnBackButton(string pString)
	{
	}
}
