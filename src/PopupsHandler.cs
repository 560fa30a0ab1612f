using UnityEngine;

public class PopupsHandler : MonoBehaviour {

    public TextMesh _PopupText;
    public TextMesh _PopupTextShadow;
    private int miDefaultFontSize;
    private int miTargetFontSize;

	// Use this for initialization
	void Start () 
    {
        // The starting size is captured before Update changes it.
        miDefaultFontSize = _PopupText.fontSize;
        miTargetFontSize = 40;
	}
	
	// Update is called once per frame
	void Update () {

        // Moves the size 2 points per frame toward 40, so from 30 it reaches 40 in five frames,
        // then back down to the starting size, where it stays.
        if (_PopupText.fontSize.Equals(miTargetFontSize))
        {
            miTargetFontSize = miDefaultFontSize;
            _PopupText.fontSize = (int)Mathf.MoveTowards(_PopupText.fontSize, miDefaultFontSize, 2.0f);
        }
        else
        {
            _PopupText.fontSize = (int)Mathf.MoveTowards(_PopupText.fontSize, miTargetFontSize, 2.0f);
        }
	}
}
