// Stand-in for the third-party Sprite script: it keeps the colour that it is given.
using UnityEngine;

public class Sprite : MonoBehaviour
{
	public Color color = Color.white;

	public void SetColor(Color pColor)
	{
		color = pColor;
	}
}
