public class AdsTest {
	/// <summary>
	/// A placeholder: the real id belongs to the publisher's ads account.
	/// </summary>
	public const string gameId = "0000000";
	public static string UnityAdsId;

	public static void InitializAds () {
		UnityAdsId = gameId;
	}
}
