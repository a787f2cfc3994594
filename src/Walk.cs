/*
 * Moves this object back and forth between Pos1 and Pos2 at one unit per second, always facing its
 * current target.
 */
using UnityEngine;

public class Walk : MonoBehaviour {
	public Vector3 Target;
	public Transform Pos1;
	public Transform Pos2;

	// Use this for initialization
	void Start () {
		Target = Pos2.transform.position;
	}

	void Update()
	{
		transform.position=Vector3.MoveTowards(transform.position, Target, Time.deltaTime);
		transform.LookAt(Target);

		// MoveTowards lands exactly on Target, so arrival at either end swaps the target.
		if (transform.position == Pos1.position) {
			Target = Pos2.position;
		}

		if (transform. position==Pos2.position){
			Target=Pos1.position;
		}
	}
}
