// Stand-in for the app store's billing (not rebuilt): every purchase is written to Host.log and
// answered unpaid, unless a test's own call to AnswerPaid says otherwise.
using System;
using UnityEngine;

public static class AppStore
{
	static bool paid;

	public static void AnswerPaid(bool answer) { paid = answer; }

	public static void Purchase(string product, Action<bool> answer)
	{
		Host.Log("store request: " + product + (paid ? " (paid)" : " (unpaid)"));
		answer(paid);
	}
}
