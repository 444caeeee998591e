// Stand-in for the Unity ad service (UnityEngine.Advertisements): there is no ad network here. An ad
// is ready only when the environment variable ADS_RESULT names a result (Finished, Skipped or
// Failed); showing it prints "ad PLACEMENT RESULT" and hands that result to the callback.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		public static bool IsReady(string placementId)
		{
			return Array.IndexOf(Enum.GetNames(typeof(ShowResult)), Environment.GetEnvironmentVariable("ADS_RESULT")) >= 0;
		}
		public static void Show(string placementId, ShowOptions options = null)
		{
			ShowResult result = IsReady(placementId) ? Enum.Parse<ShowResult>(Environment.GetEnvironmentVariable("ADS_RESULT")) : ShowResult.Failed;
			Console.WriteLine("ad " + placementId + " " + result);
			if (options != null && options.resultCallback != null)
			{
				options.resultCallback(result);
			}
		}
	}
}
