// Stand-in for the AdStore tracking plug-in, an ad service: prints what it is asked.
using UnityEngine;

public static class AdStorePlugin
{
	public static void setConfig(string key, bool value)
	{
		Engine.Log("AdStore: config " + key + "=" + value);
	}

	public static void track(string campaign, string appKey, string urlScheme)
	{
		Engine.Log("AdStore: tracking " + urlScheme);
	}

	public static void doEvent(string campaign, string appKey, string eventName)
	{
		Engine.Log("AdStore: event " + eventName);
	}
}
