// Stands in for the ads and analytics service: it reports each call and shows nothing.
using System.Collections.Generic;
using UnityEngine;

public static class internalAMW {
	public static List<string> calls = new List<string>();

	public static void ShowBannerAd (int position) {
		Report("ShowBannerAd(" + position + ")");
	}

	public static void sendFlurryLog (string eventName) {
		Report("sendFlurryLog(" + eventName + ")");
	}

	private static void Report (string call) {
		calls.Add(call);
		MonoBehaviour.print("internalAMW." + call);
	}
}
