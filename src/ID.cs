/*
 * Attaches a string identifier to a GameObject, read back through GetID.
 */
using UnityEngine;

// ** -------------------------- Class Methods -------------------------- **
public class ID : MonoBehaviour
{
	public	string	_ID;
	public	string	GetID()
	{
		return _ID;
	}

}
