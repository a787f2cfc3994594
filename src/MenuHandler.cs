/*
 * Drives a three-screen menu (main, settings, store) built from GUITextures. Start records where
 * each element begins, scales each texture to the screen and schedules the first slide-in. Update
 * checks mouse clicks against button rectangles and eases the camera toward the transform that
 * matches the current menu. A button press sets MenuShowing at once, slides the current screen's
 * elements back to their recorded start positions, and after a delay slides the next screen's
 * elements in with iTween spring easing. MenuShowing is the shared state that both the camera
 * easing and the click handlers read.
 */
using UnityEngine;

public class MenuHandler : MonoBehaviour 
{
		//INIT MENU
	public GUITexture Title;
	public GUITexture Play;
	public GUITexture Settings;
	public GUITexture Store;

	/// <summary>
	/// Because it is static, it keeps its value across scene loads. Only the value "Store" is acted
	/// on, and Start clears it after use so later loads of this menu open the main screen.
	/// </summary>
	public static string InitTween;

	/// <summary>
	/// Starting positions captured in Start. The DeTween methods send elements back to these to
	/// hide a screen.
	/// </summary>
	Vector2 PlayPrePos;
	Vector2 TitlePrePos;
	Vector2 SettingsPrePos;
	Vector2 StorePrePos;
	Vector2 MGamesMenuPrePos;
	Vector2 ShareMenuuPrePos;
	Vector2 LBoardMenuPrePos;
	Vector2 AchMenuPrePos;
			
	/// <summary>
	/// Target viewport positions, from 0 to 1 across and up the screen, used by TweenMainMenu, and
	/// by TweenStore for HomeStore and StoreTitle. The settings elements and most store elements
	/// move to hard-coded local positions instead.
	/// </summary>
	private Vector2 PlayPos = new Vector2(0.45f, 0.04f);
	private Vector2 TitlePos = new Vector2(0.28f, 0.6f);
	private Vector2 SettingsPos = new Vector2(0.33f, 0.07f);
	private Vector2 StorePos = new Vector2(0.6f, 0.07f);
	private Vector2 MGamesMenuPos = new Vector2(0.8f, 0.07f);
	private Vector2 ShareMenuPos = new Vector2(0.13f, 0.07f);
	private Vector2 LBoardMenuPos = new Vector2(0.05f, 0.88f);
	private Vector2 AchMenuPos = new Vector2(0.88f, 0.88f);
		
			//SETTINGS MENU
	public GUITexture HomeSet;
	public GUITexture SoundSet;
	public GUITexture MGamesSet;
	public GUITexture LogoSet;
		
	Vector2 HomeSetPrePos;
	Vector2 SoundSetPrePos;
	Vector2 MGamesSetPrePos;
	Vector2 LogoSetPrePos;
		
	
	private Vector2 HomeSetPos = new Vector2(0.05f, 0.8f);
	private Vector2 SoundSetPos = new Vector2(0.2f, 0.05f);
	private Vector2 MGamesSetPos = new Vector2(0.74f, 0.05f);
	private Vector2 LogoSetPos = new Vector2(0.22f, 0.8f);
		
		//STORE MENU
	public GUITexture HomeStore;
	public GUITexture NoAdds;
	public GUITexture UnlockCrocs;
	public GUITexture UnlockCnL;
	public GUITexture Buy1;
	public GUITexture Buy2;
	public GUITexture Buy3;
	public GUITexture StoreTitle;
	public GUITexture NoAdds_Mat;
	public GUITexture UnlockSharks_Mat;
	public GUITexture UnlockSharksLvls_Mat;
	public GUITexture restore;

		Vector2 HomeStorePrePos;
		Vector2 NoAddsPrePos;
		Vector2 UnlockCrocsPrePos;
		Vector2 UnlockCnLPrePos;
		Vector2 Buy1PrePos;
		Vector2 Buy2PrePos;
		Vector2 restoreprepos;
		Vector2 Buy3PrePos;
		
		private Vector2 HomeStorePos = new Vector2(0.05f, 0.05f);
		private Vector2 UnlockCrocsPos = new Vector2(0.4f, 0.3f);
		private Vector2 UnlockCnLPos = new Vector2(0.7f, 0.3f);
		private Vector2 Buy1Pos = new Vector2(0.14f, 0.2f);
		private Vector2 Buy2Pos = new Vector2(0.436f, 0.2f);
		private Vector2 restorePos = new Vector2(0.436f, 0.2f);
		private Vector2 Buy3Pos = new Vector2(0.745f, 0.2f);
		private Vector2 StoreTitlePos = new Vector2(0.36f, 0.85f);
		
			
		/// <summary>
		/// Holds "Main", "Settings" or "Store". Update compares against these exact strings, so any
		/// other value leaves the camera where it is.
		/// </summary>
		string MenuShowing = string.Empty;
		
	public GameObject MyCamera;
	
	public Transform CamPosSet;
	public Transform CamPosStore;
	public Transform CamPosMain;
	
	
	
	/// <summary>
	/// Reference resolution that the pixel sizes passed to GuiTextureSizer are measured against.
	/// </summary>
	float buildTexPageWidth = 1280;
	float buildTexPageHeight = 800;
	
	/// <summary>
	/// Static counter, so it keeps counting across reloads of this scene. It is raised once per
	/// main-menu slide-in.
	/// </summary>
	public static int showedtimes;
	
	//----------------------------------------------------
	void Start () 
	{	
		MenuShowing = "Main";
		
		// Must run before any tween moves these objects, since these readings become the hidden
		// positions. Assigning the Vector3 position to a Vector2 drops z.
		TitlePrePos = Title.transform.position;
		PlayPrePos = Play.transform.position;
		SettingsPrePos = Settings.transform.position;
		StorePrePos = Store.transform.position;

			
		HomeSetPrePos = HomeSet.transform.position;
		SoundSetPrePos = SoundSet.transform.position;
		MGamesSetPrePos = MGamesSet.transform.position;
		LogoSetPrePos = LogoSet.transform.position;

				HomeStorePrePos = HomeStore.transform.position;
				NoAddsPrePos = NoAdds.transform.position;
		UnlockCnLPrePos = UnlockCnL.transform.position;
		UnlockCrocsPrePos = UnlockCrocs.transform.position;
		
			Buy1PrePos = Buy1.transform.position;
		Buy2PrePos = Buy2.transform.position;
		Buy3PrePos = Buy3.transform.position;

		restoreprepos=restore.transform.position;
		
		// Sizes are in pixels at 1280x800 and are rescaled to the current screen, so the layout
		// keeps its proportions on any resolution.
		GuiTextureSizer(Play, 124, 124);
		GuiTextureSizer(Title, 530, 229);
		GuiTextureSizer(Settings, 84, 84);
		GuiTextureSizer(Store, 84, 84);
		
		GuiTextureSizer(HomeStore, 84, 84);
		GuiTextureSizer(NoAdds, 604, 603);
		GuiTextureSizer(UnlockCnL, 604, 603);
		GuiTextureSizer(UnlockCrocs, 604, 603);
		GuiTextureSizer(Buy1, 128.1f, 57.4f);
		GuiTextureSizer(Buy2, 128.1f, 57.4f);
		GuiTextureSizer(Buy3, 128.1f, 57.4f);
		GuiTextureSizer(StoreTitle, 371, 95);
		GuiTextureSizer(NoAdds_Mat, 306, 246);
		GuiTextureSizer(UnlockSharks_Mat, 307, 305);
		GuiTextureSizer(UnlockSharksLvls_Mat, 386, 358);
		GuiTextureSizer(restore, 128.1f, 57.4f);
		
		GuiTextureSizer(HomeSet, 84, 84);
		GuiTextureSizer(LogoSet, 654, 613);		
		GuiTextureSizer(SoundSet, 84, 83);
		GuiTextureSizer(MGamesSet, 84, 83);
		
		if(InitTween == "Store")
		{
			MenuShowing = "Store";
			// Invoke calls the method by its name string, so renaming TweenStore would silently
			// stop the slide-in. Here it starts half a second after Start.
			Invoke("TweenStore", 0.5f);
			
			InitTween = string.Empty;
		}
		else
		{
			MenuShowing = "Main";
			Invoke("TweenMainMenu", 0.5f);	
		}
	}
	
	
	//----------------------------------------------------
	void Update () 
	{
		InputActions();
		
		
		// Lerp by Time.deltaTime closes that fraction of the remaining gap each frame, for example
		// about 1/60 at 60 fps. The camera therefore slows as it nears the target and only
		// approaches it without landing exactly.
		if(MenuShowing == "Settings")
		{
			MyCamera.transform.position = Vector3.Lerp(MyCamera.transform.position, CamPosSet.position, Time.deltaTime);
		}
		
		if(MenuShowing == "Store")
		{
			MyCamera.transform.position = Vector3.Lerp(MyCamera.transform.position, CamPosStore.position, Time.deltaTime);
		}
		
		if(MenuShowing == "Main")
		{
			MyCamera.transform.position = Vector3.Lerp(MyCamera.transform.position, CamPosMain.position, Time.deltaTime);
		}
	}
	
	//----------------------------------------------------
	void InputActions()
	{
		// The button checks are separate ifs, not else-ifs, so a click inside several overlapping
		// rectangles triggers every matching branch in order.
		if(Input.GetMouseButtonDown(0))
		{
			
				
				// GetScreenRect and Input.mousePosition both use screen pixels with the origin at
				// the bottom-left, so the points compare directly.
				if(Play.GetScreenRect().Contains(Input.mousePosition))
				{
	
									// Loads by scene name, so the scene must exist under that name
									// in the build.
									Application.LoadLevel("SharkSelection");
						
				}
				
				
				
				if(Settings.GetScreenRect().Contains(Input.mousePosition))
				{
					// Set before tweening so the camera starts gliding right away. The incoming
					// screen is invoked 1.0 s later, while the outgoing elements are still in
					// their 0.1 s delay plus 1.9 s move, so the two motions overlap.
					MenuShowing = "Settings";
					
					DeTweenMainMenu();
					Invoke("TweenSettings", 1.0f);					
				}
				
				
				
				if(HomeSet.GetScreenRect().Contains(Input.mousePosition))
				{
					MenuShowing = "Main";
					
					DeTweenSettings();
					Invoke("TweenMainMenu", 1.0f);					
				}
						
				if(Store.GetScreenRect().Contains(Input.mousePosition))
				{
					MenuShowing = "Store";
					
					DeTweenMainMenu();
					Invoke("TweenStore", 1.0f);					
				}
				
				
				if(HomeStore.GetScreenRect().Contains(Input.mousePosition))
				{
					MenuShowing = "Main";
					
					DeTweenStore();
					Invoke("TweenMainMenu", 1.0f);					
				}

			
				if(MGamesSet.GetScreenRect().Contains(Input.mousePosition))
				{
					if(Input.GetMouseButtonDown(0))
					{
					}
				}
				
		}
	}
	
	//----------------------------------------------------
	void TweenMainMenu()
	{
		// Counted here rather than in Start, so returning from settings or the store also counts.
		showedtimes++;
					
		// The spring ease overshoots and settles. Each move finishes 2.0 s after the call (0.1 s
		// delay plus 1.9 s time).
		iTween.MoveTo(Play.gameObject, iTween.Hash("x", PlayPos.x, "y", PlayPos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(Settings.gameObject, iTween.Hash("x", SettingsPos.x, "y", SettingsPos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(Store.gameObject, iTween.Hash("x", StorePos.x, "y", StorePos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(Title.gameObject, iTween.Hash("x", TitlePos.x, "y", TitlePos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
		
		// Scheduled at 1.9 s, just before the slide-in ends at 2.0 s.
		Invoke("MenuAds", 1.9f);	
	}
	
	
	///----------------------------------------------------
	void MenuAds()
	{
	}
	
	//----------------------------------------------------
	void DeTweenMainMenu()
	{	
		// Returns the main elements to the positions captured in Start, which hides them off the
		// visible layout.
		iTween.MoveTo(Play.gameObject, iTween.Hash("x", PlayPrePos.x, "y", PlayPrePos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(Settings.gameObject, iTween.Hash("x", SettingsPrePos.x, "y", SettingsPrePos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(Store.gameObject, iTween.Hash("x", StorePrePos.x, "y", StorePrePos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(Title.gameObject, iTween.Hash("x", TitlePrePos.x, "y", TitlePrePos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
	}
	
	
	//----------------------------------------------------
	void TweenSettings()
	{
		// With islocal set, these x and y values are in the parent's local space, not viewport
		// units like the main-menu targets.
		iTween.MoveTo(HomeSet.gameObject, iTween.Hash("x", 227.59f, "y", -61.36f, "time", 1.0, "delay", 0.1, "islocal", true, "easetype", "spring"));
		iTween.MoveTo(MGamesSet.gameObject, iTween.Hash("x", 227.855f, "y", -61.36f, "time", 1.0, "delay", 0.1, "islocal", true, "easetype", "spring"));
		iTween.MoveTo(SoundSet.gameObject, iTween.Hash("x", 227.72f, "y", -61.36f, "time", 1.0, "delay", 0.1, "islocal", true, "easetype", "spring"));
		iTween.MoveTo(LogoSet.gameObject, iTween.Hash("x", 227.5f, "y", -61.45f, "time", 0.8f, "delay", 0.1, "islocal", true, "easetype", "spring"));
	}
	
	//----------------------------------------------------
	void DeTweenSettings()
	{
		// Reverses TweenSettings using the positions captured in Start, with the same 1.9 s spring
		// timing as the main menu.
		iTween.MoveTo(HomeSet.gameObject, iTween.Hash("x", HomeSetPrePos.x, "y", HomeSetPrePos.y, "time", 1.9, "delay", 0.1, "islocal", true, "easetype", "spring"));
		iTween.MoveTo(MGamesSet.gameObject, iTween.Hash("x", MGamesSetPrePos.x, "y", MGamesSetPrePos.y, "time", 1.9, "delay", 0.1, "islocal", true, "easetype", "spring"));
		iTween.MoveTo(SoundSet.gameObject, iTween.Hash("x", SoundSetPrePos.x, "y", SoundSetPrePos.y, "time", 1.9, "delay", 0.1, "islocal", true, "easetype", "spring"));
		iTween.MoveTo(LogoSet.gameObject, iTween.Hash("x", LogoSetPrePos.x, "y", LogoSetPrePos.y, "time", 1.9, "delay", 0.1, "islocal", true, "easetype", "spring"));
	}

	//----------------------------------------------------
	void TweenStore()
	{
		// HomeStore and StoreTitle move in viewport units, and the rest in local space. The Buy
		// buttons start at 0.3, 0.5 and 0.7 s, so they land one after another about 0.2 s apart.
		iTween.MoveTo(HomeStore.gameObject, iTween.Hash("x", HomeStorePos.x, "y", HomeStorePos.y, "time", 1.21, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(NoAdds.gameObject, iTween.Hash("x", 227.23f, "y", -61.55f, "time", 1.2, "delay", 0.1, "islocal", true, "easetype", "spring"));
		iTween.MoveTo(UnlockCnL.gameObject, iTween.Hash("x", 227.82f, "y", -61.55f, "time", 1.2, "delay", 0.1, "islocal", true, "easetype", "spring"));
		iTween.MoveTo(UnlockCrocs.gameObject, iTween.Hash("x", 227.52f, "y", -61.45f, "time", 1.2, "delay", 0.1, "islocal", true, "easetype", "spring"));
		iTween.MoveTo(Buy1.gameObject, iTween.Hash("x", 227.41f, "y", -61.41f, "time", 1.0, "delay", 0.3, "islocal", true, "easetype", "spring"));
		iTween.MoveTo(Buy2.gameObject, iTween.Hash("x", 227.7001f, "y", -61.31f, "time", 1.0, "delay", 0.5, "islocal", true, "easetype", "spring"));
		iTween.MoveTo(Buy3.gameObject, iTween.Hash("x", 228.0091f, "y", -61.42f, "time", 1.0, "delay", 0.7, "islocal", true, "easetype", "spring"));
		iTween.MoveTo(StoreTitle.gameObject, iTween.Hash("x", StoreTitlePos.x, "y", StoreTitlePos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(restore.gameObject, iTween.Hash("x", 227.7001f, "y", -61.49f, "time", 1.0, "delay", 0.5, "islocal", true, "easetype", "spring"));
	}


	//----------------------------------------------------
	void DeTweenStore()
	{
		// Every element except StoreTitle returns to the position captured in Start. StoreTitle
		// has no captured position and goes to a fixed local point instead.
		iTween.MoveTo(HomeStore.gameObject, iTween.Hash("x", HomeStorePrePos.x, "y", HomeStorePrePos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(NoAdds.gameObject, iTween.Hash("x", NoAddsPrePos.x, "y", NoAddsPrePos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(UnlockCnL.gameObject, iTween.Hash("x", UnlockCnLPrePos.x, "y", UnlockCnLPrePos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(UnlockCrocs.gameObject, iTween.Hash("x", UnlockCrocsPrePos.x, "y", UnlockCrocsPrePos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(Buy1.gameObject, iTween.Hash("x", Buy1PrePos.x, "y", Buy1PrePos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(Buy2.gameObject, iTween.Hash("x", Buy2PrePos.x, "y", Buy2PrePos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(Buy3.gameObject, iTween.Hash("x", Buy3PrePos.x, "y", Buy3PrePos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
		iTween.MoveTo(StoreTitle.gameObject, iTween.Hash("x", 227.5856f, "y", -60.05544f, "time", 1.9, "delay", 0.1, "islocal", true, "easetype", "spring"));
		iTween.MoveTo(restore.gameObject, iTween.Hash("x", restoreprepos.x, "y", restoreprepos.y, "time", 1.9, "delay", 0.1, "easetype", "spring"));
	}
	
	void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)
	{
			// Width and height scale by the screen-to-reference ratio. For example, on a 1920x1200
			// screen a 124x124 texture becomes 1920*124/1280 = 186 by 1200*124/800 = 186 pixels.
			// The zero x and y offsets put the texture's lower-left corner at its transform
			// position.
			guitextureName.pixelInset = new Rect(0f, 0f, UnityEngine.Screen.width * (textureWidth/buildTexPageWidth), UnityEngine.Screen.height * (textureHeight/buildTexPageHeight));				
	}
	
	
}
