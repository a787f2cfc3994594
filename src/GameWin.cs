/*
 * Win screen: scales GUITextures from a 1280x800 layout, moves them into place with iTween,
 * reveals the two texts after 1.5 s, and loads the Menu scene when Home is clicked.
 */
using System;
using UnityEngine;
using UICore;
using GreenerGames;

public class GameWin : MonoBehaviour
{
	int CurrentLevel;
	int NextLevel;
	public GUITexture Title;
	public GUITexture Board;
	public GUITexture MGames;
	public GUITexture Share;
	public GUITexture Home;
	public GUIText Win_Matter;
	public GUIText Win_Matter1;
	
	
	
	// Resolution support
	private float buildTexPageWidth = 1280f;
	private float buildTexPageHeight = 800f;
	
	void Start()
	{	
		// Font size set Dynamic
		Win_Matter.fontSize = Screen.width/27;
		Win_Matter1.fontSize = Screen.width/27;
		
		// Invoke and iTween run on scaled time, so a timeScale of 0 left over from play would
		// stall the reveal and the tweens.
		Time.timeScale = 1f;
		
		CurrentLevel = PlayerPrefs.GetInt("Level");
		NextLevel = CurrentLevel +1;		
		
		// Sets the texture scale value based on build page width and height
		GuiTextureSizer(Board,654,613); // textureWidth : 654 textureHeight : 613
		GuiTextureSizer(Title,495,105);
		GuiTextureSizer(MGames,84,83);
		GuiTextureSizer(Share,84,83);
		GuiTextureSizer(Home,84,83);
		
		
		iTween.MoveTo(Board.gameObject, iTween.Hash("x", 0.2f, "y", 0.2f, "time", 1, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(Title.gameObject, iTween.Hash("x", 0.26f, "y", 0.74f, "time", 1, "delay", 0.15f, "easetype", "spring"));
		iTween.MoveTo(Home.gameObject, iTween.Hash("x", 0.24f, "y", 0.15f, "time", 1.9, "delay", 0.5, "easetype", "spring"));
		iTween.MoveTo(Share.gameObject, iTween.Hash("x", 0.40f, "y", 0.15f, "time", 1.9, "delay", 0.6, "easetype", "spring"));
		iTween.MoveTo(MGames.gameObject, iTween.Hash("x", 0.58f, "y", 0.15f, "time", 1.9, "delay", 0.7, "easetype", "spring"));
		
		
		Invoke("Comelag",1.5f);
	}
	
	
	void Comelag()
	{
		Win_Matter.gameObject.SetActive(true);
		Win_Matter1.gameObject.SetActive(true);
	}
	
	void Update()
	{
		InputActions();
	}
	
	void InputActions()
	{
		if(Input.GetMouseButtonDown(0))
		{
			if(Home.GetScreenRect().Contains(Input.mousePosition))
			{
				NextLevel = NextLevel -1;
				
				Application.LoadLevel("Menu");
			}
			
		}
	}
	
	void GuiTextureSizer(
	   GUITexture guitextureName, 
	   float textureWidth, 
	   float textureHeight
	) {
			// The inset starts at 0,0, so the texture grows up and right from its transform
			// position. For example, Board (654x613) on a 1920x1080 screen becomes 1920*654/1280 =
			// 981 wide and 1080*613/800 ≈ 827.6 high.
			guitextureName.pixelInset = new Rect(
			0,
			0,
			Screen.width * (textureWidth / buildTexPageWidth),
			Screen.height * (textureHeight / buildTexPageHeight)
	    );
	}
	
}
