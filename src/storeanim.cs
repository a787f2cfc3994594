/*
 * When the scene starts, the title drops in from y 1500, and six buttons spring up from y -500
 * with delays set per button.
 */
using UnityEngine;

public class storeanim : MonoBehaviour {

	public GameObject title;
	public GameObject home;

	public GameObject noads;
	public GameObject restore;
	public GameObject levels;
	public GameObject sharks;
	public GameObject all;

	// Use this for initialization
	void Start () {
		iTween.MoveFrom(title.gameObject, iTween.Hash("y", 1500, "delay", .1, "easetype", "spring"));
		// home has the longest delay, 3 seconds, so the arrival order is title, levels, sharks,
		// all, restore, noads and last home, rather than the order these lines appear in.
		iTween.MoveFrom(home.gameObject, iTween.Hash("y", -500, "delay", 3, "easetype", "spring"));
		iTween.MoveFrom(noads.gameObject, iTween.Hash("y", -500, "delay", 2.5, "easetype", "spring"));
		iTween.MoveFrom(restore.gameObject, iTween.Hash("y", -500, "delay", 2, "easetype", "spring"));

		iTween.MoveFrom(levels.gameObject, iTween.Hash("y", -500, "delay", .5, "easetype", "spring"));
		iTween.MoveFrom(sharks.gameObject, iTween.Hash("y", -500, "delay", .9, "easetype", "spring"));
		iTween.MoveFrom(all.gameObject, iTween.Hash("y", -500, "delay", 1.5, "easetype", "spring"));
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
