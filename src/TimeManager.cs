using UnityEngine;

public class TimeManager : MonoBehaviour
{
	// Set by Controller on death; GameManager completes no level while it is set.
	public static bool LevelFailed;
}
