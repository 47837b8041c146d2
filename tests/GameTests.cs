/*
 * Plays the scene built by Program through numbered clicks, as a player would, and checks panel
 * visibility, texts and console output. xUnit makes a new instance for each test, so each test
 * gets its own scene and Start call. Console output is captured so the ad and URL stubs' prints
 * can be asserted.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    const string Top = "Game_Panel/Super_Top_Panel/Top_Panel/Top_Text";
    const string Result = "Winning_Panel/Content_Panel/Top_Panel/Result_Text";
    readonly StringWriter console = new StringWriter();
    readonly Game game = Program.BuildScene();

    public GameTests()
    {
        Console.SetOut(console);
        game.gameObject.SendMessage("Start");
    }

    /// <summary>
    /// Each number is looked up in a fresh listing, because a click can change which buttons are
    /// shown. Click(1, 2) presses Start, then the second button on the next screen.
    /// </summary>
    void Click(params int[] numbers)
    {
        foreach (int number in numbers)
            Program.Show(game.transform)[number - 1].onClick.Invoke();
    }

    /// <summary>
    /// Gives null when any step of the path is missing, including a panel detached by Destroy.
    /// </summary>
    GameObject Find(string path) => game.transform.Find(path)?.gameObject;

    string Text(string path) => Find(path).GetComponent<Text>().text;

    [Fact]
    public void LoadsResultNames()
    {
        Assert.Equal(new[] { "Red", "Green", "Blue" }, game.results);
    }

    [Fact]
    public void StartShowsFirstQuestion()
    {
        Click(1);
        Assert.False(Find("Menu_Panel").activeSelf);
        Assert.Equal("1/3", Text(Top));
        Assert.Equal("Pick a season", Text("Game_Panel/Super_Top_Panel/Bottom_Panel/Question_Text"));
        Assert.Equal(new[] { "Summer", "Spring", "Winter" }, Program.Show(game.transform).Select(button => button.GetComponentInChildren<Text>().text));
    }

    [Fact]
    public void AnswerShowsNextQuestionAndInterstitialAtThird()
    {
        // Start, then the first answer, brings the counter to 2/3 with no interstitial yet.
        Click(1, 1);
        Assert.Equal("2/3", Text(Top));
        Assert.DoesNotContain("Interstitial", console.ToString());
        Click(1);
        Assert.Equal("3/3", Text(Top));
        Assert.Contains("Ad: InterstitialAd\nAd destroyed", console.ToString());
    }

    [Theory]
    [InlineData(3, "Blue")]
    [InlineData(1, "Green")] // all differ: the first answer's
    public void FinishShowsMostFrequentResult(int lastAnswer, string result)
    {
        // Start, then three answers, of which only the last varies.
        Click(1, 2, 2, lastAnswer);
        // Null means the game panel is no longer under the canvas.
        Assert.Null(Find("Game_Panel"));
        Assert.Contains("Ad: RewardBasedVideoAd", console.ToString());
        Assert.EndsWith(result, Text(Result));
    }

    [Fact]
    public void RestartCountsAfresh()
    {
        // The fifth click is Restart on the winning screen.
        Click(1, 2, 2, 3, 1);
        Assert.False(Find("Winning_Panel").activeSelf);
        Assert.True(Find("Menu_Panel").activeSelf);
        // Repeats the theory's Green case after a full Blue run.
        Click(1, 2, 2, 1);
        Assert.EndsWith("Green", Text(Result));
    }

    [Fact]
    public void MenuOpensMarketAndExits()
    {
        // More Apps, then Rate Us; the Application stub prints each URL they open.
        Click(2, 3);
        Assert.Contains("market://search", console.ToString());
        Assert.Contains("market://details", console.ToString());
        Click(4);
        Assert.False(Application.isPlaying);
    }
}
