/*
 * Persistent startup object that survives scene loads and is reachable through the static mee. It
 * requests an AdMob interstitial after 0.3 s and loads the Menu scene after 0.5 s. ShowAd shows
 * that interstitial when it is ready, otherwise a Unity Ads ad, and then re-requests after 120 s.
 */
using UnityEngine;
using Prime31;
using UICore;
using GreenerGames;
using VoxelBusters.NativePlugins;
using UnityEngine.Advertisements; // Add Unity Ad for ads support

public class GameConfigs : MonoBehaviour
{
	
	public static GameConfigs mee = null;
	
	public static bool LoadedNextScene;
	
	private bool needMenuAd = false;
	
	private string[] MenuAdValue;
	
	private int ourad;
	
	void Awake()
	{
		DontDestroyOnLoad(gameObject);
		mee = this;
	}
    
	// Use this for initialization
	void  Start ()
	{
		Invoke("RequestAdmob",0.3f);
		
		Invoke("LoadMenu",0.5f);
		
		if(!PlayerPrefs.HasKey("isFirstTimeLaunch")) { PlayerPrefs.SetInt("isFirstTimeLaunch",1); }
		
	}
	
	public void ShowMoreGames()
	{
		//It's opens in browser.
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Studio");
	}
	
	void LoadMenu() 
	{
		Application.LoadLevel("Menu");
	}
	
	void RequestAdmob()
	{
		if(PlayerPrefs.GetInt("NoAdsBuy") != 1)
		{
			AdMobAndroid.requestInterstital("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
		}
	}
	
	public void ShowAd()
	{
		// Ads are skipped when NoAdsBuy is 1 or isFirstTimeLaunch is still 1.
		if(PlayerPrefs.GetInt("NoAdsBuy") != 1 && PlayerPrefs.GetInt("isFirstTimeLaunch") != 1)
		{
			if (AdMobAndroid.isInterstitalReady()) 
			{
				AdMobAndroid.displayInterstital();				
				Invoke("RequestAdmob",120);
			}
			else 
			{
				Advertisement.Show (null, null);
			}
		}		
		// Because of this, only the first ShowAd call of the first launch stays ad-free.
		PlayerPrefs.SetInt("isFirstTimeLaunch",2);	
	}
	
}
