/*
 * When the scene starts, a title and three buttons spring into place in sequence, then an ad is
 * requested from GameConfigs.mee.
 */
using UnityEngine;
using Prime31;

public class menuanim : MonoBehaviour {

	public GameObject title;
	public GameObject play;
	public GameObject settings;
	public GameObject store;


	// Use this for initialization
	void Start () {
		iTween.MoveFrom(title.gameObject, iTween.Hash("y", 1500, "delay", .1, "easetype", "spring"));
		iTween.MoveFrom(play.gameObject, iTween.Hash("y", -500, "delay", .5, "easetype", "spring"));
		iTween.MoveFrom(settings.gameObject, iTween.Hash("y", -500, "delay", .9, "easetype", "spring"));
		iTween.MoveFrom(store.gameObject, iTween.Hash("y", -500, "delay", 1.5, "easetype", "spring"));
		// The 1.5-second Invoke matches the store button's delay, so the ad is requested as the
		// final tween starts.
		Invoke("DisplayAd", 1.5f);
	}

	void DisplayAd(){
	GameConfigs.mee.ShowAd();
 
	}
}
