// Stand-in for the phone's native plug-in (store, ads, leaderboard, rating, quit). It prints each
// request. Purchases are answered "false" (unpaid): only a test's own call to AnswerNextPurchasePaid
// makes the next answer "true". The rating dialog answers "false". ApplicationQuit quits.
using System;
using UnityEngine;

public static class NativePlugin
{
	static bool mbNextPurchasePaid;

	/// <summary>For tests only: the next purchase is answered paid.</summary>
	public static void AnswerNextPurchasePaid()
	{
		mbNextPurchasePaid = true;
	}

	/// <summary>Takes one request and gives its answer, or null for a request that has none.</summary>
	public static string Request(string requestType, string requestedID)
	{
		string answer = null;
		switch (requestType)
		{
		case "InAppConsumable":
		case "InAppNonConsumable":
			answer = mbNextPurchasePaid ? "true" : "false";
			mbNextPurchasePaid = false;
			break;
		case "RateApplication":
			answer = "false";
			break;
		}
		Console.WriteLine(("[native] " + requestType + " " + requestedID).TrimEnd() + (answer != null ? " -> " + answer : string.Empty));
		if (requestType == "ApplicationQuit")
			Application.Quit();
		return answer;
	}
}
