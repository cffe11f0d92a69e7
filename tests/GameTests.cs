/*
 * Drives the game through the same text commands a player would type, using Program.Start and
 * Program.Do, and checks the results in three places: the captured console text, the live objects
 * in Engine.objects, and the components and static fields of the game's scripts. Each test starts
 * from a fresh Program.Start in the constructor and then sends commands such as button, click x y,
 * move, hold, release, key and wait seconds. Most tests begin with Round, which takes the menu and
 * intro into the cooking scene. Console output builds up across the whole test, so text checks use
 * EndsWith or Contains on the full accumulated log.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using TMPro;
using Xunit;

// The engine stand-in keeps static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game through the start, as typed commands would, one test for each part of play.
/// </summary>
public class GameTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets its own empty writer holding
    /// everything the game prints.
    /// </summary>
    private readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        // Output is redirected before Program.Start so that anything Start writes also lands in
        // output.
        Console.SetOut(output);
        Program.Start();
    }

    /// <summary>
    /// Sends the commands one at a time and in order; it does not check any output.
    /// </summary>
    private static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Do(command);
        }
    }

    // Through the menu and the intro into the round, its first frame run.
    private static void Round()
    {
        // The fifth click leaves the intro, as IntroShowsFiveSlides shows.
        Do("button StartGame", "click 0 0", "click 0 0", "click 0 0", "click 0 0", "click 0 0", "wait 0.02");
    }

    private static Transform Of(string name)
    {
        // A name that is missing or hidden makes Find return null, as the pause test relies on, so
        // this then fails with a NullReferenceException.
        return GameObject.Find(name).transform;
    }

    private static int Count(string name)
    {
        // Matches exact names, so spawned copies must be counted by their "(Clone)" names.
        return Engine.objects.Count(o => o.name == name);
    }

    private static bool Playing(GameObject o)
    {
        // Requires the object to carry an AudioSource.
        return o.GetComponent<AudioSource>().isPlaying;
    }

    [Fact]
    public void MenuOpensTheCreditsAndBackWithOneMusicThenTheIntro()
    {
        // Captured before going to the credits: on the return, this object is gone and exactly one
        // new GameMusic exists in its place.
        GameObject music = GameObject.Find("GameMusic");
        Do("button CreditsScreen", "button BackToMenu");
        Assert.Equal(1, Count("GameMusic"));
        Assert.DoesNotContain(music, Engine.objects);
        Do("button StartGame");
        // The three scene loads must appear in this order at the very end of the log.
        Assert.EndsWith("Loaded scene Credits\nLoaded scene MainMenu\nLoaded scene Cutscene1\n", output.ToString());
    }

    [Fact]
    public void QuitGameEndsTheStartAndUnknownCommandsAreSkipped()
    {
        // Main reads these lines in turn: the unknown one is reported, QuitGame ends the run, and
        // the final StartGame is never reached.
        Console.SetIn(new StringReader("jump 1\nbutton QuitGame\nbutton StartGame\n"));
        Program.Main();
        Assert.EndsWith("Unknown command: jump 1\nGame has been quit\n", output.ToString());
    }

    [Fact]
    public void IntroShowsFiveSlidesThenTheRoundWithTheMusicStillPlaying()
    {
        GameObject music = GameObject.Find("GameMusic");
        Do("button StartGame", "click 0 0", "click 0 0", "click 0 0", "click 0 0");
        Transform cutscene = Of("Cutscene");
        // After four clicks only Slide5 is active.
        Assert.Equal(new[] { false, false, false, false, true }, Enumerable.Range(1, 5).Select(i => cutscene.Find("Slide" + i).gameObject.activeSelf));
        Do("click 0 0");
        Assert.EndsWith("End of slideshow\nLoaded scene SampleScene\n", output.ToString());
        // Entering the round keeps the very same music object, unlike returning to the menu, which
        // replaces it.
        Assert.Same(music, GameObject.Find("GameMusic"));
        Assert.True(Playing(music));
    }

    [Fact]
    public void RecipeShowsRandomAmountsInTheFourTexts()
    {
        Round();
        GameManager manager = Of("GameManager").GetComponent<GameManager>();
        // InRange includes both ends, so salt ranges from 10 to 14.
        Assert.InRange(manager.expectedSaltAmount, 10, 14);
        Assert.InRange(manager.expectedSugarAmount, 5, 9);
        Assert.InRange(manager.expectedVinegarAmount, 10, 14);
        Assert.InRange(manager.expectedDillAmount, 10, 19);
        Assert.Equal(manager.expectedSaltAmount + " shakes of salt", Of("SaltText").GetComponent<TextMeshProUGUI>().text);
        Assert.Equal(manager.expectedDillAmount + " sprigs of dill", Of("DillText").GetComponent<TextMeshProUGUI>().text);
    }

    [Fact]
    public void LookAtTheRecipeAndBack()
    {
        Round();
        // Clicking at (7, 3) pans the camera to x between 22 and 23 within a second; clicking at
        // (0, -4) brings it back near 0.
        Do("click 7 3", "wait 1");
        Assert.InRange(Of("Main Camera").position.x, 22, 23);
        Do("click 0 -4", "wait 1");
        Assert.InRange(Of("Main Camera").position.x, -1, 0);
    }

    [Fact]
    public void ToolsAreCarriedSwappedTurnedToThePotAndPutBack()
    {
        Round();
        Transform counter = Of("Counter");
        Transform cursor = Of("Current Tool");
        // The counter tools sit at x 3, 4.5, 6 and 9 along y -3, the first three being salt, sugar
        // and vinegar; the pot is at (-1.5, 0).
        Do("click 3 -3");
        Assert.True(cursor.Find("Salt").gameObject.activeSelf);
        Assert.False(counter.Find("Salt").gameObject.activeSelf);
        // Clicking a second tool while carrying one swaps them: salt goes back to the counter and
        // sugar is picked up.
        Do("click 4.5 -3");
        Assert.True(counter.Find("Salt").gameObject.activeSelf);
        Assert.False(cursor.Find("Salt").gameObject.activeSelf);
        Assert.False(counter.Find("Sugar").gameObject.activeSelf);
        Do("move 2.5 -0.5", "wait 1");
        // After a second over (2.5, -0.5), the carried tool has turned so that its up vector
        // points almost fully to the left.
        Assert.True(cursor.Find("Sugar").up.x < -0.99f);
        // Clicking at (0, 3), away from the counter and the pot, puts the carried tool back.
        Do("click 0 3");
        Assert.True(counter.Find("Sugar").gameObject.activeSelf);
        Assert.False(cursor.Find("Sugar").gameObject.activeSelf);
    }

    [Fact]
    public void IngredientsAddOneOfTheCarriedOneWithABurstRemovedShortlyAfter()
    {
        Round();
        Do("click 3 -3", "click -1.5 0");
        // One click on the pot spawns 20 flakes and plays the salt tool's sound.
        Assert.Equal(20, Count("SaltFlake(Clone)"));
        Assert.True(Playing(Of("Current Tool").Find("Salt").gameObject));
        // One second later those flakes have been removed.
        Do("wait 1", "click 4.5 -3", "click -1.5 0");
        Assert.Equal(0, Count("SaltFlake(Clone)"));
        Assert.Equal(20, Count("SugarGrain(Clone)"));
        Do("wait 1", "click 9 -3", "click -1.5 0");
        Assert.Equal(0, Count("SugarGrain(Clone)"));
        // The tool at x 9 adds nothing, so only the salt and sugar counts rise.
        Assert.Equal(new[] { 1, 1, 0, 0 }, new[] { GameManager.saltAmount, GameManager.sugarAmount, GameManager.vinegarAmount, GameManager.dillAmount });
    }

    [Fact]
    public void StirringSpinsTheCarrotUpTo300AndRaisesQualityThenSlowsBack()
    {
        Round();
        GameObject cursor = Of("Current Tool").gameObject;
        Transform carrot = Of("Carrot");
        // Holding that tool on the pot for six seconds brings the speed to its cap of 300.
        Do("click 9 -3", "hold -1.5 0", "wait 6");
        Assert.Equal(300, GameManager.rotationSpeed);
        Assert.True(Playing(cursor));
        Assert.True(Of("QualitySlider").position.x > 0.4f);
        Vector3 before = carrot.right;
        Do("wait 0.2");
        // The checks that follow take atan2 of the cross and dot products of the two vectors to
        // get the signed turn in degrees: 0.2 s at 150 degrees a second gives 30, hence the range
        // of 29 to 31.
        Vector3 after = carrot.right;
        // 150 degrees a second, counter-clockwise.
        Assert.InRange(MathF.Atan2(before.x * after.y - before.y * after.x, before.x * after.x + before.y * after.y) * 180 / MathF.PI, 29, 31);
        // Dragged off the soup, still held: no longer stirring.
        Do("move 0 3", "wait 1");
        Assert.False(CurrentTool.Stirring);
        Assert.True(GameManager.rotationSpeed < 250);
        // After release the speed settles at -40 and the stirring sound stops.
        Do("release", "wait 6");
        Assert.False(CurrentTool.Stirring);
        Assert.Equal(-40, GameManager.rotationSpeed);
        Assert.False(Playing(cursor));
    }

    [Fact]
    public void HeatSinksSpaceLiftsItAndTheStoveSoundAndBubblesFollow()
    {
        Round();
        Do("wait 1");
        Transform heat = Of("HeatSlider");
        // The first bubble is captured here; by the later check it has been removed and a larger
        // bubble exists.
        Transform bubble = Engine.objects.First(o => o.name == "Bubble(Clone)").transform;
        float size = bubble.localScale.x;
        Do("wait 3.5");
        // With no input the heat sinks to about -3, and both the stove sprite's alpha and the heat
        // volume fall to 0.
        Assert.InRange(heat.position.y, -3.02f, -3);
        Assert.Equal(0, Of("Stove").GetComponent<SpriteRenderer>().color.a);
        Assert.Equal(0, heat.GetComponent<AudioSource>().volume);
        // Compared to two decimal places.
        Assert.Equal(0.3f, GameManager.bubbleInstantiateSpeed, 2);
        Assert.True(Playing(Of("Bubbles").gameObject));
        Assert.DoesNotContain(bubble.gameObject, Engine.objects);
        Assert.True(Engine.objects.Where(o => o.name == "Bubble(Clone)").Max(o => o.transform.localScale.x) > size);
        Do("key Space");
        // One Space press raises the heat by about 0.5, from -3 to -2.5.
        Assert.InRange(heat.position.y, -2.54f, -2.5f);
        // This loop only ends if repeated presses reach a height of 2.5.
        while (heat.position.y < 2.5f)
        {
            Do("key Space");
        }
        float top = heat.position.y;
        // A further press at the top leaves the heat lower than before, while the stove shows at
        // full alpha.
        Do("key Space");
        Assert.True(heat.position.y < top);
        Assert.Equal(1, Of("Stove").GetComponent<SpriteRenderer>().color.a);
    }

    [Fact]
    public void QualityFallsWhileHeatIsOutOfRange()
    {
        Round();
        Do("wait 1.5");
        // After 1.5 s the quality has not moved yet; by 5 s, with the heat out of range, it has
        // fallen to about -3.
        Assert.Equal(0, Of("QualitySlider").position.x);
        Do("wait 3.5");
        Assert.InRange(Of("QualitySlider").position.x, -3.1f, -2.8f);
    }

    [Fact]
    public void TimeRunsOutAfterAbout33SecondsAndClicksAddNothingThen()
    {
        Round();
        Do("click 3 -3", "wait 33");
        Assert.True(TimeSliderMotion.TimeIn);
        // Once time is up, a click on the pot adds no salt, and the time slider's sound plays.
        Do("wait 0.5", "click -1.5 0");
        Assert.Contains("TIME'S UP!", output.ToString());
        Assert.True(Playing(Of("TimeSlider").gameObject));
        Assert.Equal(0, GameManager.saltAmount);
    }

    [Theory]
    [InlineData(3, true, "Got 4 things right!", "WinCutscene")]
    [InlineData(2, false, "Got 2 things right!", "OkayCutscene")]
    [InlineData(0, true, "Got 1 things right!", "LoseCutscene")]
    public void EndingFollowsTheScoreThreeSecondsAfterTimeIsUpAndLeadsBackToTheMenu(int exact, bool keepHeat, string score, string ending)
    {
        Round();
        GameManager manager = Of("GameManager").GetComponent<GameManager>();
        // exact says how many of the first three amounts are matched; dill is never added. Each
        // score equals exact plus one when keepHeat is true: 3 gives 4, 2 gives 2 and 0 gives 1.
        int[] amounts = { manager.expectedSaltAmount, manager.expectedSugarAmount, manager.expectedVinegarAmount };
        string[] tools = { "click 3 -3", "click 4.5 -3", "click 6 -3" };
        for (int i = 0; i < exact; i++)
        {
            Do(tools[i]);
            Do(Enumerable.Repeat("click -1.5 0", amounts[i]).ToArray());
        }
        // Space twice a second holds the heat, and so the quality.
        for (int frame = 0; TimeSliderMotion.TimeIn; frame++)
        {
            // frame counts commands sent, not seconds.
            Do(keepHeat && frame % 30 == 0 ? "key Space" : "wait 0.02");
        }
        // Together, 2.95 s and then 0.1 s more bracket the three-second delay: the ending has not
        // loaded before that point and has loaded after it.
        Do("wait 2.95");
        Assert.DoesNotContain(ending, output.ToString());
        Do("wait 0.1");
        Assert.Contains(score, output.ToString());
        Assert.EndsWith("Loaded scene " + ending + "\n", output.ToString());
        GameObject music = GameObject.Find("GameMusic");
        // Three clicks finish the ending slideshow, and the menu again replaces the music with a
        // single new copy.
        Do("click 0 0", "click 0 0", "click 0 0");
        Assert.EndsWith("End of slideshow\nLoaded scene MainMenu\n", output.ToString());
        Assert.DoesNotContain(music, Engine.objects);
        Assert.Equal(1, Count("GameMusic"));
    }

    [Fact]
    public void PauseFreezesTimeAndSoundAndHidesThePlayThenResumes()
    {
        Round();
        // While paused, Find returns null for each of these.
        string[] hidden = { "Current Tool", "Counter", "Canvas", "LookRecipeButton", "HeatSlider" };
        GameObject heat = Of("HeatSlider").gameObject;
        Do("wait 0.5", "key Escape");
        // Read after pausing, so an unchanged value one second later shows that the timer stopped.
        float time = Of("TimeSlider").position.x;
        Do("wait 1");
        Assert.Equal(time, Of("TimeSlider").position.x);
        Assert.True(AudioListener.pause);
        Assert.All(hidden, name => Assert.Null(GameObject.Find(name)));
        Assert.False(Playing(heat));
        Do("key Escape", "wait 0.1");
        // Once resumed, the time slider moves left again.
        Assert.True(Of("TimeSlider").position.x < time);
        Assert.False(AudioListener.pause);
        Assert.All(hidden, name => Assert.NotNull(GameObject.Find(name)));
        Assert.True(Playing(heat));
    }
}
