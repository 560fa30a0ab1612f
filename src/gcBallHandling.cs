/*
 * Inspector-editable record for one ball choice: availability and selection flags, textures and
 * glow colour, friction and bounciness, value and rating.
 */
using UnityEngine;

[System.Serializable]
public class gcBallHandling
{
	public string 		_BallName;
	public bool			_isAvailable;
	public bool			_isSelected;
	public Texture	 	_BallTexture;
	public Texture 		_SelectedBallTexture;
	public Color 		_GlowColor;
	public float 		_Balldynamicfriction;
	public float 		_Ballstaticfriction;
	public float 		_Ballbouncines;
	public int 			_BallValue;
	public int 			_BallRating;
}
