/*
 * Lets the player step through up to fifteen levels with next and previous buttons, slides this
 * object toward a transform for each level, and starts an unlocked level through the loading
 * scene. Each frame, Update reads clicks first. It then clamps the index to 1–15 and sets the
 * arrows, the lock icon and the Continue fade from the saved unlock count. A chosen level's name
 * is stored in Loading's static fields before that scene loads, so Loading can read it when it
 * starts.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour {
	public GUITexture NextButton;
	public GUITexture PrevButton;
	
	public GUITexture Continue;	
	public GUITexture HiddenSelector;
	public GUITexture Title;
	public GUITexture Back;
	
	private int CurrentIndex;

	public Transform[] L = new Transform[15];
	public Transform CamPos;
	private Color FadeColor;
	
	public GUITexture LevelLock;

	float buildTexPageWidth = 1280f;
	float buildTexPageHeight = 800f;

	// Use this for initialization
	void Start () {
		
		GuiTextureSizer(PrevButton, 92,92);
		GuiTextureSizer(NextButton,92,92);
		GuiTextureSizer(Continue, 381,82);
		GuiTextureSizer(LevelLock, 112,135.8f);
		GuiTextureSizer(HiddenSelector, 800, 512);
		GuiTextureSizer(Back, 190, 120);
		GuiTextureSizer(Title, 605, 105);
		// A missing key reads as 0, so a fresh save starts with level 1 unlocked.
		if(PlayerPrefs.GetInt("LevelsUnlocked") <= 0)
		{
			PlayerPrefs.SetInt("LevelsUnlocked", 1);
		}
		// Keeps the Continue tint so that Update changes only its alpha.
		FadeColor =	Continue.color;
		Invoke("LevelComAd", 0.45f);
		
	}
	
	void LevelComAd()
	{
		print (" add in Level complete");
	}
	
	// Update is called once per frame
	void Update () {
		InputActions();
		// Clamping runs after input, so a click past either end is undone in the same frame; index
		// 15 maps to L[14] below.
		if(CurrentIndex > 15)
		{
			CurrentIndex = 15;
		}
		if(CurrentIndex <= 0)
		{
			CurrentIndex = 1;
		}
		if(CurrentIndex == 15)
		{
			NextButton.enabled = false;
		}
		else
		{
			NextButton.enabled = true;
		}
		if(CurrentIndex == 1)
		{
			PrevButton.enabled = false;
		}
		else
		{
			PrevButton.enabled = true;
		}
		
		// Unlocked levels show Continue at alpha 0.5 with no lock icon; locked ones dim to 0.2 and
		// show the lock.
		if(CurrentIndex <= PlayerPrefs.GetInt("LevelsUnlocked"))
		{
			LevelLock.enabled = false;
			FadeColor.a = 0.5f;
			Continue.color = FadeColor;
		} 
		else{
			LevelLock.enabled = true;
			FadeColor.a = 0.2f;
			Continue.color = FadeColor;
		}
		
		// Covers a fraction of 5 × deltaTime of the remaining distance each frame, about 8% at 60
		// fps.
		transform.position = Vector3.Lerp(transform.position, L[CurrentIndex-1].position, 5 * Time.deltaTime);
	}
	
	void InputActions()
	{
		if(Input.GetMouseButtonDown(0))
		{
			if(NextButton.GetScreenRect().Contains(Input.mousePosition))
			{
				CurrentIndex ++;
			}		
		
			if(PrevButton.GetScreenRect().Contains(Input.mousePosition))
			{
				CurrentIndex --;
			}		
			
			// Only unlocked levels start loading. The scene name is built as "Level" plus the
			// index, for example "Level3".
			if(HiddenSelector.GetScreenRect().Contains(Input.mousePosition) && CurrentIndex <= PlayerPrefs.GetInt("LevelsUnlocked"))
			{
				PlayerPrefs.SetInt("Level", CurrentIndex);
				Loading.LevelToGo = "Level" + CurrentIndex.ToString();
				Loading.intoGame = true;
				Application.LoadLevel("Loading");
			}		
		
			if(Back.GetScreenRect().Contains(Input.mousePosition))
			{
				Application.LoadLevel("SharkSelection");
			}
		}
	}
	
	void MoveCamera()
	{
		
	}
	void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)
	{
		// Scales a size authored for a 1280×800 layout to the current screen, e.g. 92 px wide
		// becomes 138 on a 1920-wide screen.
		guitextureName.pixelInset = new Rect(0,0, Screen.width*(textureWidth/buildTexPageWidth), Screen.height*(textureHeight/buildTexPageHeight));
	}
}
