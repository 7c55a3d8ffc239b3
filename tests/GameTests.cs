/*
 * xUnit tests that drive the game through Program.Command as typed input and read the objects
 * Build wires. xUnit makes a new GameTests for each test, so the constructor's Build gives each
 * one an empty scene, saved values and clock, and a test can call Build again to start over.
 * Distances follow from the fixed 1/60 s frame and the player's 4 units a second, about 0.067 a
 * frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Program;

// One class, as the stand-in's scene is shared: each test runs alone on a new scene.
public class GameTests
{
    public GameTests() => Build();

    static void Run(params string[] lines) { foreach (var line in lines) Command(line); }
    static Vector3 At => player.transform.position;
    static string State => gm.gameStates;
    static int[] Canvases => Enumerable.Range(0, 4).Where(i => gm._cancases[i].enabled).ToArray();
    static Transform[] Tiles => tiles.transform.Cast<Transform>().ToArray();
    /// <summary>
    /// Play and 80 frames reach GamePlay. The tap frame plus 10 more move z to about -13.69, still
    /// on the ground. The second tap and 40 frames then take x from 11.928 to about 9.19, past the
    /// ground's left edge at 10.65.
    /// </summary>
    static void FallOffTheGround() => Run("Play", "80", "tap", "10", "tap", "40");

    [Fact]
    public void PlayWaitsForTheMenuThenPlays()
    {
        // GamePlay comes after more than 70 frames and at most 72, which is why other tests wait
        // 80.
        Run("Play", "70");
        Assert.NotEqual("GamePlay", State);
        Run("2");
        Assert.Equal("GamePlay", State);
        Assert.Equal(new[] { 2 }, Canvases);
    }

    [Fact]
    public void FirstTapRunsAheadAndALaterTapTurnsLeft()
    {
        Run("Play", "80", "tap", "20");
        var (start, score) = (At, player._textScore.text);
        // Before the turn only z changes, so x stays exactly at its start.
        Assert.True(start.z > -14.42f && start.x == 11.928f);
        Run("tap", "20");
        Assert.True(At.x < start.x && At.z == start.z);
        Assert.True(int.Parse(player._textScore.text) > int.Parse(score));
    }

    [Fact]
    public void PauseHoldsThePlayerAndResumeGoesOn()
    {
        Run("Play", "80", "tap", "puse");
        var paused = At;
        Assert.Equal(new[] { 3 }, Canvases);
        Run("30");
        Assert.Equal(paused, At);
        Run("reusme", "5");
        Assert.Equal(new[] { 2 }, Canvases);
        Assert.True(At.z > paused.z);
    }

    [Fact]
    public void RunningOffThePathEndsTheGame()
    {
        // 61 moving frames carry z to about -10.35, past the ground's far edge at -11.5, yet the
        // game goes on.
        Run("Play", "80", "tap", "60");
        Assert.True(At.z > -11.5f && State == "GamePlay");

        Build();
        FallOffTheGround();
        int score = player.intscore;
        Assert.Equal("GameOver", State);
        Assert.Equal("your score  " + score, gm._your_score.text);
        Assert.Equal("best score  " + score, gm._Best_score.text);
        Run("60");
        Assert.Equal(new[] { 1 }, Canvases);
        Assert.False(buttons.GetComponent<FallowPlayerCame>().enabled);

        Build();
        PlayerPrefs.SetInt("BestScore", 100);
        FallOffTheGround();
        Assert.Equal("best score  100", gm._Best_score.text);
    }

    [Fact]
    public void RetryPutsThePlayerBackOnANewChain()
    {
        FallOffTheGround();
        Run("retry", "60");
        Assert.Equal(new Vector3(11.928f, 1.26f, -14.42f), At);
        Assert.Equal("0", player._textScore.text);
        Assert.Equal("GamePlay", State);
        Assert.Equal(31, Tiles.Length);
        Assert.Equal(new Vector3(12.65f, 0, -9.5f), Tiles[0].position);
    }

    [Fact]
    public void StartChainsThirtyTilesEachAtAnAnchorOfTheOneBefore()
    {
        Run("1");
        Assert.Equal(31, Tiles.Length);
        for (int i = 1; i < 31; i++)
        {
            var anchors = Tiles[i - 1].GetChild(0);
            Assert.Contains(Tiles[i].position, new[] { anchors.GetChild(0).position, anchors.GetChild(1).position });
        }
    }

    [Fact]
    public void ThePlayerEnteringTerrainMovesTheCurrentPieceAhead()
    {
        var pieces = terrain.terrain;
        var before = pieces[1].position;
        // The rock at the origin overlaps piece 0, now spanning y -1.5 to 1.5, but it is not the
        // player, so piece 1 must stay put.
        new GameObject("rock").AddComponent<BoxCollider>();
        pieces[0].position = new Vector3(0, -3, 0);
        Run("1");
        Assert.Equal(before, pieces[1].position);

        // Piece 0's box, now spanning y 1.5 to 4.5, overlaps the player's model box, which reaches
        // up to about y 2.56.
        pieces[0].position = new Vector3(At.x, 0, At.z);
        Run("60");
        Assert.Equal(new Vector3(At.x - 20, 0, At.z + 50), pieces[1].position);
        Assert.Equal(1, terrain.currentTille);
        Run("1");
        Assert.Equal(0, terrain.currentTille);
    }

    [Fact]
    public void CameraHueStepsEachFrameAndWraps()
    {
        Run("1");
        Assert.Equal(Color.HSVToRGB(0.05f, 1, 5), buttons.GetComponent<Camera>().backgroundColor);
        // Reads the hue after each of 25 more frames and expects it to come back to 0 at least
        // once.
        Assert.Contains(0f, Enumerable.Range(0, 25).Select(_ => { Run("1"); return buttons.hue; }).ToList());
    }

    [Fact]
    public void BannerHidesOnlyInPlay()
    {
        // Select is lazy, so the commands run one by one while Assert.Equal enumerates the
        // sequence, each followed by a read of the banner.
        var shown = new[] { "1", "Play", "80", "puse", "1" }.Select(line => { Run(line); return ad.banner; });
        Assert.Equal(new[] { true, true, false, false, true }, shown);
    }

    [Fact]
    public void LinksLeaderboardAndExit()
    {
        var output = new System.IO.StringWriter();
        // Captures the console, where the Application.OpenURL and Social stubs print.
        System.Console.SetOut(output);
        Run("rateuse", "moreapps", "showleaderboard", "exit");
        Assert.Matches("details\\?id=" + Application.bundleIdentifier + "(.|\\n)*developer\\?id=Example\\+Games(.|\\n)*leaderboard", output.ToString());
        Assert.True(Engine.quit);
    }
}
