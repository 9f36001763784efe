using UnityEngine;
using System.Collections;

/// <summary>
/// Fades and slides the main menu buttons and titles into place, and writes the default PlayerPrefs
/// on first run.
/// </summary>
public class menuManager : MonoBehaviour {


    static bool singleMode;			//Static bool to handle the game mode, shared by all instances of this script.
    public GameObject[] menuButtons;		//Array of gameobjects of all buttons in main menu.
    float[] menuItemsStartingPositions;		//Starting positions on the X axis

    public GameObject[] logos;				//Title logos
    public float[] finalPositionX;			//Don't change this cordinate in ispector

 

    void Awake()
    {
        Time.timeScale = 1.0f;
        AudioListener.volume = 1.0f;


        // "InitOK" marks the defaults as written, so saved settings are never overwritten on later
        // launches.
        if (!PlayerPrefs.HasKey("InitOK"))			// first-run initialisation of the player preferences
        {
            PlayerPrefs.SetInt("InitOK", 1);       
            PlayerPrefs.SetInt("soundEnabled", 1);				//Enable the sound
            PlayerPrefs.SetInt("gfxEnabled", 1);

			PlayerPrefs.SetInt("bgIndex", 0);					// set the background theme to zero

            PlayerPrefs.SetInt("manualMove", 0);



            PlayerPrefs.SetString("GAME_LANGUAGE", "EN");       // set the language to English

            AudioListener.volume = 1.0f;						// set the sound at max volume
        }

        //Makes the game mode into single player mode
        PlayerPrefs.SetInt("singleMode", 1);


        // The volume follows the saved sound setting on each load: 1 gives full volume, anything
        // else mutes.
        if (PlayerPrefs.GetInt("soundEnabled") == 1)
        {
            AudioListener.volume = 1.0f;
        }
        else
        {
            AudioListener.volume = 0f;
        }


    }

    // Use this for initialization
    void Start () {

        Screen.sleepTimeout = SleepTimeout.NeverSleep;  // keep the screen from locking


        foreach(GameObject go in menuButtons)
        {
            // Each button starts fully transparent at x = -8, which is where bringIn starts its
            // fade and slide.
            go.GetComponent<Renderer>().material.color = new Color(go.GetComponent<Renderer>().material.color.r, go.GetComponent<Renderer>().material.color.g, go.GetComponent<Renderer>().material.color.b, 0);
            go.transform.localPosition = new Vector3(-8f, go.transform.localPosition.y, go.transform.localPosition.z);
        }
        logos[0].transform.localPosition = new Vector3(logos[0].transform.localPosition.x, logos[0].transform.localPosition.y, 8f);
        logos[1].transform.localPosition = new Vector3(logos[1].transform.localPosition.x, logos[1].transform.localPosition.y, -7f);

        // One entry per button (x = -8), then entries 5 and 6 for the titles' starting z. A sixth
        // and seventh button would share the titles' entries, and more than 10 overrun the array.
        menuItemsStartingPositions = new float[10];
        for (int i = 0; i < menuButtons.Length; i++)
        {
            menuItemsStartingPositions[i] = menuButtons[i].transform.localPosition.x;
        }
        menuItemsStartingPositions[5] = logos[0].transform.localPosition.z;
        menuItemsStartingPositions[6] = logos[1].transform.localPosition.z;

        animateObjects();

    }

    // starts the bring-in animation of all buttons and the titles
    void animateObjects()                      
    {
        for (int i = 0; i < menuButtons.Length; i++)
        {
            StartCoroutine(bringIn(i));
        }

        StartCoroutine(animateTitles(0));
        StartCoroutine(animateTitles(1));
    }

    IEnumerator bringIn(int _index)                    // fades in a menu button and slides it into place
    {
        // Each button starts later in turn, at index / 3.5 + 0.1 s: button 0 at 0.1 s, button 2 at
        // about 0.67 s.
        yield return new WaitForSeconds(_index / 3.5f + 0.1f);

        float t = 0;
        float alpha = 0;

        // t and alpha both grow by 1 per second, so each button takes about 1 s. finalPositionX
        // needs one entry per button.
        while (t <= 1)
        {

            t += Time.deltaTime * 1f;
            alpha += Time.deltaTime * 1f;
            menuButtons[_index].GetComponent<Renderer>().material.color = new Color(menuButtons[_index].GetComponent<Renderer>().material.color.r, menuButtons[_index].GetComponent<Renderer>().material.color.g, menuButtons[_index].GetComponent<Renderer>().material.color.b, alpha);
            menuButtons[_index].transform.localPosition = new Vector3(Mathf.SmoothStep(menuItemsStartingPositions[_index], finalPositionX[_index], t), menuButtons[_index].transform.localPosition.y, menuButtons[_index].transform.localPosition.z);

            yield return null;
        }
    }

    IEnumerator animateTitles(int _index)
    {
        float t = 0;

        // Only indices 0 and 1 animate; any other index returns at once.
        if (_index == 0)
        {
            yield return new WaitForSeconds(0.3f);

            while (t <= 1)
            {
                // Rate 0.75 takes about 1.33 s to reach z = 4.1; the second title's rate of 0.5
                // takes about 2 s to reach z = -5.
                t += Time.deltaTime * 0.75f;
                logos[_index].transform.localPosition = new Vector3(logos[_index].transform.localPosition.x, logos[_index].transform.localPosition.y, Mathf.SmoothStep(menuItemsStartingPositions[5], 4.1f, t));
                yield return null;
            }
        }
        else if (_index == 1)
        {
            yield return new WaitForSeconds(0.7f);

            while (t <= 1)
            {
                t += Time.deltaTime * 0.5f;
                logos[_index].transform.localPosition = new Vector3(logos[_index].transform.localPosition.x, logos[_index].transform.localPosition.y, Mathf.SmoothStep(menuItemsStartingPositions[6], -5f, t));
                yield return null;
            }
        }
    }

    // Update is called once per frame
    void Update () {
	
	}
}
