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

		// Only the Android id is ever used here, so the iOS id has no effect on any platform.
		gameId = this.androidGameId;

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
