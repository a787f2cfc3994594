// Stand-in for the CrossPlatformInput helper of Unity's sample assets: it hands on to the engine's axes.
public static class CrossPlatformInput
{
	public static float GetAxis(string name)
	{
		return UnityEngine.Input.GetAxis(name);
	}
}
