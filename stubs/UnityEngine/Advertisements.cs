// Stand-in for the Unity Ads service (not the real ad network): every placement is ready, and
// showing one prints it and answers Finished.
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
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool IsReady (string placementId) => true;

		public static void Show (string placementId, ShowOptions options)
		{
			Console.WriteLine ("[ad] " + placementId + " shown");
			options?.resultCallback?.Invoke (ShowResult.Finished);
		}
	}
}
