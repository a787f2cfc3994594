// Stand-in for the Unity Ads plug-in: it prints what it is asked to do.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool isSupported { get { return true; } }
		public static bool isInitialized { get; private set; }

		public static void Initialize(string appId, bool testMode)
		{
			Debug.Log("Unity Ads initialised with " + appId);
			isInitialized = true;
		}

		public static void Show(string zoneId, object options)
		{
			Debug.Log("Unity Ads shown");
		}
	}
}
