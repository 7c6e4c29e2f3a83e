using UnityEngine;

public class GAMEStates : MonoBehaviour
{

    public GameObject failed;
    public GameObject pause;
    public GameObject complete;
    public GameObject butttons;
    public GameObject buttonsss;
    public GameObject loading;
    public static bool ispauseActive;
    public static int killedEnimies;
    public int tootalenemykill;
    bool isfail;
    bool iscom;
    public TextMesh totalenenmykilltext;
    public TextMesh killedenemiestext;
    int endScreenCounter;
    // Use this for initialization
    void Start()
    {
        endScreenCounter = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // endScreenCounter at zero means no end screen is pending; once set to 1 it counts frames,
        // so the screen appears about 79 frames later. Then -1 keeps isfailed and isfinish from
        // starting it again.
        if(endScreenCounter > 0)
        {
            endScreenCounter++;
            if(endScreenCounter == 80)
            {
                endScreenCounter = -1;
                ispauseActive = true;
                if (isfail)
                {
                    failed.SetActive(true);
                }
                if (iscom)
                {
                    complete.SetActive(true);
                }
            }
        }
        // This runs every frame once the kill target is met, but isfinish acts only while
        // endScreenCounter is zero.
        if(tootalenemykill <= killedEnimies)
        {
            isfinish();
            print("=totalkill");
        }
        if (ispauseActive)
        {
            // Zero timeScale stops timed motion but Update still runs, so Escape and this counter
            // keep working while paused.
            Time.timeScale = 0.0f;
            AudioListener.volume = 0;
        }
        else
        {
            AudioListener.volume = 1;
            Time.timeScale = 1.0f;
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape is ignored once an end screen shows; the visible butttons panel means play is
            // running, so it pauses.
            if (!failed.activeSelf && !complete.activeSelf)
            {
                if (butttons.activeSelf)
                {

                    ispause(true);
                }
                else
                {
                    ispause(false);
                }
            }

        }

        totalenenmykilltext.text = tootalenemykill.ToString();
        killedenemiestext.text = killedEnimies.ToString();
    }

    public void ispause(bool paused)
    {
        if (paused)
        {
            butttons.SetActive(false);
            buttonsss.SetActive(false);
            Gun.Zooming = false;
            pause.SetActive(true);
            ispauseActive = true;
        }
        else
        {
            butttons.SetActive(true);
            buttonsss.SetActive(true);
            pause.SetActive(false);
            ispauseActive = false;
        }
    }
    public void isfailed()
    {
        // The counter guard keeps a second call from restarting the delay or setting both
        // outcomes.
        if (endScreenCounter == 0)
        {
            butttons.SetActive(false);
            buttonsss.SetActive(false);
            Gun.Zooming = false;
            endScreenCounter = 1;
            isfail = true;
        }
    }
    public void isfinish()
    {
        if (endScreenCounter == 0)
        {
            if (Application.loadedLevelName != "Level20")
            {
                // "opl" holds the highest finished build index; it only grows, and Level20 never
                // writes it.
                if (PlayerPrefs.GetInt("opl") < Application.loadedLevel)
                {
                    PlayerPrefs.SetInt("opl", Application.loadedLevel);
                }
            }

            endScreenCounter = 1;
            iscom = true;
            butttons.SetActive(false);
            buttonsss.SetActive(false);
            Gun.Zooming = false;
        }
    }
    /// <summary>
    /// killedEnimies, the gun's counters, the shot flag and the heart shots are static and outlive
    /// scene loads, so they have to be reset here before the next level.
    /// </summary>
    public void resetvalue()
    {
        ispauseActive = false;
        loading.SetActive(true);
        killedEnimies = 0;
        Gun.Zooming = false;
        Gun.shotsFired = 0;
        Gun.roundsLeft = 5;
        FPSInputController.isShot = false;
        AS_Bullet.heartshot = AS_Bullet.heartshot1 = AS_Bullet.heartshot2 = 0;
    }
}
