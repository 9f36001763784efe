/*
 * Runs one snakes-and-ladders match on a 100-cell board, for either two human players or one human
 * against the computer. Awake resets the static game state and reads the saved board index, mode
 * and manual-move choice from PlayerPrefs. It then fills the ladder, snake and star cell tables
 * and moves their models onto the board. Turns alternate by the parity of round: a tap on a dice,
 * or roundTurnManager itself in single mode, starts a turn coroutine that tumbles the dice, draws
 * a value, walks the bean cell by cell and then calls checkTarget. checkTarget resolves a finish,
 * ladder, snake, star or six bonus, each of which may call it again, and otherwise calls
 * changeTurn to advance round.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.Advertisements;
using Heyzap;

public class GlobalGameManager : MonoBehaviour {
    /// <summary>
    /// Filled with player 1's saved name when player 1 wins; it belongs to the panel shown through
    /// mywinner.
    /// </summary>
    public Text wintext;
    public GameObject mywinner;
    public GameObject mylooser;
    /// <summary>
    /// Set true in Awake and cleared the first time a finish ad is shown, so checkTarget shows at
    /// most one end-of-match ad even if it runs again afterwards.
    /// </summary>
    public bool adkey;
    // Basic start
    public GameObject player_1;
    public GameObject AI;
    /// <summary>
    /// Index 1 is used for the second bean and its GUI icon in single mode, index 0 for the bean in
    /// group mode, so at least two textures are needed.
    /// </summary>
    public Texture2D[] AITextures;

    public GameObject dice;
    public GameObject dice_2;
    /// <summary>
    /// Six face materials, indexed by the dice value minus one; both adjastDiceFace and
    /// randomizeDice need all six entries.
    /// </summary>
    public Material[] diceMats;

    public GameObject winPlane;
    public GameObject winPlaneText;

    public GameObject[] fireWorks;
    public GameObject starPrizeObject;
    public GameObject[] snakeWithElectricity;
    public GameObject backgroundPlane;
    public Texture2D[] backgroundTexture;
    public GameObject GUI_P1;
    public GameObject GUI_AI;
    public GameObject GUI_Circle;

    /// <summary>
    /// One marker per board cell in cell order, so entry n-1 is cell n. interpretTo reads its
    /// position as a movement target and highlightTargetCell toggles its renderer, so cells 1 to
    /// 100 need 100 entries.
    /// </summary>
    public GameObject[] dummyPositions;

    /// <summary>
    /// Scene models for the ladders, snakes and stars; Awake repositions them per board by index.
    /// Each array needs as many entries as the largest board uses: 5 ladders, 7 snakes and 9 stars.
    /// </summary>
    public GameObject[] ladderGO;
    public GameObject[] snakeGO;
    public GameObject[] starGO;

    public GameObject heartIcon;
    // Basic end

    // Dice number
    private static int round = 0;
    /// <summary>
    /// Set only by roundTurnManager from round. They choose which dice touchManager accepts and
    /// which dice face adjastDiceFace updates.
    /// </summary>
    private static bool playersTurn = false;
    private static bool enemysTurn = false;

    /// <summary>
    /// True while no roll or move is running. touchManager only starts a roll when this or
    /// sixPrizeFlag is set; the roll clears it, and only changeTurn or an overshoot sets it again.
    /// </summary>
    private static bool gameIsIdle = false;
    /// <summary>
    /// Last rolled values, 1 to 6. They also index diceMats (value minus one), so they must not be
    /// 0; Awake starts them at 1.
    /// </summary>
    private static int playerDice = 0;
    private static int AIDice = 0;

    /// <summary>
    /// Board cells 1 to 100 of each bean. They jump to the target before the walk animation starts,
    /// and change again when a ladder, snake or star moves the bean.
    /// </summary>
    private static int playerCell = 0;
    private static int AICell = 0;

    /// <summary>
    /// Set by checkTarget when a human rolls a six, so the same player's dice accepts another tap
    /// while gameIsIdle is still false; cleared on the next roll.
    /// </summary>
    private static bool sixPrizeFlag = false;

    /// <summary>
    /// Public static flag set once a bean reaches cell 100; Update stops calling touchManager while
    /// it is true.
    /// </summary>
    public static bool gameIsCompleted = false;

    // GFX
    private bool manualMove = false;

    public GameObject screenTextObject;
    /// <summary>
    /// Status message copied to screenTextObject every frame by showTexts, so coroutines change the
    /// display just by writing this string.
    /// </summary>
    private string outputText;

    // LADDERS in respect to cell numer
    private Vector2[] ladderCells;

    // SNAKES in respect to cell numer
    private Vector2[] snakeCells;

    // STARS in respect to cell numer
    private int[] starCells;

    // Single or group mode
    private static bool singleMode = false;

    // Audio
    public AudioClip diceRoll;
    public AudioClip snakeBite;
    public AudioClip ladderRide;
    public AudioClip starCell;
    public AudioClip starCellOk;
    public AudioClip starCellBad;
    public AudioClip winGame;
    public AudioClip loseGame;
    public AudioClip swipeSfx;

    /// <summary>
    /// Per-board counts set in Awake and used only to size ladderCells, snakeCells and starCells.
    /// </summary>
    private int totalLadders;
    private int totalSnakes;
    private int totalStars;

    /// <summary>
    /// Follows the moving touch in renderSlideTrail, placed at height 1 over the touched x/z.
    /// </summary>
    public GameObject slideTrailRenderer;
    public GameObject bubbleSplash;
    /// <summary>
    /// Last screen ray built by renderSlideTrail; touchManager builds its own local ray for the
    /// dice raycast.
    /// </summary>
    private Ray ray;

    // Manual move
    private static bool slideToMove = false;
    /// <summary>
    /// Distance between the two beans, recomputed every frame by preventZfightOnSameCell.
    /// </summary>
    private float distanceBetweenBeans;
    public Text loosetext;

    /// <summary>
    /// Lets renderSlideTrail spawn only one bubble per swipe. It is cleared on the first moved
    /// frame and set again once no touch is moving and the mouse is not released.
    /// </summary>
    private bool bubbleFlag = true;
    /// <summary>
    /// Seconds between face changes in randomizeDice; 15 changes at 0.05 s give about 0.75 s of
    /// tumbling.
    /// </summary>
    private float delay = 0.05f;

    /// <summary>
    /// Every static field is reset here because statics keep their values across scene reloads.
    /// Only after that are PlayerPrefs read and the board built.
    /// </summary>
    void Awake() {
        adkey = true;
        round = 1;
        outputText = "Start...";
        gameIsIdle = true;
        playerDice = 1;
        AIDice = 1;
        playerCell = 1;
        AICell = 1;
        sixPrizeFlag = false;
        gameIsCompleted = false;
        Application.targetFrameRate = 60;

        // Starts the turn marker on player 1's side; roundTurnManager moves it between this x of
        // -0.06 and -2.6.
        GUI_Circle.transform.localPosition=new Vector3(-0.06f,-0.1f,-0.78f);
        // PlayerPrefs.GetInt returns 0 for a missing key, so with no saved choice the match runs
        // in group mode with two human players.
        if (PlayerPrefs.GetInt("singleMode")==1){
            singleMode=true;
        }else{
            singleMode=false;
        }

        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // Hidden by default; only board 2 turns it on below.
        heartIcon.SetActive(false);

        // bgIndex chooses both the background texture and the board layout, so backgroundTexture
        // needs an entry for every saved index. A missing key gives 0, which selects board 0.
        int bgIndex = PlayerPrefs.GetInt("bgIndex");
        backgroundPlane.GetComponent<Renderer>().material.mainTexture = backgroundTexture[bgIndex];

        // Each case is one board. ladderCells and snakeCells hold (from, to) cell pairs in x and
        // y, and starCells holds single cells. The matching models are moved so they sit over
        // those cells. Ladders always go up (x less than y) and snakes down (x greater than y).
        switch (bgIndex) {
            case 0:
                totalLadders = 5;
                totalSnakes = 5;
                totalStars = 4;
                
                //Ladder
                ladderCells = new Vector2[totalLadders];
                // Example: landing on cell 6 sends the bean up to 27 through riseByLadder.
                ladderCells[0] = new Vector2(6f, 27f);
                ladderCells[1] = new Vector2(17f, 39f);
                ladderCells[2] = new Vector2(36f, 55f);
                ladderCells[3] = new Vector2(57f, 77f);
                ladderCells[4] = new Vector2(89f, 93f);
                
                ladderGO[0].transform.position=new Vector3(0.74f, 0.03f, -1.87f);
                ladderGO[1].transform.position=new Vector3(-1.77f, 0.02f, -0.87f);
                ladderGO[2].transform.position=new Vector3(0.13f, 0.03f, 0.79f);
                ladderGO[3].transform.position=new Vector3(-0.99f, 0.03f, 2.67f);
                ladderGO[4].transform.position=new Vector3(2.21f, 0.03f, 5.05f);

                //Snake                
                snakeCells = new Vector2[totalSnakes];
                // Example: landing on cell 29 sends the bean down to 16 through biteBySnake.
                snakeCells[0] = new Vector2(29f, 16f);
                snakeCells[1] = new Vector2(45f, 19f);
                snakeCells[2] = new Vector2(73f, 54f);
                snakeCells[3] = new Vector2(79f, 62f);
                snakeCells[4] = new Vector2(99f, 76f);

                snakeGO[0].transform.position=new Vector3(1.14f, 0.03f, -0.72f);
                snakeGO[1].transform.position=new Vector3(-1.45f, 0.03f, -0.41f);
                snakeGO[2].transform.position=new Vector3(-1.77f, 0.03f, 4.55f);
                snakeGO[3].transform.position=new Vector3(-2.58f, 0.03f, 3.24f);
                snakeGO[4].transform.position=new Vector3(2.01f, 0.03f, 2.71f);

                //Star
                starCells = new int[totalStars];
                // A bean that stops on one of these cells goes through starCellFortune.
                starCells[0] = 8;
                starCells[1] = 25;
                starCells[2] = 58;
                starCells[3] = 96;
                
                starGO[0].transform.position=new Vector3(1.81f, 0.03f, -2.72f);
                starGO[1].transform.position=new Vector3(-0.3f, 0.03f, -0.95f);
                starGO[2].transform.position=new Vector3(-1.73f, 0.03f, 1.82f);
                starGO[3].transform.position=new Vector3(-0.32f, 0.03f, 5.47f);

				break;
            case 1:
                totalLadders = 5;
                totalSnakes = 5;
                totalStars = 4;
                
                //Ladder
                ladderCells = new Vector2[totalLadders];
                ladderCells[0] = new Vector2(22f, 43f);
                ladderCells[1] = new Vector2(32f, 54f);
                ladderCells[2] = new Vector2(59f, 78f);
                ladderCells[3] = new Vector2(74f, 94f);
                // Entries need not be sorted by cell, because checkTarget scans the whole array.
                ladderCells[4] = new Vector2(6f, 16f);

                ladderGO[0].transform.position=new Vector3(-2.03f, 0.03f, -0.04f);
                ladderGO[1].transform.position=new Vector3(1.77f, 0.02f, 0.94f);
                ladderGO[2].transform.position=new Vector3(-2.03f, 0.03f, 2.81f);
                ladderGO[3].transform.position=new Vector3(1.08f, 0.03f, 4.57f);
                ladderGO[4].transform.position=new Vector3(0.04f, 0.03f, -2.35f);
                
                //Snake                
                snakeCells = new Vector2[totalSnakes];
                snakeCells[0] = new Vector2(14f, 3f);
                snakeCells[1] = new Vector2(70f, 34f);
                snakeCells[2] = new Vector2(64f, 47f);
                snakeCells[3] = new Vector2(89f, 72f);
                snakeCells[4] = new Vector2(98f, 79f);

                snakeGO[0].transform.position=new Vector3(-0.18f, 0.03f, -1.74f);
                snakeGO[1].transform.position=new Vector3(2.28f, 0.03f, 1.42f);
                snakeGO[2].transform.position=new Vector3(-0.34f, 0.03f, 1.89f);
                snakeGO[3].transform.position=new Vector3(2.32f, 0.03f, 4.15f);
                snakeGO[4].transform.position=new Vector3(-1.5f, 0.03f, 4.58f);

                //Star
                starCells = new int[totalStars];
                starCells[0] = 11;
                starCells[1] = 35;
                starCells[2] = 67;
                starCells[3] = 82;
                
                starGO[0].transform.position=new Vector3(3.18f, 0.03f, -1.82f);
                starGO[1].transform.position=new Vector3(0.39f, 0.03f, -0f);
                starGO[2].transform.position=new Vector3(1.07f, 0.03f, 2.78f);
                starGO[3].transform.position=new Vector3(-2.45f, 0.03f, 4.56f);

				break;

            case 2:
                totalLadders = 5;
                totalSnakes = 5;
                totalStars = 4;
                
                //Ladder
                ladderCells = new Vector2[totalLadders];
                ladderCells[0] = new Vector2(9f, 30f);
                ladderCells[1] = new Vector2(26f, 44f);
                ladderCells[2] = new Vector2(41f, 62f);
                ladderCells[3] = new Vector2(54f, 74f);
                ladderCells[4] = new Vector2(76f, 84f);
                
                ladderGO[0].transform.position=new Vector3(2.89f, 0.03f, -1.73f);
                ladderGO[1].transform.position=new Vector3(-0.35f, 0.02f, -0f);
                ladderGO[2].transform.position=new Vector3(-2.81f, 0.03f, 1.86f);
                ladderGO[3].transform.position=new Vector3(1.11f, 0.02f, 2.68f);
                ladderGO[4].transform.position=new Vector3(-0.77f, 0.03f, 4.15f);


                //Snake                
                snakeCells = new Vector2[totalSnakes];
                snakeCells[0] = new Vector2(52f, 45f);
                snakeCells[1] = new Vector2(32f, 6f);
                snakeCells[2] = new Vector2(39f, 16f);
                snakeCells[3] = new Vector2(99f, 82f);
                snakeCells[4] = new Vector2(96f, 77f);

                snakeGO[0].transform.position=new Vector3(1.15f, 0.03f, 1.87f);
                snakeGO[1].transform.position=new Vector3(1.48f, 0.03f, -1.28f);
                snakeGO[2].transform.position=new Vector3(-1.75f, 0.03f, -0.96f);
                snakeGO[3].transform.position=new Vector3(-2.59f, 0.03f, 5.03f);
                snakeGO[4].transform.position=new Vector3(-0.09f, 0.02f, 4.59f);
                
                //Star
                starCells = new int[totalStars];
                starCells[0] = 18;
                starCells[1] = 7;
                starCells[2] = 56;
                starCells[3] = 93;
                
                starGO[0].transform.position=new Vector3(-1.71f, 0.03f, -1.85f);
                starGO[1].transform.position=new Vector3(1.1f, 0.03f, -2.72f);
                starGO[2].transform.position=new Vector3(-0.32f, 0.03f, 1.84f);
                starGO[3].transform.position=new Vector3(1.8f, 0.03f, 5.44f);

                // Only board 2 shows the heart icon.
                heartIcon.SetActive(true);
				break;

            case 3:
                totalLadders = 5;
                // This board has six snakes, so snakeGO needs at least six entries.
                totalSnakes = 6;
                totalStars = 4;
                
                //Ladder
                ladderCells = new Vector2[totalLadders];
                ladderCells[0] = new Vector2(3f, 24f);
                ladderCells[1] = new Vector2(13f, 35f);
                ladderCells[2] = new Vector2(38f, 57f);
                ladderCells[3] = new Vector2(55f, 75f);
                ladderCells[4] = new Vector2(85f, 97f);
                
                ladderGO[0].transform.position=new Vector3(-1.38f, 0.03f, -1.79f);
                ladderGO[1].transform.position=new Vector3(1.03f, 0.02f, -0.92f);
                ladderGO[2].transform.position=new Vector3(-1.35f, 0.03f, 0.87f);
                ladderGO[3].transform.position=new Vector3(0.35f, 0.02f, 2.65f);
                ladderGO[4].transform.position=new Vector3(-0.69f, 0.03f, 4.92f);

                //Snake                
                snakeCells = new Vector2[totalSnakes];
                snakeCells[0] = new Vector2(15f, 2f);
                snakeCells[1] = new Vector2(64f, 40f);
                snakeCells[2] = new Vector2(54f, 31f);
                snakeCells[3] = new Vector2(89f, 72f);
                snakeCells[4] = new Vector2(95f, 76f);
                snakeCells[5] = new Vector2(99f, 77f);
                
                snakeGO[0].transform.position=new Vector3(-0.92f, 0.03f, -1.66f);
                snakeGO[1].transform.position=new Vector3(-2.07f, 0.03f, 1.49f);
                snakeGO[2].transform.position=new Vector3(1.78f, 0.03f, 0.94f);
                snakeGO[3].transform.position=new Vector3(2.27f, 0.03f, 4.19f);
                snakeGO[4].transform.position=new Vector3(0.62f, 0.02f, 4.55f);
                snakeGO[5].transform.position=new Vector3(-2.27f, 0.02f, 4.58f);
                
                //Star
                starCells = new int[totalStars];
                starCells[0] = 16;
                starCells[1] = 32;
                starCells[2] = 62;
                starCells[3] = 93;
                
                starGO[0].transform.position=new Vector3(-0.33f, 0.03f, -1.88f);
                starGO[1].transform.position=new Vector3(2.52f, 0.03f, -0.05f);
                starGO[2].transform.position=new Vector3(-2.41f, 0.03f, 2.73f);
                starGO[3].transform.position=new Vector3(1.8f, 0.03f, 5.47f);
				break;

            case 4:
                totalLadders = 5;
                totalSnakes = 7;
                // Board 4 has the largest counts: seven snakes and nine stars. These set the
                // minimum sizes of snakeGO and starGO.
                totalStars = 9;
                
                //Ladder
                ladderCells = new Vector2[totalLadders];
                ladderCells[0] = new Vector2(3f, 24f);
                ladderCells[1] = new Vector2(28f, 46f);
                ladderCells[2] = new Vector2(40f, 59f);
                ladderCells[3] = new Vector2(66f, 86f);
                ladderCells[4] = new Vector2(56f, 64f);
                
                ladderGO[0].transform.position=new Vector3(-1.33f, 0.03f, -1.79f);
                ladderGO[1].transform.position=new Vector3(1.01f, 0.02f, 0.11f);
                ladderGO[2].transform.position=new Vector3(-2.85f, 0.03f, 0.87f);
                ladderGO[3].transform.position=new Vector3(0.35f, 0.02f, 3.62f);
                ladderGO[4].transform.position=new Vector3(-0.66f, 0.03f, 2.27f);

                //Snake                
                snakeCells = new Vector2[totalSnakes];
                snakeCells[0] = new Vector2(90f, 75f);
                snakeCells[1] = new Vector2(32f, 7f);
                snakeCells[2] = new Vector2(22f, 5f);
                snakeCells[3] = new Vector2(96f, 85f);
                snakeCells[4] = new Vector2(76f, 57f);
                snakeCells[5] = new Vector2(68f, 50f);
                // The longest drop on this board: a bean that stops on 99 falls to 23.
                snakeCells[6] = new Vector2(99f, 23f);
                
                snakeGO[0].transform.position=new Vector3(1.83f, 0.03f, 4.61f);
                snakeGO[1].transform.position=new Vector3(1.82f, 0.03f, -1.28f);
                snakeGO[2].transform.position=new Vector3(-1.77f, 0.03f, -1.78f);
                snakeGO[3].transform.position=new Vector3(-0.51f, 0.03f, 5.09f);
                snakeGO[4].transform.position=new Vector3(-0.16f, 0.02f, 2.71f);
                snakeGO[5].transform.position=new Vector3(1.93f, 0.02f, 1.8f);
                snakeGO[6].transform.position=new Vector3(-2.3f, 0.02f, 2.32f);
                
                //Star
                starCells = new int[totalStars];
                starCells[0] = 8;
                starCells[1] = 16;
                starCells[2] = 27;
                starCells[3] = 36;
                starCells[4] = 48;
                starCells[5] = 58;
                starCells[6] = 73;
                starCells[7] = 83;
                starCells[8] = 92;
                
                starGO[0].transform.position=new Vector3(1.79f, 0.03f, -2.7f);
                starGO[1].transform.position=new Vector3(-0.32f, 0.03f, -1.83f);
                starGO[2].transform.position=new Vector3(1.09f, 0.03f, -0.97f);
                starGO[3].transform.position=new Vector3(-0.32f, 0.02f, -0.04f);
                starGO[4].transform.position=new Vector3(1.82f, 0.02f, 0.85f);
                starGO[5].transform.position=new Vector3(-1.75f, 0.02f, 1.81f);
                starGO[6].transform.position=new Vector3(1.83f, 0.02f, 3.65f);
                starGO[7].transform.position=new Vector3(-1.75f, 0.02f, 4.61f);
                starGO[8].transform.position=new Vector3(2.55f, 0.02f, 5.46f);
				break;

            // Any other bgIndex sets up no cell tables and moves no models.
            default:
				break;
		}

        // In single mode the second bean and its GUI icon both take the computer texture. Group
        // mode changes only the bean and leaves the icon as it is.
        if (singleMode){
            AI.GetComponent<Renderer>().material.mainTexture=AITextures[1];
            GUI_AI.GetComponent<Renderer>().material.mainTexture=AITextures[1];
        }else{
            AI.GetComponent<Renderer>().material.mainTexture=AITextures[0];
        }

        // Same PlayerPrefs rule: a missing key gives 0 and automatic walking.
        if(PlayerPrefs.GetInt("manualMove")==1){
            manualMove=true;
        }else{
            manualMove=false;
        }
    }

    // Use this for initialization
    void Start () {
        // Ads are prefetched first. roundTurnManager then runs with round still 1 from Awake, so
        // player 1 is always announced first.
        HZInterstitialAd.Fetch();
        HZIncentivizedAd.Fetch();
        roundTurnManager();
    }

    void HandleShowResult (ShowResult result)
    {
        if(result==ShowResult.Finished){
        }
    }

    // Update is called once per frame
    void Update () {

        // Input is ignored once a match ends, but the text, bean separation, dice faces and swipe
        // tracking keep running every frame.
        if (!gameIsCompleted){
            touchManager();
        }
        showTexts();
        preventZfightOnSameCell();
        adjastDiceFace();
        renderSlideTrail();
    }

    /// <summary>
    /// Turns touch and mouse state into slideToMove, which the manual-walk coroutines poll. It is
    /// true while the first touch is moving, or on the single frame the mouse button is released,
    /// and false otherwise. A moving touch also moves the trail object and, on the first moved
    /// frame of a swipe, spawns one bubble when gfxActivator.gfxActiveFlag is 1.
    /// </summary>
    void renderSlideTrail(){
        if (Input.touches.Length > 0 && Input.touches[0].phase == TouchPhase.Moved) {
            ray=Camera.main.ScreenPointToRay(Input.touches[0].position);
            
            if(bubbleFlag){
                if(gfxActivator.gfxActiveFlag==1){
                    Instantiate(bubbleSplash,new Vector3(ray.origin.x, 1, ray.origin.z), Quaternion.Euler(new Vector3(0, 180, 0)));
                }
                bubbleFlag=false;
            }
            slideToMove=true;
            slideTrailRenderer.transform.position=new Vector3(ray.origin.x, 1, ray.origin.z);
        }else if(Input.GetMouseButtonUp(0)){
            ray=Camera.main.ScreenPointToRay(Input.mousePosition);
            slideToMove=true;
        }else{
            bubbleFlag=true;
            slideToMove=false;
        }
    }

    /// <summary>
    /// Runs every frame and maps the stored value of the side whose turn it is to
    /// diceMats[value-1]. The other side's dice keeps whatever face it last had.
    /// </summary>
    void adjastDiceFace(){
        if(playersTurn){
            dice.GetComponent<Renderer>().material=diceMats[playerDice-1];
        }else{
            dice_2.GetComponent<Renderer>().material=diceMats[AIDice-1];
        }
    }

    /// <summary>
    /// Shows 15 random faces, one per delay, so a caller that yields on this waits about 15 × 0.05
    /// = 0.75 s before the real value is drawn. Integer Random.Range excludes the upper bound,
    /// giving indices 0 to 5.
    /// </summary>
    IEnumerator randomizeDice(GameObject _dice){
        int i=0;
        while(i<15){
            _dice.GetComponent<Renderer>().material=diceMats[Random.Range(0,6)];
            yield return new WaitForSeconds(delay);
            i++;
        }
    }

    /// <summary>
    /// When the beans are within 0.1 units, as they are on the same cell marker, it moves them
    /// apart. Player 1 moves by (+0.075, 0, +0.18) and the second bean by (-0.025, 0, -0.075). That
    /// leaves a relative offset of (0.1, 0.255), about 0.27 units, so the check stops firing on the
    /// next frame.
    /// </summary>
    void preventZfightOnSameCell(){
        distanceBetweenBeans=Vector3.Distance(player_1.transform.position, AI.transform.position);
        if (distanceBetweenBeans<0.1f){
            player_1.transform.position += new Vector3(0.075f,0f,0.18f);
            AI.transform.position -= new Vector3(0.025f, 0f, 0.075f);
        }
    }

    /// <summary>
    /// A mouse-button release whose raycast hits the object named Dice starts player 1's roll. A
    /// hit on Dice_2 starts the second side's roll, but only in group mode; in single mode that
    /// side is rolled by roundTurnManager or checkTarget instead. Each path clears gameIsIdle and
    /// sixPrizeFlag before starting, so more taps are ignored until the turn resolves.
    /// </summary>
    void touchManager() {
        // Either flag allows a roll: gameIsIdle at a normal turn start, or sixPrizeFlag for the
        // bonus roll after a six, which happens while gameIsIdle is still false.
        if(((Input.GetMouseButtonUp(0) && playersTurn && gameIsIdle) || (Input.GetMouseButtonUp(0) && playersTurn && sixPrizeFlag))){
            RaycastHit hit;
            Ray ray=Camera.main.ScreenPointToRay(Input.mousePosition);
            if(Physics.Raycast(ray, out hit)){
                // The dice is matched by GameObject name, so the scene objects must keep the exact
                // names Dice and Dice_2.
                if(hit.transform.gameObject.name=="Dice"){
                    playSFX(diceRoll);
                    sixPrizeFlag = false;
                    gameIsIdle = false;
                    StartCoroutine(manageUsersTurn());
                }
            }
        }

        if(((Input.GetMouseButtonUp(0) && enemysTurn && gameIsIdle && !singleMode) || (Input.GetMouseButtonUp(0) && enemysTurn && sixPrizeFlag && !singleMode))){
            RaycastHit hit;
            Ray ray=Camera.main.ScreenPointToRay(Input.mousePosition);
            if(Physics.Raycast(ray, out hit)){
                if(hit.transform.gameObject.name=="Dice_2"){
                    playSFX(diceRoll);
                    sixPrizeFlag = false;
                    gameIsIdle = false;
                    StartCoroutine(manageAITurn());
                }
            }
        }

	}

    // Player 1 Dice and movement 
    IEnumerator manageUsersTurn(){
        // Player 1's turn: it tumbles the dice and draws 1 to 6, since integer Random.Range
        // excludes 7. Then it either gives up the turn or records the target and starts the walk.
        // Finishing needs an exact roll: at cell 97, cellRemained is 3, so a 4, 5 or 6 costs the
        // turn after a 1 s pause and the bean stays where it is.
        outputText=LanguageManager.Translate("LANG_ROLL_WAIT");

        yield return StartCoroutine(randomizeDice(dice));
        playerDice = Random.Range(1, 7);

        int cellRemained=100-playerCell;
        if(playerDice>cellRemained){
            outputText=LanguageManager.Translate("LANG_OOPS_OPEN")+playerDice+LanguageManager.Translate("LANG_BIG_CLOSE");
            yield return new WaitForSeconds(1f);
            // An overshoot never reaches checkTarget, so even a 6 earns no bonus here. The turn is
            // passed directly, the same way changeTurn does it.
            gameIsIdle = true;
            round++;
            roundTurnManager();
            yield break;
        }
        if (playerDice == 6) {
            outputText = LanguageManager.Translate("LANG_WOW_OPEN") + playerDice + LanguageManager.Translate("LANG_WOW_CLOSE");
        } else {
            outputText = PlayerPrefs.GetString("player1name")+"  got   " + playerDice + LanguageManager.Translate("LANG_YOUGOT_CLOSE");
        }

        // playerCell is set to the target now, before the bean moves, and checkTarget later reads
        // it. Example: from 4 with a 3, the bean walks 4 to 5 to 6 to 7 while playerCell already
        // holds 7.
        int currentCell = playerCell;
        int targetCell = currentCell + playerDice;
        playerCell = targetCell;

        // Lights the landing cell's marker; checkTarget turns it off again.
        highlightTargetCell(playerCell, true);

        // In manual mode the walk waits for a swipe; otherwise it starts at once.
        if(manualMove){
            StartCoroutine(startDelayedMove(currentCell, targetCell));
        }else{
            StartCoroutine(movePlayersBeanStepByStep(currentCell, targetCell));
        }
        
    }

    /// <summary>
    /// Shows or hides only the renderer of the marker for the 1-based cell, so the marker keeps its
    /// place for interpretTo.
    /// </summary>
    void highlightTargetCell(int _targetCell, bool _action){
        if(_action){
            dummyPositions[_targetCell-1].GetComponent<Renderer>().enabled = true;
        }else{
            dummyPositions[_targetCell-1].GetComponent<Renderer>().enabled = false;
        }

    }

    /// <summary>
    /// Waits frame by frame until slideToMove is set, then hands over to the manual walk. t grows
    /// by deltaTime/3000, so the loop runs out on its own only after about 3000 s of play; in that
    /// case no walk is started.
    /// </summary>
    IEnumerator startDelayedMove(int _currentCell, int _targetCell){
        float t = 0;
        while (t <=1){
            t += Time.deltaTime / 3000f;

            if (slideToMove){
                StartCoroutine(movePlayersBeanStepByStepManual(_currentCell, _targetCell));
                yield break;
            }
            yield return 0;
        }
    }

    /// <summary>
    /// Walks player 1 one cell at a time. Each step eases x and z from cell n to n+1 with
    /// SmoothStep while keeping y, and takes about 0.5 s because t grows by deltaTime × 2.
    /// SmoothStep clamps t above 1, so the last frame of each step lands exactly on the next
    /// marker, and a roll of 5 takes about 2.5 s.
    /// </summary>
    IEnumerator movePlayersBeanStepByStep(int _start, int _end ){
        int totalStep = _end - _start;

        int cnt = 0;
        while (cnt < totalStep){
            float t = 0;
            while ( t <= 1){
                t += Time.deltaTime * 2f;
                player_1.transform.position= new Vector3(Mathf.SmoothStep(interpretTo(_start + cnt).x, interpretTo(_start + cnt +1).x, t), player_1.transform.position.y, Mathf.SmoothStep(interpretTo(_start + cnt).z, interpretTo(_start + cnt +1).z, t));
                yield return 0;
            }
            cnt++;
        }

        // checkTarget, which ends or continues the turn, runs only if the bean finished within
        // 0.25 units of the target marker.
        if (Vector3.Distance(player_1.transform.position, interpretTo(_end))<0.25f){
            print ("Check Destination...");
            checkTarget ("__player_1");
        }
    }

    /// <summary>
    /// Works like the automatic walk, except that it waits for slideToMove before each cell step.
    /// Once a step has begun it finishes without further input, so one swipe frame or one mouse
    /// release moves the bean at least one cell.
    /// </summary>
    IEnumerator movePlayersBeanStepByStepManual(int _start, int _end ){
        int totalStep = _end - _start;

        int cnt = 0;
        while (cnt < totalStep){
            while (!slideToMove){
                yield return 0;
            }
            float t = 0;
            while ( t <= 1){
                t += Time.deltaTime * 2f;
                player_1.transform.position= new Vector3(Mathf.SmoothStep(interpretTo(_start + cnt).x, interpretTo(_start + cnt +1).x, t), player_1.transform.position.y, Mathf.SmoothStep(interpretTo(_start + cnt).z, interpretTo(_start + cnt +1).z, t));
                yield return 0;
            }
            cnt++;
        }

        if (Vector3.Distance(player_1.transform.position, interpretTo(_end))<0.25f){
            checkTarget ("__player_1");
        }
    }

    // Enemy Dice and movement 
    IEnumerator manageAITurn(){
        
        // The second side's turn, which mirrors manageUsersTurn with AIDice and AICell. In group
        // mode a Dice_2 tap starts it. In single mode roundTurnManager starts it, and checkTarget
        // starts it again after a six, with no tap involved.
        if(singleMode){
            outputText=LanguageManager.Translate("LANG_AI_ROLL_WAIT");
        }else{
            outputText=LanguageManager.Translate("LANG_ROLL_WAIT");
        }
        // The roll sound is played here because single-mode turns do not go through touchManager,
        // which plays it for taps.
        playSFX(diceRoll);
        yield return StartCoroutine(randomizeDice(dice_2));
        AIDice = Random.Range(1, 7);

        // Same exact-finish rule as player 1: a roll larger than the cells left passes the turn
        // without moving.
        int cellRemained=100-AICell;
        if(AIDice>cellRemained){
            outputText=LanguageManager.Translate("LANG_OOPS_OPEN")+AIDice+LanguageManager.Translate("LANG_BIG_CLOSE");
            
            yield return new WaitForSeconds(1f);
            gameIsIdle = true;
            round++;
            roundTurnManager();
            yield break;
        }
        if (AIDice == 6) {
            if(singleMode){
                outputText = LanguageManager.Translate("LANG_AI_GOT_OPEN") + AIDice + LanguageManager.Translate("LANG_ROLL_AGAIN_CLOSE");
            }else{
                outputText = PlayerPrefs.GetString("player2name")+"  "+AIDice + LanguageManager.Translate("LANG_ROLL_AGAIN_CLOSE");
            }
            
        } else if(singleMode) {
            outputText = LanguageManager.Translate("LANG_AI_GOT_OPEN")+AIDice+" ";
        }else{
            outputText = PlayerPrefs.GetString("player2name")+" Got"+AIDice+" ";
        }

        int currentCell = AICell;
        int targetCell = currentCell + AIDice;
        AICell = targetCell;

        highlightTargetCell(AICell, true);

        // Single mode always walks automatically; manualMove only applies when a human rolls this
        // dice.
        if(singleMode){
            StartCoroutine(moveAIBeanStepByStep(currentCell, targetCell));
        }else if (manualMove){
            StartCoroutine(startAIDelayedMove(currentCell, targetCell));
        }else{
            StartCoroutine(moveAIBeanStepByStep(currentCell, targetCell)); 
        }
        
    }

    /// <summary>
    /// Same swipe wait as startDelayedMove, but it starts the second bean's manual walk.
    /// </summary>
    IEnumerator startAIDelayedMove(int _currentCell, int _targetCell){
        float t = 0;
        while (t <=1){
            t += Time.deltaTime / 3000f;

            if (slideToMove){
                StartCoroutine(moveAIBeanStepByStepManual(_currentCell, _targetCell));
                yield break;
            }
            yield return 0;
        }
    }

    /// <summary>
    /// Automatic walk for the second bean. Its steps advance at deltaTime × 2.5, about 0.4 s per
    /// cell against 0.5 s for player 1, and it ends with the same 0.25-unit check before
    /// checkTarget.
    /// </summary>
    IEnumerator moveAIBeanStepByStep(int _start, int _end ){
        int totalStep = _end - _start;

        int cnt = 0;
        while (cnt < totalStep){
            float t = 0;
            while ( t <= 1){
                t += Time.deltaTime * 2.5f;
                AI.transform.position= new Vector3(Mathf.SmoothStep(interpretTo(_start + cnt).x, interpretTo(_start + cnt +1).x, t), AI.transform.position.y, Mathf.SmoothStep(interpretTo(_start + cnt).z, interpretTo(_start + cnt +1).z, t));
                yield return 0;
            }
            cnt++;
        }
        if (Vector3.Distance(AI.transform.position, interpretTo(_end))<0.25f){
            checkTarget ("__AI");
        }
    }

    /// <summary>
    /// Swipe-driven walk for the second bean. It is the same as player 1's manual walk and runs
    /// only in group mode with manualMove set.
    /// </summary>
    IEnumerator moveAIBeanStepByStepManual(int _start, int _end ){
        int totalStep = _end - _start;

        int cnt = 0;
        while (cnt < totalStep){
            while (!slideToMove){
                yield return 0;
            }
            float t = 0;
            while ( t <= 1){
                t += Time.deltaTime * 2f;
                AI.transform.position= new Vector3(Mathf.SmoothStep(interpretTo(_start + cnt).x, interpretTo(_start + cnt +1).x, t), AI.transform.position.y, Mathf.SmoothStep(interpretTo(_start + cnt).z, interpretTo(_start + cnt +1).z, t));
                yield return 0;
            }
            cnt++;
        }

        if (Vector3.Distance(AI.transform.position, interpretTo(_end))<0.25f){
            checkTarget ("__AI");
        }
    }

    /// <summary>
    /// Alternates between two ad paths using the stored aliloose1 value. A value of 0, or a missing
    /// key, shows the interstitial through the object tagged "ads" and stores 1. A value of 1 shows
    /// a Unity Ads video and stores 0. Any other stored value shows nothing.
    /// </summary>
    public void showloadingad() {
        if (PlayerPrefs.GetInt("aliloose1") == 0) {
            PlayerPrefs.SetInt("aliloose1", 1);
            GameObject.FindGameObjectWithTag("ads").GetComponent<GoogleMobileAdsDemoScript>().ShowIntersitial();
        } else if (PlayerPrefs.GetInt("aliloose1") == 1) {
            PlayerPrefs.SetInt("aliloose1", 0);
            Advertisement.Show();
        }
    }

    /// <summary>
    /// Every movement coroutine ends by calling this to resolve the cell just reached and decide
    /// what happens next. The order matters: a finish at 100 comes first, then ladders, snakes and
    /// stars, then the six bonus, and only if none of these returns does the turn change. Ladders,
    /// snakes and stars animate, update the cell and call this again.
    /// </summary>
    void checkTarget(string _gamer){
        // Both cells are tested whatever _gamer is, and player 1 reaching 100 is checked first.
        if (playerCell==100){
            // Shows a Unity Ads video if one is ready, otherwise the Heyzap interstitial; clearing
            // adkey keeps this to once per match.
            if (adkey){
                if (Advertisement.IsReady()){
                    Advertisement.Show();
                }else{
                    HZInterstitialAd.Show();
                }
                adkey = false;
            }
            // gameIsCompleted stops touchManager, and no turn change follows, so play stays
            // stopped.
            gameIsCompleted = true;
            StartCoroutine(gameIsFinished("win"));
            highlightTargetCell(playerCell, false);
            return;
        }
        if (AICell==100){
                if (adkey){
                    showloadingad();
                    adkey = false;
                }
            gameIsCompleted = true;
            StartCoroutine(gameIsFinished("lose"));
            highlightTargetCell(AICell, false);
            return;
        }
        // check if target has a ladder ride.......
        for (int i=0; i<ladderCells.Length; i++){
            if (playerCell==ladderCells[i].x){
                highlightTargetCell(playerCell, false);
                StartCoroutine(riseByLadder(player_1, ladderCells[i]));
                return;
            }else if(AICell==ladderCells[i].x){
                highlightTargetCell(AICell, false);
                StartCoroutine(riseByLadder(AI, ladderCells[i]));
                return;
            }

        }

        // check if target is bitten by a snake
        for (int i=0; i<snakeCells.Length; i++){
            if (playerCell==snakeCells[i].x){
                highlightTargetCell(playerCell, false);
                StartCoroutine(biteBySnake(player_1, snakeCells[i]));
                return;
            }else if(AICell==snakeCells[i].x){
                highlightTargetCell(AICell, false);
                StartCoroutine(biteBySnake(AI, snakeCells[i]));
                return;
            }
        }
        //check on star cell
        for (int i=0; i<starCells.Length; i++){
            if (playerCell==starCells[i]){
                highlightTargetCell(playerCell, false);
                StartCoroutine(starCellFortune(player_1, starCells[i]));
                return;
            }else if(AICell==starCells[i]){
                highlightTargetCell(AICell, false);
                StartCoroutine(starCellFortune(AI, starCells[i]));
                return;
            }
        }
        
        // Reached only when the bean stopped on a plain cell. The dice value is still stored, so a
        // six that first went up a ladder also earns the bonus. In single mode the computer rolls
        // again at once. Human players get sixPrizeFlag, so their dice accepts another tap while
        // gameIsIdle stays false.
        switch (_gamer){
            case "__AI":
                if (AIDice == 6){
                    if(singleMode){
                        highlightTargetCell(AICell, false);
                        outputText=LanguageManager.Translate("LANG_AI_ROLL_AGAIN");
                        StartCoroutine(manageAITurn());
                    }else{
                        highlightTargetCell(AICell, false);
                        outputText=PlayerPrefs.GetString("player2name")+"'s  Turn";
                        sixPrizeFlag = true;
                    }
                    
                    return;
                }
                break;
            case "__player_1":
                if (playerDice==6){
                    highlightTargetCell(playerCell, false);
                    outputText=PlayerPrefs.GetString("player1name")+"  Roll Again";
                    sixPrizeFlag = true;
                    return;
                }
                break;
            case "__player_2":
            break;
        }

        //finally.. change turn
        print ("Change turns....");
        // Both markers are hidden here because either one could still be lit.
        highlightTargetCell(playerCell, false);
        highlightTargetCell(AICell, false);
        changeTurn();
    }

    /// <summary>
    /// Ends a turn. It reopens input and advances round so its parity flips, and roundTurnManager
    /// then sets up the other side.
    /// </summary>
    void changeTurn(){
        gameIsIdle = true;
        round++;
        roundTurnManager();
    }

    /// <summary>
    /// Star effect: it picks forward (0) or back (1) with equal odds and a distance of 1 to 6,
    /// spawns the prize effect above the cell and stores the signed amount. After 2.5 s it slides
    /// the bean to the new cell in about 1.3 s, since t grows by deltaTime × 0.75, and calls
    /// checkTarget from there. Example: star 58 with back 4 ends on 54, and 54 is then checked for
    /// a ladder, snake or star.
    /// </summary>
    IEnumerator starCellFortune(GameObject _gamer, int _start){
        outputText=LanguageManager.Translate("LANG_WHAT_HAPPEN");
        playSFX(starCell);
        int attributeToApply=Random.Range(0,2);
        int attributePower=Random.Range(1,7);
        // At cell 96 the distance is limited to 1 to 4, so a forward move ends at 100 at most.
        if (_start ==96){
            attributePower=Random.Range(1,5);
        }
        
        Instantiate(starPrizeObject,new Vector3(interpretTo(_start).x, 1, interpretTo(_start).z), Quaternion.Euler(new Vector3(0, 180, 0)));

        // 0--prizePlus  1--prizeMinus
        if (attributeToApply==0){
            // starPrize.point receives the signed result: +power for forward, -power for back.
            starPrize.point=attributePower;
        }else if (attributeToApply==1){
            starPrize.point=-1*attributePower;
        }
        yield return new WaitForSeconds(2.5f);

        switch (attributeToApply){
            case 0:
                outputText=LanguageManager.Translate("LANG_MOVE_OPEN")+attributePower+LanguageManager.Translate("LANG_BLOCK_FORW_CLOSE");
                playSFX(starCellOk);
                float t = 0;
                while (t <= 1){
                    t += Time.deltaTime *0.75f ;
                        _gamer.transform.position= new Vector3(Mathf.SmoothStep(interpretTo(_start).x, interpretTo(_start+attributePower).x, t), _gamer.transform.position.y, Mathf.SmoothStep(interpretTo(_start).z, interpretTo(_start+attributePower).z, t));
                    yield return 0;
                }
                // The cell is updated and checked only if the bean arrived within 0.25 units. The
                // GameObject name chooses which cell variable changes, so the beans must be named
                // __AI and __player_1.
                if (Vector3.Distance(_gamer.transform.position, interpretTo(_start+attributePower))<0.25f){
                    if (_gamer.name=="__AI"){
                        AICell=_start+attributePower;
                        checkTarget ("__AI");
                    }else if(_gamer.name=="__player_1"){
                        playerCell=_start+attributePower;
                        checkTarget ("__player_1");
                    }                        
                }
                yield break;
            case 1:
                outputText=LanguageManager.Translate("LANG_MOVE_OPEN")+attributePower+LanguageManager.Translate("LANG_BLOCK_BACK_CLOSE");
                playSFX(starCellBad);
                float t2 = 0;
                while (t2 <= 1){
                    t2 += Time.deltaTime *0.75f ;
                        _gamer.transform.position= new Vector3(Mathf.SmoothStep(interpretTo(_start).x, interpretTo(_start-attributePower).x, t2), _gamer.transform.position.y, Mathf.SmoothStep(interpretTo(_start).z, interpretTo(_start-attributePower).z, t2));
                    yield return 0;
                }
                if (Vector3.Distance(_gamer.transform.position, interpretTo(_start-attributePower))<0.25f){
                    if (_gamer.name=="__AI"){
                        AICell=_start-attributePower;
                        checkTarget ("__AI");
                    }else if(_gamer.name=="__player_1"){
                        playerCell=_start-attributePower;
                        checkTarget ("__player_1");
                    }  
                }
                break;
        }
    }

    /// <summary>
    /// Slides the bean straight from the ladder's bottom cell to its top in about 1.3 s, then
    /// stores the top cell and calls checkTarget, which may award a six bonus or change turns. The
    /// Vector2 holds the cell numbers as floats, and they are cast back to int here.
    /// </summary>
    IEnumerator riseByLadder (GameObject _gamer, Vector2 _fromTo){
        int _from = (int)_fromTo.x;
        int _to = (int)_fromTo.y;
        outputText=LanguageManager.Translate("LANG_HIT_JACKPOT");
        playSFX(ladderRide);
        float t = 0;
        while (t <= 1){
            t += Time.deltaTime *0.75f ;
                _gamer.transform.position= new Vector3(Mathf.SmoothStep(interpretTo(_from).x, interpretTo(_to).x, t), _gamer.transform.position.y, Mathf.SmoothStep(interpretTo(_from).z, interpretTo(_to).z, t));
            yield return 0;
        }

        //when player/Ai safely reach destination
        if (Vector3.Distance(_gamer.transform.position, interpretTo(_to))<0.25f){
            if (_gamer.name=="__AI"){
                AICell=_to;
                checkTarget ("__AI");
            }else if(_gamer.name=="__player_1"){
                playerCell=_to;
                checkTarget ("__player_1");
            }  
        }
    }

    /// <summary>
    /// Same slide as riseByLadder, but from the snake's head cell down to its tail. Example: (29,
    /// 16) moves the bean from 29 to 16 and sets its cell to 16.
    /// </summary>
    IEnumerator biteBySnake (GameObject _gamer, Vector2 _fromTo){
        int _from = (int)_fromTo.x;
        int _to = (int)_fromTo.y;
        outputText=LanguageManager.Translate("LANG_SNAKE_BITE");
        playSFX(snakeBite);
        float t = 0;
        while (t <= 1){
            t += Time.deltaTime *0.75f ;
                _gamer.transform.position= new Vector3(Mathf.SmoothStep(interpretTo(_from).x, interpretTo(_to).x, t), _gamer.transform.position.y, Mathf.SmoothStep(interpretTo(_from).z, interpretTo(_to).z, t));
            yield return 0;
        }

        //when player/Ai safely reach destination
        if (Vector3.Distance(_gamer.transform.position, interpretTo(_to))<0.25f){
            if (_gamer.name=="__AI"){
                AICell=_to;
                checkTarget ("__AI");
            }else if(_gamer.name=="__player_1"){
                playerCell=_to;
                checkTarget ("__player_1");
            }
        }
    }

    void showTexts(){
        // Copies the current message every frame, so the last value written by any coroutine is
        // what the player sees.
        screenTextObject.GetComponent<TextMesh>().text=outputText;
    }

    void roundTurnManager(){
        
        // Works out whose turn it is from round parity: odd rounds (1, 3, ...) give player 1 the
        // turn and even rounds the second side. It moves the turn marker and sets the message. In
        // single mode it starts the computer's roll directly; otherwise it waits for a Dice_2 tap.
        int playerCheck=round%2;
        //The First Player..
        if (playerCheck==1){
            
            playersTurn=true;
            enemysTurn=false;
            GUI_Circle.transform.localPosition=new Vector3(-0.06f,-0.1f,-0.78f);
            outputText=PlayerPrefs.GetString("player1name")+"'s  Turn";
            
        }else{ //The Second Player... 
            playersTurn=false;
            enemysTurn=true;
            GUI_Circle.transform.localPosition=new Vector3(-2.6f,-0.1f,-0.78f);
            if(singleMode){
                outputText=LanguageManager.Translate("LANG_AI_TURN");
                StartCoroutine(manageAITurn());
            }else{
                outputText=PlayerPrefs.GetString("player2name")+"'s Turn";
            }    
            
        }
    }

    // win or lost then show corresponding results.....
    IEnumerator gameIsFinished(string _state){
        // Shows the result panel, turns off the camera's audio source and plays the ending clip,
        // then waits about one second. After that it fires five random fireworks 0.3 s apart at a
        // random x in [-3, 3] and z in [-5, 5]. A single-mode loss gets the lose clip and no
        // fireworks; a second human winning gets the win clip and fireworks.
        switch (_state){
            case "win":
                mywinner.SetActive(true);
                outputText=LanguageManager.Translate("LANG_GAME_FINISHED");

                Camera.main.GetComponent<AudioSource>().enabled=false ;
                playSFX(winGame);
                
                wintext.text=PlayerPrefs.GetString("player1name")+"  Won";

                float t = 0;
                while (t < 1) {
                    t += Time.deltaTime*1f;
                    yield return 0;
                }

                for( int i = 0; i< 5; i++){
                    Instantiate(fireWorks[Random.Range(0, fireWorks.Length)],new Vector3(Random.Range(-3.0f, 3.0f), 3, Random.Range(-5.0f,5.0f)), transform.rotation);
                    yield return new WaitForSeconds(.3f);
                }
                
                yield break;
            case "lose":
                mylooser.SetActive(true);
                outputText=LanguageManager.Translate("LANG_GAME_FINISHED");

                if(singleMode){
                    loosetext.text="Computer  Won";
                    winPlaneText.GetComponent<TextMesh>().text=LanguageManager.Translate("LANG_BETTER_LUCK");
                    Camera.main.GetComponent<AudioSource>().enabled=false ;
                    playSFX(loseGame);
                }else{
                    loosetext.text=PlayerPrefs.GetString("player2name")+"  Won";
                    winPlaneText.GetComponent<TextMesh>().text=LanguageManager.Translate("LANG_SEC_PLAYER_WON");
                    
                    Camera.main.GetComponent<AudioSource>().enabled=false ;
                    playSFX(winGame);
                }

                float t2 = 0;
                while (t2 < 1) {
                    t2 += Time.deltaTime*1f;
                    yield return 0;
                }

                if(!singleMode){
                    for( int i = 0; i< 5; i++){
                        Instantiate(fireWorks[Random.Range(0, fireWorks.Length)],new Vector3(Random.Range(-3.0f, 3.0f), 3, Random.Range(-5.0f,5.0f)), transform.rotation);
                        yield return new WaitForSeconds(.3f);
                    }
                }
                
                yield break;
            default:
                yield break;
        }
    }
    // manage playing audios
    void playSFX(AudioClip _sfx){
        // Every sound goes through this object's one AudioSource: the clip is replaced each time,
        // but Play is called only when the source is not already playing.
        GetComponent<AudioSource>().clip=_sfx;
        if(!GetComponent<AudioSource>().isPlaying){
            GetComponent<AudioSource>().Play();
        }
    }

    Vector3 interpretTo(int _cellNumber){
        // Maps a 1-based cell number to its marker's world position, so valid input is 1 to 100
        // with one marker per cell. Star moves stay in range because the lowest star cell minus 6
        // is still at least 1.
        return dummyPositions[_cellNumber-1].transform.position;
    }   
}
