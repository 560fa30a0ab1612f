// Stand-in for the phone's native plug-in (store, ads, leaderboard, rating, quit). It prints each
// request. Purchases are answered "false" (unpaid): only a test's own call to AnswerNextPurchasePaid
// makes the next answer "true". The rating dialog answers "false". ApplicationQuit quits. As on the
// phone, an answer is not given during the request: the game takes it afterwards with TakeAnswer.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class NativePlugin
{
	static bool mbNextPurchasePaid;
	static int miRequests;
	static readonly Queue<KeyValuePair<int, string>> msAnswers = new Queue<KeyValuePair<int, string>>();

	/// <summary>For tests only: the next purchase is answered paid.</summary>
	public static void AnswerNextPurchasePaid()
	{
		mbNextPurchasePaid = true;
	}

	/// <summary>Takes one request and gives its number, which its answer, if it has one, carries.</summary>
	public static int Request(string requestType, string requestedID)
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
		miRequests++;
		if (answer != null)
			msAnswers.Enqueue(new KeyValuePair<int, string>(miRequests, answer));
		if (requestType == "ApplicationQuit")
			Application.Quit();
		return miRequests;
	}

	/// <summary>The oldest answer not yet taken, with the number of its request.</summary>
	public static bool TakeAnswer(out int requestNumber, out string answer)
	{
		requestNumber = 0;
		answer = null;
		if (msAnswers.Count == 0)
			return false;
		KeyValuePair<int, string> next = msAnswers.Dequeue();
		requestNumber = next.Key;
		answer = next.Value;
		return true;
	}
}
