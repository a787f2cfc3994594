/*
 * Three Unity menu behaviours share this file. JStore reads saved purchase and unlock flags from
 * PlayerPrefs on start. Each frame it also tests any left mouse press against four store button
 * textures in screen pixels and logs which ones were hit. menubtns gives parameterless methods for
 * UI buttons that switch scenes or start Google Play purchases through Prime31. pausemenu pauses
 * and resumes by setting the global Time.timeScale and swapping two menu objects, driven either by
 * the Escape key or by named button clicks.
 */
using UnityEngine;
using System.Collections.Generic;


public class JStore: MonoBehaviour {

	private GUITexture Store_Text;
	private GUITexture noads;
	private GUITexture unlockguns;
	private GUITexture unlockgunslevels;
	private GUITexture Exit_BT;
	private GUITexture Buy1;
	private GUITexture Buy2;
	private GUITexture Buy3;
	public GUITexture btn1;
	public GUITexture btn2;
	public GUITexture btn3;
	public GUITexture restore;
	private bool onTimeclick;
	private bool mgamesclicked;
	public GameObject storeObj;
	
	/// <summary>
	/// Viewport units run from 0 to 1 across the screen; for a GUITexture the z value orders
	/// drawing, so z 2 draws above z 1.
	/// </summary>
	private Vector3 Store_Textpos = new Vector3 (0.40f, 0.85f, 2);
	private Vector3 noadspos = new Vector3 (0.06f, 0.19f, 1);
	private Vector3 unlockgunspos = new Vector3 (0.36f, 0.19f, 1);
	private Vector3 unlockgunslevelspos = new Vector3 (0.66f, 0.19f, 1);
	private Vector3 Exit_BTpos = new Vector3 (0, 0f, 2);
	
	private Vector3 Buy1pos = new Vector3 (0.11f, 0.15f, 1);
	private Vector3 Buy2pos = new Vector3 (0.42f, 0.15f, 1);
	private Vector3 Buy3pos = new Vector3 (0.71f, 0.15f, 1);
	
	// Use this for initialization

	void Start () {
		checkLocks ();
	}
	
	private void checkLocks () {
		if (PlayerPrefs.GetString (gameEnum.NoAds) == "true")
		{
		}
		
		// All five CrocUStatus keys must hold 1; a key never saved reads as 0, so it counts as
		// locked.
		if (PlayerPrefs.GetInt ("CrocUStatus1") == 1 && PlayerPrefs.GetInt ("CrocUStatus2") == 1 && PlayerPrefs.GetInt ("CrocUStatus3") == 1 && PlayerPrefs.GetInt ("CrocUStatus4") == 1 && PlayerPrefs.GetInt ("CrocUStatus5") == 1)
		{
		}

		// Same five checks plus LevelsUnlocked of at least 15, so a value of 14 fails and 15
		// passes.
		if (PlayerPrefs.GetInt ("CrocUStatus1") == 1 && PlayerPrefs.GetInt ("CrocUStatus2") == 1 && PlayerPrefs.GetInt ("CrocUStatus3") == 1 && PlayerPrefs.GetInt ("CrocUStatus4") == 1 && PlayerPrefs.GetInt ("CrocUStatus5") == 1 && PlayerPrefs.GetInt ("LevelsUnlocked") >= 15)
		{
		}
	}
	
	// Update is called once per frame
	void Update () {
		//signal when click happened
		if (Input.GetMouseButtonDown(0))
		{
			// Input.mousePosition is a Vector3 in pixels from the bottom-left; converting it to
			// Vector2 drops z, which matches the pixel coordinates of GetScreenRect.
			MovingControls (Input.mousePosition);
		}
	}
	
	/// <summary>
	/// Each button is tested on its own, so a press inside overlapping rectangles logs every hit;
	/// all four tests are skipped while onTimeclick is true.
	/// </summary>
	void MovingControls(Vector2 position)
	{
		if (btn1.GetScreenRect().Contains(position)&& !onTimeclick)
		{
			Debug.Log("Btn Click1");
		}
		if (btn2.GetScreenRect().Contains(position)&& !onTimeclick)
		{
			Debug.Log("Btn Click2");
		}
		if (btn3.GetScreenRect().Contains(position)&& !onTimeclick)
		{
			Debug.Log("Btn Click3");
		}
		
		if (restore.GetScreenRect().Contains(position)&& !onTimeclick)
		{
			Debug.Log("restore");
		}
	}
}

public class menubtns : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Scene names must match scenes listed in the build settings, or the load fails.
	/// </summary>
	public void Play ()
	{
		Application.LoadLevel ("SharkSelection");
	}
	
	public void Settings ()
	{
		Application.LoadLevel ("Settings");
	}
	
	public void Store ()
	{
		Application.LoadLevel ("Store");
	}
	
	public void Home ()
	{
		Application.LoadLevel ("Menu");
	}
	
	public void More ()
	{
		GameConfigs.mee.ShowMoreGames();
		Debug.Log("more...");
	}
	
	public void Noads ()
	{
		// Only starts the store purchase flow; this method neither waits for nor checks the
		// result.
		Prime31.GoogleIAB.purchaseProduct("com.galridex.wildsharkrevenge.noads");
		Debug.Log("noads...");
	}
	
	public void Restore ()
	{


		Debug.Log("restore...");
	}
	
	public void Levels ()
	{
		Prime31.GoogleIAB.purchaseProduct("com.galridex.wildsharkrevenge.unlocklevels");		//IAP level purchase

		Debug.Log("levels...");
	}
	
	public void Sharks ()
	{
		Prime31.GoogleIAB.purchaseProduct("com.galridex.wildsharkrevenge.unlocksharks");		//IAP crocodiles purchase

		Debug.Log("Crocodiles...");
	}
	
	public void All ()
	{
		Prime31.GoogleIAB.purchaseProduct("com.galridex.wildsharkrevenge.unlockall");		//IAP crocodiles/levels purchase

		Debug.Log("crocodiles&levels...");
	}
	
	
}

public class pausemenu : MonoBehaviour {

	public GameObject ResumeMenuParent;
	public GameObject Pausemenu;
	
	static Dictionary <string, int> k;
	
	void Start () {
		ResumeMenuParent.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		// Escape is read in Update, which keeps running at timeScale 0, so the same key both
		// pauses and resumes.
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			if (Time.timeScale != 0)
			{
				Time.timeScale = 0;
				Pausemenu.SetActive (false);
				ResumeMenuParent.SetActive (true);
			}
			else
			{
				Time.timeScale = 1;
				ResumeMenuParent.SetActive (false);
				Pausemenu.SetActive (true);
			}
		}
	}
	
	/// <summary>
	/// ButtonName must match a case exactly, letter case included; any other string does nothing.
	/// </summary>
	public void OnButtonClick (string ButtonName)
	{
		switch (ButtonName)
		{
		case "Pause":
			Time.timeScale = 0;
			Pausemenu.SetActive (false);
			ResumeMenuParent.SetActive (true);
			break;
			
		case "Resume":
			Time.timeScale = 1;
			ResumeMenuParent.SetActive (false);
			Pausemenu.SetActive (true);
			break;
			
		case "Retry":
			Application.LoadLevel (Application.loadedLevelName);
			// Time.timeScale is global and survives scene loads, so resetting it to 1 keeps the
			// reloaded scene from starting frozen.
			Time.timeScale = 1;
			ResumeMenuParent.SetActive (false);
			print ("play btn Clicked");
			break;
		
		case "Home":
			Time.timeScale = 1;
			// The time scale is restored before leaving, so the menu scene does not open paused.
			Application.LoadLevel ("Menu");
			ResumeMenuParent.SetActive (false);
			break;
		}
	}

}
