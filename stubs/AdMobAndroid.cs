// Stand-in for the AdMob Android plug-in: a request makes one interstitial ready, and showing it prints and uses it up.
public static class AdMobAndroid
{
	static bool ready;

	public static void requestInterstital(string adUnitId)
	{
		ready = true;
	}

	public static bool isInterstitalReady()
	{
		return ready;
	}

	public static void displayInterstital()
	{
		UnityEngine.Debug.Log("AdMob interstitial shown");
		ready = false;
	}
}
