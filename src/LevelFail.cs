/*
 * Backs the fail screen: Retry reloads the scene for the stored Level number, while Home and More
 * go to the menu or call ShowMoreGames.
 */
using UnityEngine;

public class LevelFail : MonoBehaviour
{
    private float buildTexPageWidth = 1280f;
    private float buildTexPageHeight = 800f;

    private void Start()
    {
        // LevelFailAd is scheduled twice, so its message prints twice.
        base.Invoke("LevelFailAd", 0.3f);
        base.Invoke("LevelFailAd", 0.35f);
    }

    private void LevelFailAd()
    {
        print(" add in Level Fail");
    }

    private void Update()
    {
        this.InputActions();
    }

    public void Retry()
    {
        Application.LoadLevel("Level" + PlayerPrefs.GetInt("Level"));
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
