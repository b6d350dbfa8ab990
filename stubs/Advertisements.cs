// Stand-in for Unity Ads: no ad network is reachable here, so no placement is ever ready.
namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public System.Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static string gameId { get; private set; }
		public static void Initialize(string gameId) => Advertisement.gameId = gameId;
		public static bool IsReady(string placementId) => false;
		public static void Show(string placementId, ShowOptions options) => options.resultCallback?.Invoke(ShowResult.Failed);
	}
}
