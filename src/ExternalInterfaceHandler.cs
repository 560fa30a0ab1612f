using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The game's bridge to the phone's native side: each request goes to the native plug-in, and the
/// plug-in's answer, which comes on a later frame, goes to the callback given with that request.
/// </summary>
public class ExternalInterfaceHandler : MonoBehaviour
{
	public delegate void ReceivedCallBack(eEXTERNAL_REQ_TYPE requestType, string requestedID, string result);

	public static ExternalInterfaceHandler Instance = null;

	private Dictionary<int, System.Action<string>> mPendingCallBacks = new Dictionary<int, System.Action<string>>();

	void Awake()
	{
		Instance = this;
	}

	public void SendRequest(eEXTERNAL_REQ_TYPE peRequestType, string psRequestedID, ReceivedCallBack pCallBack)
	{
		int liRequest = NativePlugin.Request(peRequestType.ToString(), psRequestedID);
		if (pCallBack != null)
		{
			mPendingCallBacks[liRequest] = lsResult => pCallBack(peRequestType, psRequestedID, lsResult);
		}
	}

	void Update()
	{
		int liRequest;
		string lsResult;
		System.Action<string> lCallBack;
		while (NativePlugin.TakeAnswer(out liRequest, out lsResult))
		{
			if (mPendingCallBacks.TryGetValue(liRequest, out lCallBack))
			{
				mPendingCallBacks.Remove(liRequest);
				lCallBack(lsResult);
			}
		}
	}
}
