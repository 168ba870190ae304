// Stand-in for Unity Ads (UnityEngine.Advertisements): a video "finishes" at once when initialized, else fails.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions { public Action<ShowResult> resultCallback; }

	public static class Advertisement
	{
		static Advertisement() { EngineHost.resetting += () => isInitialized = false; }
		public static bool isSupported { get { return true; } }
		public static bool isInitialized { get; private set; }
		/// <summary>
		/// Initialization completes at once in this stub; in Unity Ads it finishes asynchronously.
		/// </summary>
		public static void Initialize(string gameId, bool testMode) { isInitialized = true; }
		public static bool IsReady() { return isInitialized; }
		public static void Show(string placementId, ShowOptions options)
		{
			Debug.Log("Ad shown: " + placementId);
			// The result arrives at once with no video, Finished whenever Initialize was called;
			// in Unity Ads the callback comes after the ad closes.
			options?.resultCallback?.Invoke(isInitialized ? ShowResult.Finished : ShowResult.Failed);
		}
	}
}
