/*
 * Finds the HealthBarObjs object at Start and keeps it so HideHUD and ShowHUD can deactivate or
 * reactivate it as a whole. GuiTextureSizer scales textures against the same 1280x800 reference as
 * the menu.
 */
using UnityEngine;

public class PauseGame : MonoBehaviour 
{
	GameObject AllHUDObjs;

	
	float buildTexPageWidth = 1280;
	float buildTexPageHeight = 800;
	
	
	//----------------------------------------------------
	void Start () 
	{	
		// GameObject.Find only sees active objects, so the HUD must be active when Start runs, or
		// the later toggles have nothing to act on.
		AllHUDObjs = GameObject.Find("HealthBarObjs");
	
		HidePauseScreen();
	}
		
	
	//----------------------------------------------------
	void Update () 
	{
		InputActions();

	}
	
	//----------------------------------------------------
	void InputActions()
	{
		
		
	}
	
	//----------------------------------------------------
	void HidePauseScreen()
	{
	
	}
	
	//----------------------------------------------------
	void ShowPauseScreen()
	{
			
	}
		
	
	//----------------------------------------------------
	void HideHUD()
	{
		// Deactivating this object also hides every child under it.
		AllHUDObjs.gameObject.SetActive(false);
	}
	
	//----------------------------------------------------
	void ShowHUD()
	{
		AllHUDObjs.gameObject.SetActive(true);
	}
	
	void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)
	{
		guitextureName.pixelInset = new Rect(0f,0f, UnityEngine.Screen.width * (textureWidth/buildTexPageWidth), UnityEngine.Screen.height * (textureHeight/buildTexPageHeight));
	}
}
