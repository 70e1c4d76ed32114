// Stand-in for Unity Ads, an ad service that is not rebuilt: no ad network is reached.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions { public Action<ShowResult> resultCallback; }

	public static class Advertisement
	{
		public static bool ready = true;
		public static ShowResult result = ShowResult.Finished;

		public static bool IsReady(string zone) => ready;

		public static void Show(string zone, ShowOptions options = null) { Debug.Log("Advertisement.Show: " + zone); options?.resultCallback(result); }
	}
}
