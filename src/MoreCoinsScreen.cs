/*
 * Runs the coin store. Start fills the price and coin-count labels from InGameCoinManager's pack
 * table by matching index. The five pack items each send a consumable purchase request numbered 1
 * to 5, with InGameCoinManager.InAppCoinPurchases as the callback. Going back loads the screen
 * name stored in MainGameManager._ScreenBeforeMoreCoins.
 */
using UnityEngine;

public class MoreCoinsScreen : GUIItemsManager
{
	/// <summary>
	/// Set in Awake, so it holds the most recently awakened store screen.
	/// </summary>
	public static MoreCoinsScreen Instance=null;

	void Awake()
	{
		Instance = this;
	}

	public GUIText[] _FundValues;
	public GUIText[] _CoinCounts;
	public GUIText _RemoveAddsMessage;
	public GUIText _AvailableCoinsCountText;
	
	void Start ()
	{		
		Init ();

		// Label i reads pack i, so _Coinhandling needs at least as many entries as each label
		// array.
		for( int i = 0; i<_FundValues.Length;i++)
		{
			_FundValues[i].text = InGameCoinManager.Instance._Coinhandling[i]._CoinValue;
		}
		for( int i = 0; i<_CoinCounts.Length;i++)
		{
			// A pack of 500 coins shows as "500 Coins".
			_CoinCounts[i].text = InGameCoinManager.Instance._Coinhandling[i]._PurchasedCoinCount+" Coins";
		}
		_AvailableCoinsCountText.text = InGameCoinManager.Instance._AvailableCoinsCount.ToString();
		
		// When the stored value is 1, the remove-ads message is blanked. PlayerPrefs.GetInt
		// returns 0 for a missing key, so the message stays.
		if(PlayerPrefs.GetInt("BBRemoveAdds") == 1)
		{
			_RemoveAddsMessage.text = string.Empty;
		}
	}

	public void OnSubScreenSelectedEvent ( GUIItem item )
	{
		if ( meState != eGUI_ITEMS_MANAGER_STATE.Settled ) { return; }
	}
	
	public override void OnExitAnimationCompleted()
	{
		
	}

	public override void OnSelectedEvent ( GUIItem item )
	{ 
		if ( meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null )
		{			
			if(item.name == "5_GetCoinValue1")
			{	
				SoundManager.Instance.ButtonClickSoundEvent();
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable , "1" ,new ExternalInterfaceHandler.ReceivedCallBack(InGameCoinManager.Instance.InAppCoinPurchases));
			}
			else if(item.name == "6_GetCoinValue2")
			{
				SoundManager.Instance.ButtonClickSoundEvent();
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable , "2" ,new ExternalInterfaceHandler.ReceivedCallBack(InGameCoinManager.Instance.InAppCoinPurchases));
			}
			else if(item.name == "7_GetCoinValue3")
			{
				SoundManager.Instance.ButtonClickSoundEvent();
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable , "3" ,new ExternalInterfaceHandler.ReceivedCallBack(InGameCoinManager.Instance.InAppCoinPurchases));
			}
			else if(item.name == "8_GetCoinValue4")
			{
				SoundManager.Instance.ButtonClickSoundEvent();
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable , "4" ,new ExternalInterfaceHandler.ReceivedCallBack(InGameCoinManager.Instance.InAppCoinPurchases));
			}
			else if(item.name == "9_GetCoinValue5")
			{
				SoundManager.Instance.ButtonClickSoundEvent();
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable , "5" ,new ExternalInterfaceHandler.ReceivedCallBack(InGameCoinManager.Instance.InAppCoinPurchases));
			}
			else if(item.name == "11_GoBack")
			{	
				SoundManager.Instance.ButtonClickSoundEvent();
				// Returns to the screen that set _ScreenBeforeMoreCoins, for example
				// "MainMenuScreen".
				_screenManager.LoadScreen(MainGameManager.instance._ScreenBeforeMoreCoins);
			}
		}
	}
	public override void OnBackButton (string pString)
	{
		SoundManager.Instance.ButtonClickSoundEvent();
		_screenManager.LoadScreen(MainGameManager.instance._ScreenBeforeMoreCoins);
	}
}
