/*
 * On Start, caches this object's GUIText, sets its z position to 0 and records a base font size
 * and a target font size; Update does nothing.
 */
using UnityEngine;

public class PopupScaleHandler : MonoBehaviour 
{
	GUIText _CurrentObjectText;
	float mfdefaultfontsize;
	float mftargetfontsize;
	public bool check;
	void Start () 
	{
		_CurrentObjectText = GetComponent<GUIText> ();
		_CurrentObjectText.transform.position = new Vector3(_CurrentObjectText.transform.position.x, _CurrentObjectText.transform.position.y, 0);
		// Twenty below the current size; for example, 50 becomes 30.
		mfdefaultfontsize = _CurrentObjectText.fontSize - 20;
		mftargetfontsize = 60f;
	}
	
	void Update () 
	{
	}
}
