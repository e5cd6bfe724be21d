// Stand-in for UnityEngine.Advertisements (Unity Ads): no ads here; Initialize only records the id.
using System;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		internal static string gameId;
		public static void Initialize(string appId) { gameId = appId; }
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public enum ShowResult { Failed, Skipped, Finished }
}
