// Stand-in for Unity Ads: a video is always ready (unless a test says otherwise), prints when
// shown and reports that it was watched to the end.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		/// <summary>A test may set this to false to have no video ready.</summary>
		public static bool ready = true;
		public static bool IsReady() => ready;
		public static void Show(string placementId, ShowOptions options)
		{
			Console.WriteLine("ad: video shown");
			options?.resultCallback?.Invoke(ShowResult.Finished);
		}
	}
}
