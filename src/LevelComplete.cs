/*
 * Shows the completion screen. Start adds the level score and a random bonus to the stored total
 * and animates the three score lines into place, while the public Next, Home and More methods
 * leave the screen.
 */
using System;
using UnityEngine;

public class LevelComplete : MonoBehaviour
{
    private int Bonus;
    public GUIText BonusScore;
    private float buildTexPageWidth = 1280f;
    private float buildTexPageHeight = 800f;
    private int CurrentLevel;
    private int NextLevel;
    public GUIText ScoreText;
    public GUIText TotalScore;

    private void Start()
    {
        Time.timeScale = 1f;
        this.CurrentLevel = PlayerPrefs.GetInt("Level");
        this.NextLevel = this.CurrentLevel + 1;
        // Integer Random.Range returns 4 or 5, so the bonus is CurrentLevel × 10 × 4 or 5; level 3
        // gives 120 or 150.
        this.Bonus = (this.CurrentLevel * 10) * Mathf.RoundToInt(UnityEngine.Random.Range(4, 6));
        // The total grows each time this scene starts, so every visit adds LevelScore and the
        // bonus again.
        PlayerPrefs.SetInt("TotalScore", (PlayerPrefs.GetInt("TotalScore") + PlayerPrefs.GetInt("LevelScore")) + this.Bonus);
        this.ScoreText.text = "Level Score   : " + PlayerPrefs.GetInt("LevelScore");
        this.TotalScore.text = "Total Score  : " + PlayerPrefs.GetInt("TotalScore");
        this.BonusScore.text = "Bonus            : " + this.Bonus;
        this.ScoreText.fontSize = Screen.width / 28;
        this.BonusScore.fontSize = Screen.width / 28;
        this.TotalScore.fontSize = Screen.width / 27;
        iTween.MoveTo(this.ScoreText.gameObject, iTween.Hash("x", 0.29f, "y", 0.54f, "time", 0.1, "delay", 0.2, "easetype", "spring"));
        iTween.MoveTo(this.TotalScore.gameObject, iTween.Hash("x", 0.29f, "y", 0.3f, "time", 0.1, "delay", 0.2, "easetype", "spring"));
        iTween.MoveTo(this.BonusScore.gameObject, iTween.Hash("x", 0.29f, "y", 0.42f, "time", 0.1, "delay", 0.2, "easetype", "spring"));
    }

    private void Update()
    {
        this.InputActions();
    }

    public void Next()
    {
        Loading.intoGame = true;
        PlayerPrefs.SetInt("Level", this.NextLevel);
        // The next level's scene name is built as Level plus its number and passed to the Loading
        // scene through static fields.
        Loading.LevelToGo = "Level" + this.NextLevel;
        Application.LoadLevel("Loading");
    }

    public void Home()
    {
        Application.LoadLevel("Menu");
    }

    public void More()
    {
        GameConfigs.mee.ShowMoreGames();
        Debug.Log("more....");
    }

    private void InputActions()
    {
    }

    private void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)
    {
        float width = Screen.width * (textureWidth / this.buildTexPageWidth);
        float height = Screen.height * (textureHeight / this.buildTexPageHeight);
        guitextureName.pixelInset = new Rect(0f, 0f, width, height);
    }
}
