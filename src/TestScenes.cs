/*
 * Exposes four public bool flags to the inspector; both method bodies are empty.
 */
using UnityEngine;
using Prime31;

public class TestScenes : MonoBehaviour {
	public bool isMenu;
	public bool isLF;
	public bool isLC;
	public bool isIngame;

	// Use this for initialization
	void Start () {
	
		}

	 void OnGui(){
	}
}
