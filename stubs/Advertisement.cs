// Stand-in for Unity Ads: no network; a shown video ad is only logged.
namespace UnityEngine.Advertisements {
	public static class Advertisement {
		public static void Show() => Debug.Log("Unity Ads video shown");
	}
}
