// Stand-in for Unity Ads: no ad network is reached.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions { public Action<ShowResult> resultCallback; }

	public static class Advertisement
	{
		public static bool ready = true;
		public static ShowResult result = ShowResult.Finished;

		/// <summary>
		/// Zone ignored, unlike Unity Ads' per-placement check.
		/// </summary>
		public static bool IsReady(string zone) => ready;

		static Action<ShowResult> playing;

		// An ad plays until Close, which runs its callback.
		public static void Show(string zone, ShowOptions options = null) { Debug.Log("Advertisement.Show: " + zone); playing = options?.resultCallback; }
		public static void Close() { playing?.Invoke(result); playing = null; }
	}
}
