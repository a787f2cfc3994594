public static class gameEnum
{
	// PlayerPrefs key of the no-ads purchase.
	public const string NoAds = "NoAdsBuy";
}
