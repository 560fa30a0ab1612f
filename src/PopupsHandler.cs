using UnityEngine;

public class PopupsHandler : MonoBehaviour {

    public TextMesh _PopupText;
    public TextMesh _PopupTextShadow;
    private int mfDefaultFontSize;
    private int mfTargetFontSize;

	// Use this for initialization
	void Start () 
    {
        // The starting size is captured before Update changes it.
        mfDefaultFontSize = _PopupText.fontSize;
        mfTargetFontSize = 40;
	}
	
	// Update is called once per frame
	void Update () {

        // Moves the size 2 points per frame toward 40, so from 30 it reaches 40 in five frames,
        // then back down to the starting size, where it stays.
        if (_PopupText.fontSize.Equals(mfTargetFontSize))
        {
            mfTargetFontSize = mfDefaultFontSize;
            _PopupText.fontSize = (int)Mathf.MoveTowards(_PopupText.fontSize, mfDefaultFontSize, 2.0f);
        }
        else
        {
            _PopupText.fontSize = (int)Mathf.MoveTowards(_PopupText.fontSize, mfTargetFontSize, 2.0f);
        }
	}
}
