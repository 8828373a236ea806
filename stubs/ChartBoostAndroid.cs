// Stand-in for Chartboost's Android plugin, an ad service: it shows no ad, it prints each call
// with its arguments and keeps it, in order, in calls.
using System;
using System.Collections.Generic;

public class ChartBoostAndroid {
	public static List<string> calls = new List<string>();

	private static void Record(string call) {
		Console.WriteLine("ChartBoostAndroid." + call);
		calls.Add(call);
	}

	public static void init(string appId, string appSignature) {
		Record("init(" + appId + ", " + appSignature + ")");
	}

	public static void cacheInterstitial(string location) {
		Record("cacheInterstitial(" + location + ")");
	}

	public static void showInterstitial(string location) {
		Record("showInterstitial(" + location + ")");
	}

	public static void cacheMoreApps() {
		Record("cacheMoreApps()");
	}

	public static void showMoreApps() {
		Record("showMoreApps()");
	}
}
