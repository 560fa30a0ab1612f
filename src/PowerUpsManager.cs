/*
 * Holds the power-up catalogue set in the inspector and the player's current selection. AddPowerUp
 * adds or removes catalogue entries in the selection, capped at _Carrycount. ShopItemPurchase
 * writes counts onto catalogue entries, and GetPowerupCount and GeneratePowerUp read the
 * selection. The selection holds the same object references as the catalogue, so a purchased count
 * shows up there.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One catalogue entry; marked Serializable so Unity shows and saves it inside the _TotalPowerups
/// array.
/// </summary>
[System.Serializable]
public class gcPowerUpManager
{
	public string _PowerupName;
	public bool _isAvailable;

	public gePowerUpType _Poweruptype;
	public int _Count;
	public Texture2D _PowerupNormalTexture;
	public Texture2D _PowerUpDisabledTexture;
	public GameObject _Powerupreference;
}

public class PowerUpsManager : MonoBehaviour {

	public static PowerUpsManager instance = null;
	public gcPowerUpManager[] _TotalPowerups;
	public List<gcPowerUpManager> _SelectedPowerups = new List<gcPowerUpManager>();
	public int _Carrycount;

	void Awake()
	{
		instance = this;
	}

	void Start () 
	{

	}
	//---------for adding the powerups when tapped in level selector------
	public void AddPowerUp(gePowerUpType peType)
	{
		foreach(gcPowerUpManager manager in _TotalPowerups)
		{
			if(manager._Poweruptype == peType && manager._isAvailable)
			{

				// When the selection is full, the entry is removed instead, so tapping a selected
				// power-up still deselects it and tapping a new one does nothing.
				if(_SelectedPowerups.Count < _Carrycount)
				{
					bool hasPowerup = false;
					foreach(gcPowerUpManager powerup in _SelectedPowerups)
					{
						if(manager == powerup)
						{
							hasPowerup = true;
							break;
						}
					}
					if(!hasPowerup)
					{
						_SelectedPowerups.Add(manager);
					}
					else
					{
						_SelectedPowerups.Remove(manager);
					}
				}
				else
				{
					_SelectedPowerups.Remove(manager);
				}
				// Only the first available entry of the requested type is handled.
				break;
			}
		}
	}

	//------for how many powerups are purchased-----
	public void ShopItemPurchase(gePowerUpType pePowertype,int piCount)
	{
		foreach(gcPowerUpManager manager in _TotalPowerups)
		{
			if(manager._Poweruptype == pePowertype)
			{
				manager._Count = piCount;
			}
		}
	}

	//-------get how many powerups are purchased-------
	public int GetPowerupCount(gePowerUpType pePowerstype,int piCount)
	{
		foreach(gcPowerUpManager powerUp in _SelectedPowerups)
		{
			if(powerUp._Poweruptype == pePowerstype)
			{
				// piCount is returned unchanged when nothing matches; if several entries match,
				// the last one wins.
				piCount = powerUp._Count;
			}
		}

		return piCount;
	}

	//----generating the power ups-----
	public void GeneratePowerUp(gePowerUpType pePowertype)
	{
		foreach(gcPowerUpManager powerUp in _SelectedPowerups)
		{
			if(powerUp._Poweruptype == pePowertype)
			{
				// One copy is spawned for each selected entry of that type.
				Instantiate(powerUp._Powerupreference);
			}
		}
	}
}
