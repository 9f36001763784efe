/*
 * Runs the main menu. Every frame a left click is raycast into the scene while the menu panel is
 * active, and the name of the object hit decides what happens. Clicks can swap the menu with a
 * side panel (player names, share, more, rate, quit), store the game mode in PlayerPrefs
 * "singleMode", open links or other scenes, and show ads through the object tagged "ads", Heyzap
 * and Unity Ads. The public methods do the same panel swaps for UI events. Starting a game takes
 * two steps: a mode button opens the name panel, then setinputs saves the names and loads the game
 * scene three seconds later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class Menu : MonoBehaviour
{
    public GameObject namepanel;
    public InputField fd;
    public InputField fd1;
    public GameObject loading;
    public bool ishit = false;
    public GameObject quit;
    public GameObject share;
    public GameObject more;
    public GameObject rate;
    /// <summary>
    /// Main menu panel. touchManager acts on clicks only while this panel is active, and each step
    /// that opens another panel hides it, so raycast clicks stop until a close step shows it again.
    /// </summary>
    public GameObject menu;
    public Texture2D startTex_normal;
    public Texture2D startTex_hover;
    public Texture2D start2Tex_normal;
    public Texture2D start2Tex_hover;
    public Texture2D helpTex_normal;
    public Texture2D helpTex_hover;
    public Texture2D aboutTex_normal;
    public Texture2D aboutTex_hover;
    public Texture2D optionsTex_normal;
    public Texture2D optionsTex_hover;
    public GameObject startBtn;
    public GameObject start2Btn;
    public GameObject helpBtn;
    public GameObject aboutBtn;
    public GameObject optionsBtn;
    public AudioClip menuClickSfx;
    bool tapFlag = false;
    RaycastHit hitInfo;
    Ray ray;
    Ray preray;


    /// <summary>
    /// Resets time to normal speed and 50 physics steps per second. A scene entered with a changed
    /// time scale then still animates, and the Invoke in setinputs still fires.
    /// </summary>
    void Awake()
    {
        Time.timeScale = 1.0f;
        Time.fixedDeltaTime = 0.02f;
    }

    void Start()
    {

        // Needs an active object tagged "ads" that carries GoogleMobileAdsDemoScript.
        // FindGameObjectWithTag returns null when none exists, and this line then throws. The same
        // lookup runs again before each scene change to hide the banner.
        GameObject.FindGameObjectWithTag("ads").GetComponent<GoogleMobileAdsDemoScript>().showbanner();

        // Reading Renderer.material gives each button its own material instance, so a texture swap
        // here or on a click changes only that button.
        startBtn.GetComponent<Renderer>().material.mainTexture = startTex_normal;
        start2Btn.GetComponent<Renderer>().material.mainTexture = start2Tex_normal;
        helpBtn.GetComponent<Renderer>().material.mainTexture = helpTex_normal;
        aboutBtn.GetComponent<Renderer>().material.mainTexture = aboutTex_normal;
        optionsBtn.GetComponent<Renderer>().material.mainTexture = optionsTex_normal;

        Heyzap.HZInterstitialAd.Fetch();
        Heyzap.HZIncentivizedAd.Fetch();
    }

    void Update()
    {
        // A new coroutine starts every frame. On frames without a click it ends at once. A click
        // on a case that waits keeps its coroutine alive for 0.2 seconds while later frames keep
        // starting new ones.
        StartCoroutine(touchManager());
    }

    IEnumerator touchManager()
    {
        if (menu.activeSelf && Input.GetMouseButtonDown(0))
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            preray = ray;

            // Only objects with a collider under the pointer are hit. The hit object's name, not
            // its tag or components, picks the case below, so renaming a button in the scene
            // disconnects it.
            if (Physics.Raycast(ray, out hitInfo))
            {
                string objectHitName = hitInfo.transform.gameObject.name;
                print("hit" + objectHitName);


                switch (objectHitName)
                {
                    case "Button_1":
                        playSFX(menuClickSfx);

                        // singleMode is 1 in the one-player cases and 0 in the two-player cases,
                        // and it persists in PlayerPrefs across scenes.
                        PlayerPrefs.SetInt("singleMode", 1);

                        tapFlag = true;

                        // Opens the name panel with the second field hidden and both fields reset
                        // to their defaults. setinputs still saves fd1's text, so the second name
                        // is stored as Player2.
                        namepanel.SetActive(true);
                        menu.SetActive(false);
                        fd1.gameObject.SetActive(false);
                        fd1.text = "Player2";
                        fd.text = "Player1";
                        break;

                    case "Button_BG_1P":
                        playSFX(menuClickSfx);

                        PlayerPrefs.SetInt("singleMode", 1);

                        tapFlag = true;
                        break;

                    case "Button_2":

                        playSFX(menuClickSfx);

                        PlayerPrefs.SetInt("singleMode", 0);

                        tapFlag = true;

                        namepanel.SetActive(true);
                        menu.SetActive(false);
                        fd1.gameObject.SetActive(true);
                        fd1.text = "Player2";
                        fd.text = "Player1";
                        break;

                    case "Button_BG_2P":
                        start2Btn.GetComponent<Renderer>().material.mainTexture = start2Tex_hover;
                        playSFX(menuClickSfx);

                        PlayerPrefs.SetInt("singleMode", 0);

                        tapFlag = true;

                        // After the wait this case ends with no scene change or panel swap. Only
                        // the mode and the hover texture have changed.
                        yield return new WaitForSeconds(0.2f);

                        break;

                    case "Button_3":
                        hitInfo.transform.gameObject.GetComponent<Renderer>().material.mainTexture = helpTex_hover;
                        playSFX(menuClickSfx);

                        tapFlag = true;

                        // The click sound and hover texture stay for 0.2 seconds before the banner
                        // is hidden and the help scene replaces this one.
                        yield return new WaitForSeconds(0.2f);
                        GameObject.FindGameObjectWithTag("ads").GetComponent<GoogleMobileAdsDemoScript>().hidebanner();
                        SceneManager.LoadScene("help-c#");
                        break;

                    case "Button_4":
                        GameObject.FindGameObjectWithTag("ads").GetComponent<GoogleMobileAdsDemoScript>().hidebanner();
                        hitInfo.transform.gameObject.GetComponent<Renderer>().material.mainTexture = aboutTex_hover;
                        playSFX(menuClickSfx);

                        tapFlag = true;

                        yield return new WaitForSeconds(0.2f);
                        SceneManager.LoadScene("credit-c#");
                        break;

                    case "Button_5":
                        hitInfo.transform.gameObject.GetComponent<Renderer>().material.mainTexture = optionsTex_hover;
                        playSFX(menuClickSfx);

                        tapFlag = true;

                        yield return new WaitForSeconds(0.2f);
                        GameObject.FindGameObjectWithTag("ads").GetComponent<GoogleMobileAdsDemoScript>().hidebanner();
                        SceneManager.LoadScene("options-c#");
                        break;

                    case "support":

                        Application.OpenURL("");
                        break;
                    case "RESET":

                        // Clears every saved key, including InitOK, so menuManager.Awake writes
                        // its first-run defaults again the next time it runs. Saved names, the
                        // mode and the aliloose1 toggle used by showloadingad are cleared too.
                        PlayerPrefs.DeleteAll();
                        break;

                    case "shareyes":

                        StartCoroutine(ShareAndroidText());

                        tapFlag = true;
                        break;
                    case "shareno":
                        menu.SetActive(true);
                        share.SetActive(false);
                        tapFlag = true;

                        break;

                    case "moreyes":

                        tapFlag = true;

                        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
                        break;
                    case "moreno":

                        tapFlag = true;
                        menu.SetActive(true);
                        more.SetActive(false);
                        break;
                    
                    case "rateyes":

                        tapFlag = true;

                        Application.OpenURL("");
                        break;

                    case "rateno":
                        tapFlag = true;
                        menu.SetActive(true);
                        rate.SetActive(false);
                        break;


                    case "more":
                        tapFlag = true;
                        more.SetActive(true);
                        menu.SetActive(false);
                        break;

                    case "share":
                        tapFlag = true;
                        share.SetActive(true);
                        menu.SetActive(false);
                        break;

                    case "rate":
                        open();
                        break;

                    case "quityes":

                        tapFlag = true;

                        Application.Quit();
                        break;

                    case "quitno":

                        tapFlag = true;
                        menu.SetActive(true);
                        quit.SetActive(false);
                        break;

                    case "quit":
                        tapFlag = true;
                        quit.SetActive(true);
                        menu.SetActive(false);

                        // The quit confirmation shows an ad straight away: a Heyzap incentivized
                        // ad if one is available, otherwise a Unity Ads ad.
                        if (Heyzap.HZIncentivizedAd.IsAvailable())
                        {
                            Heyzap.HZIncentivizedAd.Show();
                        }
                        else
                        {
                            Advertisement.Show();
                        }
                        break;
                }

            }
        }
    }

    public void openmore()
    {
        more.SetActive(true);
        menu.SetActive(false);
    }

    public void closemore()
    {
        menu.SetActive(true);
        more.SetActive(false);
    }

    public void openmorelink()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }

    public void shareit()
    {

        StartCoroutine(ShareAndroidText());
    }

    public void closeshare()
    {
        share.SetActive(false);
        menu.SetActive(true);
    }

    public void openshare()
    {
        share.SetActive(true);
        menu.SetActive(false);
    }

    public void open()
    {
        rate.SetActive(true);
        menu.SetActive(false);
    }

    /// <summary>
    /// Second step of starting a game after Button_1 or Button_2. It saves both field texts as
    /// player1name and player2name, shows the loading panel and an ad, and hides the banner. The
    /// game scene then loads after the delay below.
    /// </summary>
    public void setinputs()
    {

        PlayerPrefs.SetString("player1name", fd.text);
        PlayerPrefs.SetString("player2name", fd1.text);
        loading.SetActive(true);
        showloadingad();

        
        GameObject.FindGameObjectWithTag("ads").GetComponent<GoogleMobileAdsDemoScript>().hidebanner();
        // Invoke runs on scaled time, so the three-second delay depends on timeScale staying at
        // the 1 set in Awake.
        Invoke("sceneload", 3f);
    }

    void sceneload()
    {
        SceneManager.LoadScene("game-c#");
    }

    public void close()
    {
        rate.SetActive(false);
        menu.SetActive(true);
    }
    public void closeit()
    {
        namepanel.SetActive(false);
        menu.SetActive(true);
    }

    public void quitme()
    {
        Application.Quit();
    }

    public void closequit()
    {
        quit.SetActive(false);
        menu.SetActive(true);
    }

    /// <summary>
    /// Alternates ad networks across calls using PlayerPrefs "aliloose1", which persists between
    /// sessions. A missing key reads as 0, so the first call sets it to 1 and shows the
    /// interstitial, and the next sets it to 0 and shows Unity Ads. Any other stored value matches
    /// neither branch and shows nothing.
    /// </summary>
    public void showloadingad()
    {
        if (PlayerPrefs.GetInt("aliloose1") == 0)
        {
            PlayerPrefs.SetInt("aliloose1", 1);

            GameObject.FindGameObjectWithTag("ads").GetComponent<GoogleMobileAdsDemoScript>().ShowIntersitial();

        }

        else if (PlayerPrefs.GetInt("aliloose1") == 1)
        {
            PlayerPrefs.SetInt("aliloose1", 0);
            Advertisement.Show();
        }
    }

    /// <summary>
    /// Builds an Android ACTION_SEND intent with a plain-text subject and store link, wraps it in a
    /// chooser titled "Share Via", and starts it from Unity's current activity. These
    /// AndroidJavaClass calls need the Android player.
    /// </summary>
    IEnumerator ShareAndroidText()
    {

        yield return new WaitForEndOfFrame();

        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");

        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");

        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "Ludo Snake and Ladders Star");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), "https://play.google.com/store/apps/details?id=com.example.boardgame");

        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "Share Via");

        currentActivity.Call("startActivity", jChooser);
    }

    /// <summary>
    /// Needs an AudioSource on this object. The clip is always replaced, but Play is called only
    /// when the source is not already playing.
    /// </summary>
    void playSFX(AudioClip _sfx)
    {
        GetComponent<AudioSource>().clip = _sfx;
        if (!GetComponent<AudioSource>().isPlaying)
        {
            GetComponent<AudioSource>().Play();
        }
    }
}
