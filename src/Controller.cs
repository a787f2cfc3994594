/*
 * Drives the player's swimmer. Each frame it reads keyboard, cross-platform axes, mouse and touch
 * input, moves and turns the transform, picks swim or jump animations, and watches Health and a
 * score popup. Water state lives in separate flags: collisions tagged Water or Ground set inWater
 * and onGround, while the WaterTop trigger built in Start sets the static StillInWater, and the
 * movement speeds are chosen from these flags. Collisions add random points to the LevelScore
 * preference, push the bodies that were hit and take health for bullets. Start pauses the game
 * with timeScale 0 behind a help or task panel, which a click handled in InputControll dismisses.
 */
using System;
using UnityEngine;

public class Controller : MonoBehaviour
{
    public float MoveSpeed;
    public float RotateSpeed;
    private CharacterController Player;
    private Vector3 MoveDir;
    private Vector3 JumpDir;
    public GUIText DebugText;
    public GUIText ScorePop;
    public GUIText TaskText;
    /// <summary>
    /// Static, so other scripts can read it and it outlives scene loads. Start resets it to 100 and
    /// each Bullet hit takes 10, so ten hits reach the failure check in Update.
    /// </summary>
    public static int Health;
    /// <summary>
    /// OnCollisionStay sets this and clears inWater on Ground contact, and does the reverse on
    /// Water contact.
    /// </summary>
    public bool onGround;
    public bool inWater;
    public bool Jumping;
    public bool isrunning;
    public bool MovingForward;
    public bool MovingBackward;
    public GUITexture HealthBar;
    public GUITexture HealthBarFrame;
    public GUITexture HealthCroc;
    public GUITexture CounterIcon;
    public GUITexture TimerIcon;
    public GUITexture ScoreIcon;
    public GUITexture HelpPop;
    public GUITexture HelpOk;
    public GUITexture TaskPatch;
    public GUITexture TaskClose;
    public GUITexture AttackButtn;
    /// <summary>
    /// Raised together with Jumping when a jump starts and cleared by ResetJump two seconds later.
    /// </summary>
    public static bool Attacking;
    /// <summary>
    /// True while inside the WaterTop trigger; MoveForward and MoveBackward use it to pick the
    /// middle speed tier.
    /// </summary>
    public static bool StillInWater;
    public static bool nearToShore;
    public GameObject SharkBody;
    public GameObject HelpObj;
    /// <summary>
    /// Shared color whose alpha fades the score popup; Update lowers it and puts it back to 1 once
    /// it reaches 0.
    /// </summary>
    public static Color ScorePopColor;
    /// <summary>
    /// Design resolution that GuiTextureSizer scales every inset from.
    /// </summary>
    private float buildTexPageWidth = 1280f;
    private float buildTexPageHeight = 800f;

    private void Start()
    {
        // The water surface is tagged and given a trigger mesh collider, so the OnTrigger methods
        // below can detect crossing it.
        GameObject.Find("water_plane_top").tag = "WaterTop";
        GameObject.Find("water_plane_top").AddComponent<MeshCollider>().isTrigger = true;
        this.RotateSpeed = 40f;
        this.ScorePop = GameObject.Find("ScorePop").guiText;
        ScorePopColor = Color.yellow;
        this.TaskPatch = GameObject.Find("TaskPatch").guiTexture;
        this.TaskClose = GameObject.Find("TaskClose").guiTexture;
        this.TaskText = GameObject.Find("TaskText").guiText;
        this.SharkBody = GameObject.Find("Armature");
        this.HealthBar = GameObject.Find("HealthBarFill").guiTexture;
        // Sizes are given in 1280x800 design pixels and scaled to the screen by GuiTextureSizer.
        this.GuiTextureSizer(this.HealthBar, 212f, 46f);
        this.HealthBarFrame = GameObject.Find("HealthBarFrame").guiTexture;
        this.GuiTextureSizer(this.HealthBarFrame, 212f, 46f);
        this.HealthCroc = GameObject.Find("HealthCroc").guiTexture;
        this.CounterIcon = GameObject.Find("CounterIcon").guiTexture;
        this.TimerIcon = GameObject.Find("TimerIcon").guiTexture;
        this.ScoreIcon = GameObject.Find("ScoreIcon").guiTexture;
        this.GuiTextureSizer(this.HealthCroc, 113f, 38f);
        this.GuiTextureSizer(this.CounterIcon, 200f, 80f);
        this.GuiTextureSizer(this.TimerIcon, 200f, 80f);
        this.GuiTextureSizer(this.ScoreIcon, 200f, 80f);
        this.GuiTextureSizer(this.TaskClose, 46f, 46f);
        this.GuiTextureSizer(this.TaskPatch, 750f, 130f);
        // The task panel starts hidden; WaitForHelp or PauseforTask enables it later.
        this.TaskPatch.enabled = false;
        this.TaskClose.enabled = false;
        this.TaskText.text = string.Empty;
        // Task text is placed 0.15 right of and 0.055 above the panel's viewport position, and 10
        // further along z.
        this.TaskText.transform.position = new Vector3(this.TaskPatch.transform.position.x + 0.15f, this.TaskPatch.transform.position.y + 0.055f, this.TaskPatch.transform.position.z + 10f);
        // Font sizes follow screen width: a 1280-wide screen gives a task font of 42 (integer
        // division) and a score font of 45.
        this.TaskText.fontSize = Screen.width / 30;
        this.ScorePop.fontSize = Mathf.RoundToInt(Screen.width * 0.035f);
        // Level 1 shows the help objects after 2 seconds, and other levels show only the task
        // panel after 1 second. Both callbacks set timeScale to 0, which InputControll later
        // restores.
        if (PlayerPrefs.GetInt("Level") == 1)
        {
            this.HelpPop = GameObject.Find("HelpPop").guiTexture;
            this.HelpOk = GameObject.Find("HelpOk").guiTexture;
            this.GuiTextureSizer(this.HelpPop, 654f, 613f);
            this.GuiTextureSizer(this.HelpOk, 144f, 64f);
            this.HelpObj = GameObject.Find("HelpObjects");
            this.HelpObj.gameObject.SetActive(false);
            base.Invoke("WaitForHelp", 2f);
        }
        else
        {
            base.Invoke("PauseforTask", 1f);
            Debug.Log("Executing Pause For Task");
        }
        // Health and the LevelScore preference restart with each load of the scene.
        Health = 100;
        PlayerPrefs.SetInt("LevelScore", 0);
        this.Jumping = false;
        this.isrunning = false;
        this.MovingForward = false;
        this.MovingBackward = false;
        Attacking = false;
        StillInWater = false;
        this.AttackButtn = GameObject.Find("AttackButn").guiTexture;
        this.GuiTextureSizer(this.AttackButtn, 122f, 122f);
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        this.MoveSpeed = 8f;
    }

    private void Update()
    {
        // Roll and pitch are eased toward a rotation that keeps only the yaw, at 0.2 times
        // deltaTime per frame, so tilt decays gradually instead of snapping.
        Quaternion upright = Quaternion.Euler(0f, base.transform.eulerAngles.y, 0f);
        if (base.transform.eulerAngles.z > 3f)
        {
            base.transform.rotation = Quaternion.Slerp(base.transform.rotation, upright, Time.deltaTime * 0.2f);
        }
        if ((base.transform.eulerAngles.x > 1f) || (base.transform.eulerAngles.x < -1f))
        {
            base.transform.rotation = Quaternion.Slerp(base.transform.rotation, Quaternion.Euler(0f, base.transform.eulerAngles.y, 0f), Time.deltaTime * 0.2f);
        }
        if (base.transform.rotation.z >= 2f)
        {
            base.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
        }
        // Outside the jump animation, the Armature body's pitch is eased back toward the
        // controller's yaw-only rotation.
        if (!base.animation.IsPlaying("Jump") && (this.SharkBody.transform.eulerAngles.x >= 4f))
        {
            this.SharkBody.transform.rotation = Quaternion.Slerp(this.SharkBody.transform.rotation, Quaternion.Euler(0f, base.transform.eulerAngles.y, 0f), Time.deltaTime * 0.02f);
        }

        float verticalAxis = CrossPlatformInput.GetAxis("Vertical");
        Vector3 forward = base.transform.TransformDirection(Vector3.forward);
        // MoveDir scales the facing direction by the axis and MoveSpeed, so a negative axis points
        // it backward. JumpDir is rebuilt every frame at twice MoveSpeed, which drops the upward
        // 30 that Jump added on an earlier frame.
        this.MoveDir = verticalAxis * forward * this.MoveSpeed;
        this.JumpDir = forward * 2f * this.MoveSpeed;

        // Movement needs an axis beyond 0.1 and turning needs one beyond 0.2, so values near zero
        // are ignored.
        if (Input.GetKey(KeyCode.UpArrow) || (CrossPlatformInput.GetAxis("Vertical") > 0.1f))
        {
            this.MoveForward();
        }
        else
        {
            this.MovingForward = false;
        }
        if (Input.GetKey(KeyCode.DownArrow) || (CrossPlatformInput.GetAxis("Vertical") < -0.1f))
        {
            this.MoveBackward();
        }
        else
        {
            this.MovingBackward = false;
        }
        if (Input.GetKey(KeyCode.LeftArrow) || (CrossPlatformInput.GetAxis("Horizontal") < -0.2f))
        {
            this.MoveLeft();
        }
        if (Input.GetKey(KeyCode.RightArrow) || (CrossPlatformInput.GetAxis("Horizontal") > 0.2f))
        {
            this.MoveRight();
        }
        // Jumping blocks a second jump until ResetJump clears it 2 seconds later.
        if (Input.GetKeyDown(KeyCode.Space) && !this.Jumping)
        {
            this.Jumping = true;
            this.Jump();
            Attacking = true;
        }
        // With no key held and no jump under way, the idle swim animation plays.
        if ((!Input.anyKey && !base.animation.IsPlaying("Jump")) && !this.Jumping)
        {
            base.animation.CrossFade("Slow Swim", 0.2f);
        }
        if (Input.GetMouseButtonDown(0))
        {
            this.InputControll(Input.mousePosition);
        }
        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch touch = Input.GetTouch(i);
            // A touch counts only in its Began phase and only inside the attack button's screen
            // rect. The timeScale check keeps the button inert while a panel has the game paused.
            bool attackPressed = (touch.phase == TouchPhase.Began) && this.AttackButtn.GetScreenRect().Contains(touch.position);
            if ((attackPressed && !this.Jumping) && (Time.timeScale > 0f))
            {
                this.Jumping = true;
                this.Jump();
                Attacking = true;
            }
        }
        // LevelCompleted from GameManager keeps a late death from overriding a finished level.
        if ((Health <= 0) && !GameManager.LevelCompleted)
        {
            TimeManager.LevelFailed = true;
            Application.LoadLevel("LevelFail");
        }
        if (base.animation.IsPlaying("deathcrok"))
        {
            float deathProgress = base.animation["deathcrok"].normalizedTime;
            Debug.Log(deathProgress);
            // The fail scene loads once the death animation is 90% through.
            if (deathProgress > 0.9)
            {
                Application.LoadLevel("LevelFail");
            }
        }
        // While popup text is shown it drifts toward viewport (0.4, 0.9) and fades at 0.6 alpha
        // per second, reaching zero after about 1.7 seconds. The next block then clears it and
        // recentres it.
        if (this.ScorePop.text != string.Empty)
        {
            iTween.MoveTo(this.ScorePop.gameObject, iTween.Hash("x", 0.4, "y", 0.9, "time", 1.5f, "delay", 0.1, "easetype", "spring"));
            ScorePopColor.a -= Time.deltaTime * 0.6f;
            this.ScorePop.color = ScorePopColor;
        }
        if (ScorePopColor.a <= 0f)
        {
            this.ScorePop.text = string.Empty;
            ScorePopColor.a = 1f;
            this.ScorePop.transform.position = new Vector3(0.5f, 0.4f, 0f);
            iTween.Stop(this.ScorePop.gameObject);
        }
    }

    /// <summary>
    /// Translation is (MoveSpeed / 5) times MoveDir, and MoveDir already contains MoveSpeed, so
    /// speed grows with its square: at MoveSpeed 8 and full axis, 1.6 × 8 = 12.8 units per second.
    /// Outside a jump, the tier comes from the water flags: inWater gives speed 8 and turn 40,
    /// StillInWater gives 7 and 35, and otherwise 6 and 30 with a faster swim animation. The new
    /// speed takes effect from the next frame.
    /// </summary>
    private void MoveForward()
    {
        base.transform.Translate((this.MoveSpeed / 5f) * this.MoveDir * Time.deltaTime, Space.World);
        if (!this.Jumping)
        {
            bool jumpPlaying = base.animation.IsPlaying("Jump");
            if (this.inWater && !jumpPlaying)
            {
                base.animation.CrossFade("Quick Swim", 0.5f);
                this.MoveSpeed = 8f;
                this.RotateSpeed = 40f;
            }
            else if (!jumpPlaying && StillInWater)
            {
                base.animation.CrossFade("Quick Swim", 0.2f);
                base.animation["Quick Swim"].speed = 1f;
                this.MoveSpeed = 7f;
                this.RotateSpeed = 35f;
            }
            else if (!jumpPlaying)
            {
                base.animation.CrossFade("Quick Swim", 0.2f);
                base.animation["Quick Swim"].speed = 1.5f;
                this.MoveSpeed = 6f;
                this.RotateSpeed = 30f;
            }
        }
        this.MovingForward = true;
    }

    /// <summary>
    /// Uses the same translation and speed tiers as MoveForward, but fixes RotateSpeed at 30. The
    /// backward motion comes from the negative axis already folded into MoveDir.
    /// </summary>
    private void MoveBackward()
    {
        this.RotateSpeed = 30f;
        base.transform.Translate((this.MoveSpeed / 5f) * this.MoveDir * Time.deltaTime, Space.World);
        if (!this.Jumping)
        {
            bool jumpPlaying = base.animation.IsPlaying("Jump");
            if (this.inWater && !jumpPlaying)
            {
                base.animation.CrossFade("Quick Swim", 0.5f);
                this.MoveSpeed = 8f;
            }
            else if (!jumpPlaying && StillInWater)
            {
                base.animation.CrossFade("Quick Swim", 0.2f);
                base.animation["Quick Swim"].speed = 1f;
                this.MoveSpeed = 7f;
            }
            else if (!jumpPlaying)
            {
                base.animation.CrossFade("Quick Swim", 0.2f);
                base.animation["Quick Swim"].speed = 1.5f;
                this.MoveSpeed = 6f;
            }
        }
        this.MovingBackward = true;
    }

    /// <summary>
    /// Adds 30 upward to this frame's JumpDir and moves the transform once by (MoveSpeed / 2) times
    /// it; MoveSpeed 8 at deltaTime 0.02 lifts 4 × 30 × 0.02 = 2.4 units. ResetJump is scheduled 2
    /// seconds later to allow the next jump.
    /// </summary>
    private void Jump()
    {
        AudioSource.PlayClipAtPoint(Resources.Load("SHARK JUMP") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
        this.JumpDir.y += 30f;
        base.animation.CrossFade("Jump", 0.5f);
        base.animation["Jump"].speed = 0.8f;
        base.transform.Translate((this.MoveSpeed / 2f) * this.JumpDir * Time.deltaTime, Space.World);
        base.Invoke("ResetJump", 2f);
    }

    /// <summary>
    /// Turns about the vertical axis at RotateSpeed degrees per second; MoveRight mirrors this with
    /// the opposite sign.
    /// </summary>
    private void MoveLeft()
    {
        base.transform.Rotate(new Vector3(0f, -this.RotateSpeed * Time.deltaTime, 0f));
    }

    private void MoveRight()
    {
        base.transform.Rotate(new Vector3(0f, this.RotateSpeed * Time.deltaTime, 0f));
    }

    /// <summary>
    /// On level 1, the help OK button closes the help objects and task panel and resumes time. On
    /// any level, a click on the task panel while paused does the same. firstLevel is tested first,
    /// so HelpOk, which Start assigns only on level 1, is never touched on other levels, and the
    /// activeInHierarchy checks stop either branch from firing once the objects are deactivated.
    /// </summary>
    private void InputControll(Vector2 Pos)
    {
        bool firstLevel = PlayerPrefs.GetInt("Level") == 1;
        if (firstLevel && this.HelpOk.GetScreenRect().Contains(Pos) && this.HelpPop.gameObject.activeInHierarchy)
        {
            this.HelpObj.gameObject.SetActive(false);
            Time.timeScale = 1f;
            this.TaskPatch.gameObject.SetActive(false);
            this.TaskClose.gameObject.SetActive(false);
            this.TaskText.text = string.Empty;
        }
        if ((this.TaskPatch.GetScreenRect().Contains(Pos) && this.TaskPatch.gameObject.activeInHierarchy) && (Time.timeScale == 0f))
        {
            if (PlayerPrefs.GetInt("Level") == 1)
            {
                this.HelpObj.gameObject.SetActive(false);
                Time.timeScale = 1f;
                this.TaskPatch.gameObject.SetActive(false);
                this.TaskClose.gameObject.SetActive(false);
                this.TaskText.text = string.Empty;
            }
            else
            {
                this.TaskPatch.gameObject.SetActive(false);
                this.TaskClose.gameObject.SetActive(false);
                Time.timeScale = 1f;
                this.TaskText.text = string.Empty;
                Debug.Log("Level Doest equal to 1");
            }
        }
    }

    /// <summary>
    /// Ends the jump window opened in Jump, which lets both jump inputs in Update fire again.
    /// </summary>
    private void ResetJump()
    {
        this.Jumping = false;
        Attacking = false;
        this.JumpDir = new Vector3(0f, 0f, 0f);
    }

    private void OnCollisionEnter(Collision ObjBody)
    {
        int points;
        // A scoring hit resets any running popup and awards 10, 20 or 30 points (integer
        // Random.Range excludes 4). It kicks the body along MoveDir with 10 extra upward and adds
        // the points to LevelScore. Retagging to ObjNoScore stops the same body from scoring
        // again.
        if (ObjBody.gameObject.tag == "Objects")
        {
            iTween.Stop(this.ScorePop.gameObject);
            ScorePopColor.a = 1f;
            this.ScorePop.text = string.Empty;
            this.ScorePop.transform.position = new Vector3(0.5f, 0.4f, 0f);
            points = 10 * Mathf.RoundToInt(UnityEngine.Random.Range(1, 4));
            this.ScorePop.text = "+" + points;
            ObjBody.rigidbody.AddForce(new Vector3(this.MoveDir.x, this.MoveDir.y + 10f, this.MoveDir.z) * 50f);
            PlayerPrefs.SetInt("LevelScore", PlayerPrefs.GetInt("LevelScore") + points);
            base.Invoke("ResetSCorePop", 2.1f);
            ObjBody.gameObject.tag = "ObjNoScore";
            AudioSource.PlayClipAtPoint(Resources.Load("HitMuliple") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
        }
        // Balls score the same way but get a smaller upward offset of 6 and a random force
        // multiplier from 50 to 69.
        if (ObjBody.gameObject.tag == "Ball")
        {
            AudioSource.PlayClipAtPoint(Resources.Load("HitMuliple") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
            iTween.Stop(this.ScorePop.gameObject);
            ScorePopColor.a = 1f;
            this.ScorePop.text = string.Empty;
            this.ScorePop.transform.position = new Vector3(0.5f, 0.4f, 0f);
            points = 10 * Mathf.RoundToInt(UnityEngine.Random.Range(1, 4));
            this.ScorePop.text = "+" + points;
            ObjBody.rigidbody.AddForce(new Vector3(this.MoveDir.x, this.MoveDir.y + 6f, this.MoveDir.z) * Mathf.Round(UnityEngine.Random.Range(50, 70)));
            PlayerPrefs.SetInt("LevelScore", PlayerPrefs.GetInt("LevelScore") + points);
            base.Invoke("ResetSCorePop", 2.1f);
            ObjBody.gameObject.tag = "ObjNoScore";
        }
        // Each bullet is destroyed on contact and costs 10 health. The bar width is 2.12 design
        // pixels per point, so 100 gives the full 212 and 90 gives 190.8.
        if (ObjBody.gameObject.tag == "Bullet")
        {
            UnityEngine.Object.Destroy(ObjBody.gameObject);
            Health -= 10;
            Debug.Log("Bullet Got hit" + Health);
            this.GuiTextureSizer(this.HealthBar, 2.12f * Health, 46f);
        }
        // The blocks above retag first, so this block also runs on the scoring hit itself, adding
        // a second push and a second sound.
        if (ObjBody.gameObject.tag == "ObjNoScore")
        {
            ObjBody.rigidbody.AddForce(new Vector3(this.MoveDir.x, this.MoveDir.y + 6f, this.MoveDir.z) * Mathf.Round(UnityEngine.Random.Range(50, 70)));
            AudioSource.PlayClipAtPoint(Resources.Load("HitMuliple") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
        }
    }

    private void OnCollisionStay(Collision hit)
    {
        // Touching Water sets inWater and clears onGround, and touching Ground does the reverse.
        if (!this.inWater && (hit.gameObject.tag == "Water"))
        {
            this.inWater = true;
            this.onGround = false;
        }
        if (!this.onGround && (hit.gameObject.tag == "Ground"))
        {
            this.inWater = false;
            this.onGround = true;
        }
        // Objects in continuous contact get an upward nudge of 10 to 14 added to MoveDir every
        // physics step.
        if (hit.gameObject.tag == "Objects")
        {
            hit.rigidbody.AddForce(new Vector3(this.MoveDir.x, this.MoveDir.y + UnityEngine.Random.Range(10, 15), this.MoveDir.z));
            Debug.Log("Force added");
        }
    }

    /// <summary>
    /// StillInWater tracks presence inside the WaterTop trigger: set here while inside and cleared
    /// in OnTriggerExit.
    /// </summary>
    private void OnTriggerStay(Collider Top1)
    {
        if ((Top1.gameObject.tag == "WaterTop") && !StillInWater)
        {
            StillInWater = true;
            Debug.Log("Still in Water");
        }
    }

    private void OnTriggerExit(Collider Top2)
    {
        if ((Top2.gameObject.tag == "WaterTop") && StillInWater)
        {
            StillInWater = false;
            Debug.Log("Oncomplete Ground");
        }
    }

    private void OnTriggerEnter(Collider Top3)
    {
        // The splash sound plays only when the surface is entered while falling faster than 0.9
        // units per second.
        if ((Top3.gameObject.tag == "WaterTop") && (base.rigidbody.velocity.y < -0.9f))
        {
            AudioSource.PlayClipAtPoint(Resources.Load("SHARK BACK INTO WATER") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
        }
    }

    /// <summary>
    /// Invoked from Start on level 1. It shows the help objects and the task panel with the target
    /// count from GameManager.TargetRef, then freezes time until InputControll resumes it.
    /// </summary>
    private void WaitForHelp()
    {
        this.HelpObj.gameObject.SetActive(true);
        this.TaskPatch.enabled = true;
        this.TaskClose.enabled = true;
        this.TaskText.text = "TASK : Kill " + GameManager.TargetRef + " people";
        Debug.Log("Wait For Help");
        Time.timeScale = 0f;
    }

    /// <summary>
    /// The same pause as WaitForHelp but without the help objects; used on levels other than 1.
    /// </summary>
    private void PauseforTask()
    {
        this.TaskPatch.enabled = true;
        this.TaskClose.enabled = true;
        this.TaskText.text = "TASK : Kill " + GameManager.TargetRef + " people";
        Time.timeScale = 0f;
        Debug.Log("Pause for Task");
    }

    /// <summary>
    /// Invoked 2.1 seconds after a scoring hit, so the popup is cleared and recentred even if its
    /// fade has not finished.
    /// </summary>
    private void ResetSCorePop()
    {
        this.ScorePop.text = string.Empty;
        this.ScorePop.transform.position = new Vector3(0.5f, 0.4f, 0f);
    }

    /// <summary>
    /// Scales a size in 1280x800 design pixels to the current screen and sets it as the inset at
    /// offset 0,0; for example, 212x46 on a 1920x1200 screen becomes 318x69.
    /// </summary>
    private void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)
    {
        float width = Screen.width * (textureWidth / this.buildTexPageWidth);
        float height = Screen.height * (textureHeight / this.buildTexPageHeight);
        guitextureName.pixelInset = new Rect(0f, 0f, width, height);
    }
}
