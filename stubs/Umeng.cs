// Stand-in for the Umeng analytics service (not rebuilt): starting it only writes to the log.
// UMGA and UMGameAnalyticsLibForAndroid exist for the scripts' using lines; nothing in them is called.
using UnityEngine;

namespace Umeng
{
	public class Analytics
	{
		public static void StartWithAppKeyAndChannelId(string appKey, string channelId)
		{
			Debug.Log("Analytics started: " + appKey + " on channel " + channelId);
		}
	}
}

namespace UMGA
{
	class Namespace { }
}

namespace UMGameAnalyticsLibForAndroid
{
	class Namespace { }
}
