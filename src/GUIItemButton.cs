using UnityEngine;

/// <summary>
/// A button that shows the texture of its state: normal, hover, selected while pressed, or disabled.
/// A disabled button ignores taps; a null texture shows nothing.
/// </summary>
public class GUIItemButton : GUIItem
{
	public Texture _texNormalState;
	public Texture _texHoverState;
	public Texture _texSelectedState;
	public Texture _texDisabledState;

	public void setDisabled(bool pbDisabled)
	{
		mbDisabled = pbDisabled;
		mbPressed = false;
		ShowState();
	}

	void Update()
	{
		ShowState();
	}

	void ShowState()
	{
		if (guiTexture == null) { return; }

		if (mbDisabled)
			guiTexture.texture = _texDisabledState;
		else if (mbPressed)
			guiTexture.texture = _texSelectedState;
		else if (guiTexture.HitTest(Input.mousePosition))
			guiTexture.texture = _texHoverState;
		else
			guiTexture.texture = _texNormalState;
	}
}
