/*
 * Plays the game scene through scripted taps, swipes and waits, with Random seeded beforehand so
 * each die roll and star prize comes out as planned. Each test loads the scene with chosen saved
 * settings, then checks the game manager's fields, the status label, token positions and the
 * printed output. The output accumulates over a whole test, so counts taken after a second load
 * include the first game's lines.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests : SceneTest
{
    /// <summary>
    /// Read through reflection on the game manager; a new game starts both tokens on cell 1, so a
    /// roll of 3 ends on cell 4.
    /// </summary>
    static int PlayerCell => Get<int>("playerCell");
    static int AICell => Get<int>("AICell");
    static string Status => Object("screenText").GetComponent<TextMesh>().text;
    /// <summary>
    /// Maps a token's position back to a board cell, so it can lag behind PlayerCell or AICell
    /// while the token is still walking.
    /// </summary>
    static int Cell(string token) => Program.CellOf(Object(token));
    static string Face(string dice) => Object(dice).GetComponent<Renderer>().material.name;

    /// <summary>
    /// One row per board. The background and the first ladder's x follow the board index, and only
    /// board 2 has a heart icon. The computer's texture index follows singleMode, and GUI_AI gets a
    /// texture only in one-player mode.
    /// </summary>
    [Theory]
    [InlineData(0, 1, 0, 0.74f)]
    [InlineData(1, 0, 1, -2.03f)]
    [InlineData(2, 1, 0, 2.89f)]
    [InlineData(3, 0, 0, -1.38f)]
    [InlineData(4, 1, 1, -1.33f)]
    public void BoardSetUpFollowsTheSavedSettings(int board, int single, int manual, float firstLadderX)
    {
        GlobalGameManager game = LoadGame(board, single, manual);
        Assert.Equal($"backgroundTexture[{board}]", Texture("backgroundPlane"));
        Assert.Equal(board == 2, Object("heartIcon") != null);
        Assert.Equal(firstLadderX, game.ladderGO[0].transform.position.x);
        Assert.Equal($"AITextures[{single}]", Texture("__AI"));
        Assert.Equal(single == 1 ? "AITextures[1]" : null, Object("GUI_AI").GetComponent<Renderer>().material.mainTexture?.name);
        Assert.Equal(manual == 1, Get<bool>("manualMove"));
    }

    [Fact]
    public void PlayerTapsDiceRollsAndWalksCellByCell()
    {
        LoadGame();
        Assert.Equal("Ann's  Turn", Status);
        // One roll is 16 draws, 15 shown faces and then the face, so the seed is searched for
        // those draws in order.
        Plan(Roll(3));
        Do("tap Dice");
        Assert.Equal("Dice is rolling. Please wait...", Status);
        Do("wait 1.3");
        Assert.Equal("Ann  got   3 ", Status);
        // After 1.3 seconds the token has taken one step (1 to 2) and reaches 4 a second later;
        // face 3 shows diceMats[2], one less than the face.
        Assert.Equal(2, Cell("__player_1"));
        Do("wait 1");
        Assert.Equal(4, Cell("__player_1"));
        Assert.Equal(4, PlayerCell);
        Assert.Equal("diceMats[2]", Face("Dice"));
        Assert.Contains("[text] screenText: AI is rolling the dice. Please wait...", Seen);
    }

    [Fact]
    public void ComputerRollsAndWalksByItselfThenHandsBack()
    {
        LoadGame();
        // The first roll is the player's and the second the computer's: 1 + 4 puts the computer on
        // 5, and its die Dice_2 shows diceMats[3].
        Plan(Roll(1), Roll(4));
        Do("tap Dice", "wait 6");
        Assert.Contains("AI got 4 ", Seen);
        Assert.Equal(5, AICell);
        Assert.Equal(5, Cell("__AI"));
        Assert.Equal("diceMats[3]", Face("Dice_2"));
        Assert.Equal("Ann's  Turn", Status);
    }

    [Fact]
    public void SecondPlayerTapsDice2AndASixEarnsAnotherTap()
    {
        // Two-player mode: Dice belongs to Ann and Dice_2 to Bob.
        LoadGame(single: 0);
        Plan(Roll(1), Roll(6), Roll(2));
        // The opening tap on Dice_2 is out of turn and uses no draw, since Ann's first roll of 1
        // still lands her on 2.
        Do("tap Dice_2", "tap Dice", "wait 3");
        Assert.Equal(2, PlayerCell);
        Assert.Equal("Bob's Turn", Status);
        // On Bob's turn a tap on Dice is ignored: Bob stays on 1 and only one rolling message has
        // been printed.
        Do("wait 3", "tap Dice", "wait 1");
        Assert.Equal(1, AICell);
        Assert.Equal(1, Count("Please wait"));
        // Bob's 6 takes him from 1 to 7 and gives him another tap; his 2 then ends on 9 and hands
        // back to Ann.
        Do("tap Dice_2", "wait 5");
        Assert.Equal(7, AICell);
        Assert.Equal("Bob's  Turn", Status);
        Do("tap Dice_2", "wait 3");
        Assert.Equal(9, Cell("__AI"));
        Assert.Equal("Ann's  Turn", Status);
    }

    [Fact]
    public void ASixRollsAgainForPlayerOnTapAndForComputerAtOnce()
    {
        LoadGame();
        // The draws run player 6, player 2, computer 6, computer 2.
        Plan(Roll(6), Roll(2), Roll(6), Roll(2));
        Do("tap Dice", "wait 5");
        Assert.Equal("Ann  Roll Again", Status);
        // After Ann's 6 the computer has not moved; she must tap again, and 1 + 6 + 2 puts her on
        // 9.
        Assert.Equal(1, AICell);
        Do("tap Dice", "wait 2.5");
        Assert.Equal(9, PlayerCell);
        // The computer's 6 makes it roll again with no tap, so it also ends on 1 + 6 + 2 = 9.
        Do("wait 8");
        Assert.Contains("AI got 6 and will roll again.", Seen);
        Assert.Equal(9, AICell);
        Assert.Equal("Ann's  Turn", Status);
    }

    [Fact]
    public void ARollPastHundredForfeitsTheMoveForPlayerAndComputer()
    {
        LoadGame();
        // playerCell and AICell are static, so Set writes them with no instance.
        Set("playerCell", 97);
        Set("AICell", 98);
        Plan(Roll(4), Roll(3));
        Do("tap Dice", "wait 1.5");
        // 97 + 4 = 101 is past 100, so the move is dropped and Ann stays on 97; the computer's 98
        // + 3 is dropped the same way.
        Assert.Equal("Oops, 4 is too BIG!", Status);
        Do("wait 1.5");
        Assert.Equal(97, PlayerCell);
        Assert.Contains("Oops, 3 is too BIG!", Seen);
        Do("wait 1");
        Assert.Equal(98, AICell);
        Assert.Equal("Ann's  Turn", Status);
    }

    [Fact]
    public void ManualMovesWaitForASwipeEachCellButNotForTheComputer()
    {
        // With manual moves Ann's token waits on cell 1 after her roll of 2 and advances one cell
        // per swipe.
        LoadGame(manual: 1);
        Plan(Roll(2), Roll(1));
        Do("tap Dice", "wait 3");
        Assert.Equal(1, Cell("__player_1"));
        Do("swipe", "wait 1");
        Assert.Equal(2, Cell("__player_1"));
        Do("wait 1", "swipe", "wait 1");
        Assert.Equal(3, Cell("__player_1"));
        Do("wait 2");
        // The computer ignores manual mode and walks its roll of 1 by itself.
        Assert.Equal(2, Cell("__AI"));

        // In two-player manual mode Bob's token also waits for a swipe.
        LoadGame(single: 0, manual: 1);
        Plan(Roll(1), Roll(1));
        Do("tap Dice", "wait 1", "swipe", "wait 1", "tap Dice_2", "wait 2");
        Assert.Equal(1, Cell("__AI"));
        Do("swipe", "wait 1");
        Assert.Equal(2, Cell("__AI"));
        Assert.Equal(2, AICell);
    }

    /// <summary>On each board: a ladder, a snake and a star (with its signed prize and any chain).</summary>
    [Theory]
    [InlineData(0, 6, 27, 29, 16, 8, 1, 1, 7)]
    [InlineData(1, 22, 43, 14, 3, 11, 0, 3, 3)]
    [InlineData(2, 9, 30, 52, 45, 7, 0, 2, 30)]
    [InlineData(3, 3, 24, 15, 2, 16, 1, 1, 2)]
    [InlineData(4, 3, 24, 90, 75, 8, 1, 1, 7)]
    public void LaddersSnakesAndStarsMoveAndChain(int board, int foot, int top, int head, int tail, int star, int back, int power, int end)
    {
        Assert.Equal(top, Land(board, foot));
        Assert.Contains("Hitting the jackpot!", Seen);
        Assert.Equal(tail, Land(board, head));
        Assert.Contains("Snake's Bite!", Seen);
        // A star draws its direction, then its distance, and the end cell includes any chain. On
        // board 2 the star on 7 moves forward 2 onto the ladder foot at 9 and ends on 30. On board
        // 3 the star on 16 moves back 1 onto the snake head at 15 and ends on 2.
        Assert.Equal(end, Land(board, star, Star(back, power)));
        Assert.Contains($"[text] starPrizeObject(Clone): {(back == 1 ? "-" : "+")}{power}", Seen);
        Assert.Contains($"Move {power} block {(back == 1 ? "backward" : "forward")}.", Seen);
    }

    /// <summary>
    /// Starts two cells short so that a planned roll of 2 lands exactly on the target cell; further
    /// draws, such as a star's, follow that roll's draws. Nine seconds lets the walk and any chain
    /// finish.
    /// </summary>
    int Land(int board, int cell, params (int, int, int)[][] more)
    {
        LoadGame(board);
        Set("playerCell", cell - 2);
        Plan(new[] { Roll(2) }.Concat(more).ToArray());
        Do("tap Dice", "wait 9");
        return PlayerCell;
    }

    [Fact]
    public void AStarOnCell96MovesAtMostFourAndCanWin()
    {
        // On 96 the distance drawn as 6 is replaced by a second draw in Range(1, 5), which gives 1
        // to 4; planned as 4, it reaches 100 and wins.
        Assert.Equal(100, Land(0, 96, Star(0, 6), new[] { (1, 5, 4) }));
        Assert.Contains("[text] starPrizeObject(Clone): +4", Seen);
        Assert.Equal("Ann  Won", Object("wintext").GetComponent<Text>().text);
    }

    [Fact]
    public void HundredEndsTheGameWithOneAdAndNoMoreRolls()
    {
        LoadGame();
        Set("playerCell", 98);
        Plan(Roll(2));
        Do("tap Dice", "wait 5");
        Assert.NotNull(Object("win panel"));
        Assert.Equal("Ann  Won", Object("wintext").GetComponent<Text>().text);
        Assert.Equal("Game is Finished", Status);
        // Reaching 100 prints five fireworks and one ad; a later tap on Dice starts no new roll.
        Assert.Equal(5, Count("[new] fireWorks"));
        Assert.Equal(1, Count("[ad] Unity ad"));
        Do("tap Dice", "wait 2");
        Assert.Equal(1, Count("Dice is rolling"));

        LoadGame();
        Set("AICell", 98);
        Plan(Roll(1), Roll(2));
        Do("tap Dice", "wait 5", "tap Dice", "wait 2");
        Assert.NotNull(Object("lose panel"));
        // A computer win shows the lose panel and an interstitial ad. It prints no fireworks,
        // since the total stays at the first game's five, and its rolling message is not the
        // player's, so the rolling count is 2.
        Assert.Equal("Computer  Won", Object("loosetext").GetComponent<Text>().text);
        Assert.Equal("Better luck next time", Object("winPlaneText").GetComponent<TextMesh>().text);
        Assert.Equal(1, Count("[ad] Google interstitial"));
        Assert.Equal(5, Count("[new] fireWorks"));
        Assert.Equal(2, Count("Dice is rolling"));

        LoadGame(single: 0);
        Set("AICell", 98);
        Plan(Roll(1), Roll(2));
        Do("tap Dice", "wait 3", "tap Dice_2", "wait 5");
        Assert.Equal("Bob  Won", Object("loosetext").GetComponent<Text>().text);
        Assert.Equal("Second player won", Object("winPlaneText").GetComponent<TextMesh>().text);
        // In two-player mode Bob's win adds five fireworks and a second Unity ad.
        Assert.Equal(10, Count("[new] fireWorks"));
        Assert.Equal(2, Count("[ad] Unity ad"));
    }

    [Fact]
    public void DisplayShowsStatusSeparatesTokensAndSplashesOncePerSwipe()
    {
        LoadGame();
        Assert.Equal("Ann's  Turn", Status);
        Assert.True(Vector3.Distance(Object("__player_1").transform.position, Object("__AI").transform.position) > 0.1f);
        // Each swipe is three frames of pointer movement and one frame without movement, which
        // ends it; two swipes give two splashes.
        for (int swipe = 0; swipe < 2; swipe++)
        {
            for (int frame = 0; frame < 3; frame++)
            {
                Input.Move(new Vector2(1f + frame, 2f));
                Engine.Frame();
            }
            Engine.Frame();
        }
        Assert.Equal(2, Count("[new] bubbleSplash(Clone)"));
        // The last pointer position (3, 2) lands on the trail as x = 3, z = 2 at height 1.
        Assert.Equal(new Vector3(3f, 1f, 2f), Object("slideTrailRenderer").transform.position);

        // With graphics effects turned off, a swipe adds no splash.
        PlayerPrefs.SetInt("gfxEnabled", 0);
        LoadGame();
        Do("swipe");
        Assert.Equal(2, Count("[new] bubbleSplash(Clone)"));
    }

    [Fact]
    public void TextsComeFromTheTableOfTheSavedLanguage()
    {
        LoadGame(language: "DE");
        // 27 + 2 = 29, which is board 0's snake head, so the German bite text is shown.
        Set("playerCell", 27);
        Plan(Roll(2));
        Do("tap Dice");
        Assert.Equal("Würfel rollt, bitte warten...", Status);
        Do("wait 3");
        Assert.Equal("Autsch, Schlangenbiss!", Status);
        Assert.Equal("Snake's Bite!", stringTable_EN.getTranslated("LANG_SNAKE_BITE"));
        // A key missing from the table throws NullReferenceException rather than returning a
        // fallback.
        Assert.Throws<NullReferenceException>(() => LanguageManager.Translate("LANG_NO_SUCH_KEY"));
    }
}
