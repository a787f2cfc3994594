/*
 * Shows a loading screen whose background alpha pulses, then after one second loads the scene
 * named in LevelToGo, which the level menu sets before it loads this scene.
 */
using UnityEngine;

public class Loading : MonoBehaviour {
	public GUITexture BG;
	private int LoaderIndex;
	private int TextIndex;
	public static string LevelToGo = string.Empty;
	public Color LoaderColor;
	public float alpha;
	public bool increment;

	public static bool intoGame;
	private string TaskRef;
	private string TypeText;
	private float TimeGap;

	float buildTexPageWidth = 1280f;
	float buildTexPageHeight = 800f;
	// Use this for initialization
	void Start () {
	
	
		alpha = 0.5f;
		
		LoaderIndex = 1;
		// The texture picks up the new color only every 0.4 seconds, so the pulse shows in steps.
		InvokeRepeating("UpdateLoader", 0 ,0.4f);
		GuiTextureSizer(BG, buildTexPageWidth, buildTexPageHeight);
		
		TimeGap = 0;
		TextIndex = 0;
		
		Invoke("GoToLevel", 1);
	}
	
	// Update is called once per frame
	void Update () {
		LoaderColor.a = alpha;
		
		if(!increment)
		{
		// Alpha moves 0.5 per second and bounces between about 0.2 and 1.0, so one sweep takes
		// around 1.6 seconds.
		alpha -= 0.5f * Time.deltaTime;
		}
		else
		{
			alpha += 0.5f * Time.deltaTime;
		}
		
		if(alpha > 1.0f)
		{
			increment = false;
		}
		
		if(alpha < 0.2)
		{
			increment = true;
		}
		
	}
	
	void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)
	{
		guitextureName.pixelInset = new Rect(0,0, Screen.width*(textureWidth/buildTexPageWidth), Screen.height*(textureHeight/buildTexPageHeight));
	}	
	
	void UpdateLoader()
	{
		BG.color = LoaderColor;
	}
	
	void GoToLevel()
	{
		// Clears the flag the menu set, just before switching scenes.
		intoGame = false;
		Application.LoadLevel(LevelToGo);
	}
}
