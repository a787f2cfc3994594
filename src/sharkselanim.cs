/*
 * When the scene starts, the title drops from y 1500 and home, next and prev rise from y -500,
 * each with spring easing.
 */
using UnityEngine;

public class sharkselanim : MonoBehaviour {

	public GameObject title;
	public GameObject home;
	public GameObject next;
	public GameObject prev;

	// Use this for initialization
	void Start () {
		// Delays of 0.1, 0.5, 0.9 and 1.5 seconds set the order in which they arrive.
		iTween.MoveFrom(title.gameObject, iTween.Hash("y", 1500, "delay", .1, "easetype", "spring"));
		iTween.MoveFrom(home.gameObject, iTween.Hash("y", -500, "delay", .5, "easetype", "spring"));
		iTween.MoveFrom(next.gameObject, iTween.Hash("y", -500, "delay", .9, "easetype", "spring"));
		iTween.MoveFrom(prev.gameObject, iTween.Hash("y", -500, "delay", 1.5, "easetype", "spring"));
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
