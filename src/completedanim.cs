/*
 * When the scene starts, four UI objects spring into place one after another, and GameConfigs.mee
 * is asked to show an ad.
 */
using UnityEngine;
using Prime31;

public class completedanim : MonoBehaviour {

	public GameObject title;
	public GameObject home;
	public GameObject next;
	public GameObject more;

	// Use this for initialization
	void Start () {
		// MoveFrom starts each object at this y and springs it back to where it sits in the scene.
		iTween.MoveFrom(title.gameObject, iTween.Hash("y", 1500, "delay", .1, "easetype", "spring"));
		iTween.MoveFrom(home.gameObject, iTween.Hash("y", -500, "delay", .5, "easetype", "spring"));
		iTween.MoveFrom(next.gameObject, iTween.Hash("y", -500, "delay", .9, "easetype", "spring"));
		iTween.MoveFrom(more.gameObject, iTween.Hash("y", -500, "delay", 1.5, "easetype", "spring"));
		// The 1.5-second wait matches the last tween's delay.
		Invoke("DisplayAd", 1.5f);
	}

	void DisplayAd(){
		GameConfigs.mee.ShowAd();
	}
}
