using UnityEngine;

/// <summary>
/// The game's bridge to the phone's native side: each request goes to the native plug-in, and the
/// plug-in's answer goes to the callback given with that request.
/// </summary>
public class ExternalInterfaceHandler : MonoBehaviour
{
	public delegate void ReceivedCallBack(eEXTERNAL_REQ_TYPE requestType, string requestedID, string result);

	public static ExternalInterfaceHandler Instance = null;

	void Awake()
	{
		Instance = this;
	}

	public void SendRequest(eEXTERNAL_REQ_TYPE peRequestType, string psRequestedID, ReceivedCallBack pCallBack)
	{
		string lsResult = NativePlugin.Request(peRequestType.ToString(), psRequestedID);
		if (lsResult != null && pCallBack != null)
		{
			pCallBack(peRequestType, psRequestedID, lsResult);
		}
	}
}
