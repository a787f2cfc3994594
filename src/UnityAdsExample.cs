using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsExample : MonoBehaviour
{
	[SerializeField]
	private bool testMode = false;

	[SerializeField]
	private string androidGameId = "YOUR_ANDROID_GAME_ID";

	[SerializeField]
	private string iosGameId = "YOUR_IOS_GAME_ID";

	void Start () 
	{
		string gameId = null;

#if UNITY_IPHONE
		gameId = this.iosGameId;
#else
		gameId = this.androidGameId;
#endif

		if (Advertisement.isSupported) 
		{
			// Skipping initialization when already done keeps this safe across scene reloads.
			if (!Advertisement.isInitialized) 
			{
				Advertisement.Initialize (gameId, this.testMode);
			}
		}
	}
}
