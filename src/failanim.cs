/*
 * When the scene starts, four UI objects spring into place, and after 1.5 seconds GameConfigs.mee
 * is asked to show an ad.
 */
using UnityEngine;
using Prime31;

public class failanim : MonoBehaviour {

	public GameObject title;
	public GameObject home;
	public GameObject retry;
	public GameObject more;

	// Use this for initialization
	void Start () {
		// With delays of 0.1, 0.5, 0.9 and 1.5 seconds, the title drops first from above, then
		// home, retry and more rise in turn.
		iTween.MoveFrom(title.gameObject, iTween.Hash("y", 1500, "delay", .1, "easetype", "spring"));
		iTween.MoveFrom(home.gameObject, iTween.Hash("y", -500, "delay", .5, "easetype", "spring"));
		iTween.MoveFrom(retry.gameObject, iTween.Hash("y", -500, "delay", .9, "easetype", "spring"));
		iTween.MoveFrom(more.gameObject, iTween.Hash("y", -500, "delay", 1.5, "easetype", "spring"));
		Invoke("DisplayAd", 1.5f);
	}

	void DisplayAd(){
		GameConfigs.mee.ShowAd();
	}
}
