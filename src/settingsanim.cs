/*
 * When the scene starts, the title slides down from y 1500 and three buttons rise from y -500, all
 * with spring easing.
 */
using UnityEngine;

public class settingsanim : MonoBehaviour {

	public GameObject title;
	public GameObject home;
	public GameObject sound;
	public GameObject more;

	// Use this for initialization
	void Start () {
		// MoveFrom ends at each object's scene position, so the layout is set in the scene itself.
		iTween.MoveFrom(title.gameObject, iTween.Hash("y", 1500, "delay", .1, "easetype", "spring"));
		iTween.MoveFrom(home.gameObject, iTween.Hash("y", -500, "delay", .5, "easetype", "spring"));
		iTween.MoveFrom(sound.gameObject, iTween.Hash("y", -500, "delay", .9, "easetype", "spring"));
		iTween.MoveFrom(more.gameObject, iTween.Hash("y", -500, "delay", 1.5, "easetype", "spring"));

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
