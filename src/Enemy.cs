/*
 * Handles an enemy touched by the player: it plays tag-specific sounds at the camera, shows "+100"
 * and starts the shared blood effect, then 0.1 s later destroys itself, adds 100 to the saved
 * level score and counts a finished target.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {
    
    public ParticleSystem EnemyBlood1;
    public ParticleSystem EnemyBlood2;
     GUIText ScorePop;
    // Use this for initialization
    void Start () {
        EnemyBlood1 = GameObject.Find("BloodParticle").particleSystem;
        ScorePop = GameObject.Find("ScorePop").guiText;
    }
    
	// Update is called once per frame
	void Update () {
        // eulerAngles.z reads 0 to 360, so any z from 20 up to 360 is reset, including a slight
        // negative tilt such as 340.
        if (transform.eulerAngles.z >= 20)
            transform.localRotation = Quaternion.Euler(0, 0, 0);

    }
    void OnTriggerEnter(Collider ColObj)
    {
        if (ColObj.gameObject.tag == "Player")
        {
            if (gameObject.tag == "EnemyMale")
            {
                AudioSource.PlayClipAtPoint(Resources.Load("GuyScream") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
                AudioSource.PlayClipAtPoint(Resources.Load("BLOOD SPLASH") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
                ScorePop.text = "+100";
             
            }
            else if (gameObject.tag == "EnemyFeMale")
            {
                AudioSource.PlayClipAtPoint(Resources.Load("GirlScream") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
                AudioSource.PlayClipAtPoint(Resources.Load("BLOOD SPLASH") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
                ScorePop.text = "+100";

            }
            // Runs for any enemy tag, so the score is added even when neither tag branch set the
            // text.
            Invoke("DestroyMe", .1f);
            EnemyBlood1.Play();
            
        }

    }
    void DestroyMe()
    {
        Destroy(gameObject);
        // GetInt gives 0 for a missing key, so the first kill stores 100.
        PlayerPrefs.SetInt("LevelScore", PlayerPrefs.GetInt("LevelScore") + 100);
        GameManager.TargetsFinished++;
    }
}
