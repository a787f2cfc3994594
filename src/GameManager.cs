/*
 * Tracks level progress. Start reads the level number from the scene name, stores it in the Level
 * preference, publishes LevelTarget in the static TargetRef and sizes the end-of-level HUD. Update
 * mirrors LevelScore into the HUD. Once TargetsFinished reaches the target without failure, the
 * level is finished, either a second later through FinishLevel or sooner when the Next button is
 * clicked.
 */
using System;
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public AudioClip CongratsSound;
    public GUITexture CongratsBoard;
    public int CurrentLevel;
    public GUIText CounterText;
    private float buildTexPageWidth = 1280f;
    private float buildTexPageHeight = 800f;
    public GameObject Controlls;
    private GUITexture Game_Hud;
    public static bool LevelCompleted;
    public int LevelTarget;
    public GUITexture NextButton;
    public static int TargetRef;
    public static int TargetsFinished;
    public GUIText ScoreHUD;
    public GUITexture Share;
    public GameObject WishBoard;

    public AudioSource audiosource;

    /// <summary>
    /// Statics outlive scene loads, so target progress and the completion and failure flags are reset here.
    /// timeScale is restored because a previous scene may have left it at 0.
    /// </summary>
    private void Start()
    {
        this.Game_Hud = GameObject.Find("GameBtns_Bg").guiTexture;
        TargetRef = this.LevelTarget;
        this.CounterText = GameObject.Find("CounterText").guiText;
        Time.timeScale = 1f;
        this.WishBoard.gameObject.SetActive(false);
        TargetsFinished = 0;
        LevelCompleted = false;
        TimeManager.LevelFailed = false;
        this.AssignCurrentLevel();
        PlayerPrefs.SetInt("Level", this.CurrentLevel);
        this.Controlls = GameObject.Find("Controlls");
        this.GuiTextureSizer(this.CongratsBoard, 852f, 606f);
        this.GuiTextureSizer(this.NextButton, 84f, 83f);
        this.GuiTextureSizer(this.Game_Hud, 566f, 91f);
        this.ScoreHUD = GameObject.Find("ScoreHUD").guiText;
        this.GuiTextureSizer(this.Share, 84f, 83f);
        this.ScoreHUD.fontSize = Mathf.RoundToInt(Screen.width * 0.02f);
        this.CounterText.fontSize = Mathf.RoundToInt(Screen.width * 0.02f);
        this.CongratsBoard.transform.position = new Vector3(0.2f, 0.15f, 0f);
        this.NextButton.transform.position = new Vector3(0.65f, 0.2f, 1f);
        this.Share.transform.position = new Vector3(0.4f, 0.2f, 1f);
    }

    private void Update()
    {
        this.ScoreHUD.text = PlayerPrefs.GetInt("LevelScore").ToString();
        // LevelCompleted is set straight away, so this block, with its sound and delayed
        // FinishLevel, runs only once per level.
        if (((TargetsFinished >= this.LevelTarget) && !TimeManager.LevelFailed) && !LevelCompleted)
        {
            AudioSource.PlayClipAtPoint(Resources.Load("Congrats") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
            base.Invoke("FinishLevel", 1f);
            LevelCompleted = true;
            Debug.Log("Level Complete");
            GameObject.Find("HealthBarObjs").SetActive(false);
        }
        this.InputActions();
    }

    private void InputActions()
    {
        if (Input.GetMouseButtonDown(0) && this.NextButton.GetScreenRect().Contains(Input.mousePosition) && LevelCompleted)
        {
            // Unlocks the next level before the delayed finish can run; leaving the scene cancels it.
            this.FinishLevel();
            Time.timeScale = 1f;
            if (this.CurrentLevel != 15)
            {
                Application.LoadLevel("LevelComplete");
            }
            else
            {
                Application.LoadLevel("GameWin");
            }
        }
    }

    private void AssignCurrentLevel()
    {
        // Scene names are read as a five-character prefix plus a number, so Level12 gives 12. A
        // shorter name or a non-numeric tail makes Substring or int.Parse throw.
        this.CurrentLevel = int.Parse(Application.loadedLevelName.Substring(5));
        Debug.Log("Curr Level Is _" + this.CurrentLevel);
    }

    /// <summary>
    /// Freezes time, hides the controls and raises LevelsUnlocked only when it is below
    /// CurrentLevel + 1, so replaying an earlier level never lowers it. Level 15 leads to the win
    /// scene instead of the completion scene.
    /// </summary>
    private void FinishLevel()
    {
        Time.timeScale = 0f;
        this.Controlls.gameObject.SetActive(false);
        if ((this.CurrentLevel + 1) > PlayerPrefs.GetInt("LevelsUnlocked"))
        {
            PlayerPrefs.SetInt("LevelsUnlocked", this.CurrentLevel + 1);
        }
        if (this.CurrentLevel != 15)
        {
            Application.LoadLevel("LevelComplete");
        }
        else
        {
            Application.LoadLevel("GameWin");
        }
    }

    private void OnGUI()
    {
        // Shows progress as finished over target, for example 3/10.
        this.CounterText.text = TargetsFinished + "/" + this.LevelTarget;
    }

    private void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)
    {
        float width = Screen.width * (textureWidth / this.buildTexPageWidth);
        float height = Screen.height * (textureHeight / this.buildTexPageHeight);
        guitextureName.pixelInset = new Rect(0f, 0f, width, height);
    }
}
