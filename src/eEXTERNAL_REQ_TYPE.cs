/// <summary>
/// Requests the game sends to the phone's native side through ExternalInterfaceHandler.
/// </summary>
public enum eEXTERNAL_REQ_TYPE
{
	InAppConsumable,
	InAppNonConsumable,
	RateApplication,
	Show_Banner_Top_Ads,
	Show_FullScreen_Ads,
	Hide_Banner_Ads,
	Show_Score,
	Send_Score,
	ApplicationQuit
}
