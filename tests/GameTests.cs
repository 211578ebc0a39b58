/*
 * Plays the runner's own scenes through Runner.Do command lines, as a user would, and checks what
 * they leave in Engine.objects, PlayerPrefs, AudioListener and Time, and in the console text. The
 * base constructor sends console output into a StringWriter and calls Runner.Start, so each test
 * begins in a newly built Menu. PlayerTests also zeroes the best score and starts Game. Engine,
 * PlayerPrefs, the audio pause and the time scale are static, so any of them that a test does not
 * set itself carries over from earlier tests.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static and shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test plays the runner's own scenes through its commands, as a user does.</summary>
public abstract class Play
{
    /// <summary>
    /// Collects every line written since this test's constructor ran; tests search it for lines
    /// that stubs print in place of real effects, such as the ad, the opened URL and the share
    /// call.
    /// </summary>
    protected readonly StringWriter output = new StringWriter();

    protected Play()
    {
        // Redirected before Runner.Start, so output from the first frames is captured too.
        System.Console.SetOut(output);
        Runner.Start();
    }

    protected static void Do(params string[] lines)
    {
        foreach (var line in lines) Runner.Do(line);
    }

    /// <summary>
    /// Takes the first match in creation order and throws when there is none; a scene switch
    /// removes the old scene's objects from Engine.objects, so only the current scene is searched.
    /// </summary>
    protected static GameObject Find(string name) => Engine.objects.First(o => o.name == name);
    protected static string Text(string name) => Find(name).GetComponent<Text>().text;
}

public class MenuTests : Play
{
    [Theory, InlineData(true), InlineData(false)]
    public void Start_shows_the_sound_button_that_matches_the_pause(bool paused)
    {
        // Set before a second Runner.Start, so the Menu that call builds starts with this pause;
        // that Menu replaces the one the base constructor built.
        AudioListener.pause = paused;
        Runner.Start();
        Assert.Equal(paused, Find("soundOffButton").activeSelf);
        Assert.Equal(!paused, Find("soundOnButton").activeSelf);
    }

    [Fact]
    public void SoundButtonPressed_flips_the_pause_and_the_buttons()
    {
        var paused = AudioListener.pause;
        Do("press SoundButtonPressed");
        Assert.Equal(!paused, AudioListener.pause);
        Assert.Equal(!paused, Find("soundOffButton").activeSelf);
        Assert.Equal(paused, Find("soundOnButton").activeSelf);
    }

    [Fact]
    public void StartButtonPressed_widens_the_bar_while_loading_then_fills_it_and_switches_to_Game()
    {
        var bar = Find("loading").GetComponent<RectTransform>();
        Do("press StartButtonPressed Game");
        Assert.False(Find("startButton").GetComponent<Button>().interactable);
        Assert.True(Find("loadingBackground").activeSelf);
        Do("wait 0.017");
        Assert.Equal(0.25f * 500, bar.sizeDelta.x);
        Assert.Equal(40, bar.sizeDelta.y);
        Do("wait 0.05");
        Assert.Equal(500, bar.sizeDelta.x);
        Assert.Equal("Game", Engine.sceneName);
    }

    [Theory, InlineData("ShareButtonPressed"), InlineData("OnAndroidTextSharingClick")]
    public void Share_starts_the_chooser_with_a_text_intent_holding_the_subject_and_the_store_link(string button)
    {
        Do("press " + button);
        // The stub AndroidJavaObject records each chained call and prints the whole chain when a
        // call returns nothing, so the expected text is the record of every step from the activity
        // down to the intent.
        Assert.Contains("com.unity3d.player.UnityPlayer.currentActivity.startActivity(android.content.Intent.createChooser("
            + "android.content.Intent.setAction(android.content.Intent.ACTION_SEND).setType(text/plain)"
            + ".putExtra(android.content.Intent.EXTRA_SUBJECT, Wonder Plane Fly)"
            + ".putExtra(android.content.Intent.EXTRA_TEXT, https://play.google.com/store/apps/details?id=com.calrelor.wonderplanefly)"
            + ", Share Via))", output.ToString());
    }

    [Fact]
    public void RateButtonPressed_opens_the_market_page()
    {
        Do("press RateButtonPressed");
        Assert.Contains("Open URL market://details?id=com.calrelor.wonderplanefly&hl=tr/", output.ToString());
    }

    [Fact]
    public void ExitButtonPressed_quits()
    {
        Engine.quit = false;
        Do("press ExitButtonPressed");
        Assert.True(Engine.quit);
    }
}

public class PlayerTests : Play
{
    public PlayerTests()
    {
        // PlayerPrefs lasts for the whole process, so an earlier test's best score is cleared
        // here.
        PlayerPrefs.SetInt("BestBoxScore", 0);
        Do("press StartButtonPressed Game", "wait 0.1");
    }

    static Transform Plane => Find("player").transform;
    static Player Script => Find("player").GetComponent<Player>();
    static List<Road> Roads => Engine.objects.Select(o => o.GetComponent<Road>()).Where(r => r != null && r.gameObject.activeSelf).ToList();
    static IEnumerable<float> Waves => Engine.objects.Where(o => o.name == "wave(Clone)").Select(o => o.transform.position.z);

    [Fact]
    public void Start_lays_seven_fixed_pieces_end_to_end_then_eighteen_more_and_two_waves()
    {
        var roads = Roads;
        Assert.Equal(7 + 18, roads.Count);
        Assert.Equal(new[] { "Road1", "Road2", "Road2", "Road1", "Road1", "Road1", "Road1" }, roads.Take(7).Select(r => r.Code));
        var z = 0f;
        foreach (var road in roads.Take(7))
        {
            Assert.Equal(z, road.transform.position.z);
            z += road.Size;
        }
        Assert.True(roads[7].transform.position.z >= z);
        Assert.Equal(new[] { 0f, 374f }, Waves);
    }

    [Fact]
    public void Flying_forward_counts_the_distance_speeds_up_at_each_50_and_moves_road_and_waves_on()
    {
        var first = Roads[0];
        var end = Roads.Max(r => r.transform.position.z);
        Do("wait 40");
        // The shown distance is the whole part of z divided by 10: at z 734.6, (int)734.6 / 10
        // gives 73.
        Assert.Equal($"Distance : {(int)Plane.position.z / 10}", Text("distance"));
        Assert.InRange(Plane.position.z, 500, 999);
        Assert.Equal(21, Script.moveSpeed);
        Assert.DoesNotContain(first.gameObject, Engine.objects);
        Assert.True(Roads.Max(r => r.transform.position.z) > end);
        Assert.Equal(new[] { 748f, 1122f }, Waves);
    }

    [Fact]
    public void Left_and_right_by_key_and_by_button_end_on_the_lanes()
    {
        Do("key LeftArrow", "wait 0.3");
        Assert.Equal(-1, Plane.position.x);
        Do("press RightButtonPressed", "wait 0.3");
        Assert.Equal(0, Plane.position.x);
        Do("key RightArrow", "wait 0.3");
        Assert.Equal(1, Plane.position.x);
        Assert.Equal(1, Find("camera").transform.position.x);
        Do("press LeftButtonPressed", "wait 0.3");
        Assert.Equal(0, Plane.position.x);
    }

    [Theory, InlineData("key UpArrow"), InlineData("press UpButtonPressed")]
    public void The_jump_rises_and_lands_back(string jump)
    {
        Do(jump, "wait 0.5");
        Assert.True(Plane.position.y > 1);
        Do("wait 2");
        // Compared exactly with the 0.529 height that BuildGame gives the player.
        Assert.Equal(0.529f, Plane.position.y);
    }

    [Fact]
    public void A_box_is_hidden_and_counted()
    {
        Do("hit box", "hit box");
        // Each hit makes a new object tagged box at the plane's position, so this is the second
        // box.
        var box = Engine.objects.Last(o => o.tag == "box");
        Assert.False(box.activeSelf);
        Assert.Equal("2", Text("boxTotalNumber"));
        Assert.Equal(box.transform.position.z, Find("boomForBox").transform.position.z);
    }

    [Theory, InlineData(0, 1), InlineData(5, 5)]
    public void A_crash_stops_the_plane_then_shows_the_finish_menu_keeping_the_best_score_only_when_beaten_then_the_ad(int best, int kept)
    {
        PlayerPrefs.SetInt("BestBoxScore", best);
        // One box is scored before the wall. With a best of 0, that 1 beats it and is kept and
        // stored; with a best of 5, the 5 stays.
        Do("press RestartButtonPressed Game", "wait 0.05", "hit box", "hit wall");
        Assert.False(Find("player").GetComponent<MeshRenderer>().enabled);
        Assert.Equal(0, Script.moveSpeed);
        // Taken together, the two waits check that the finish menu appears between 0.9 and 1.1 s
        // after the crash, and the next wait checks that the ad follows about 1.4 s later.
        Do("wait 0.9");
        Assert.False(Find("finishMenu").activeSelf);
        Do("wait 0.2");
        Assert.True(Find("finishMenu").activeSelf);
        Assert.Equal("1", Text("finishMenuBoxScore"));
        Assert.Equal(kept.ToString(), Text("finishMenuBestBoxScore"));
        Assert.Equal(kept, PlayerPrefs.GetInt("BestBoxScore"));
        Assert.DoesNotContain("An interstitial ad is shown", output.ToString());
        Do("wait 1.4");
        Assert.Contains("An interstitial ad is shown", output.ToString());
    }

    [Fact]
    public void Pause_freezes_time_and_shows_both_scores_and_continue_resumes()
    {
        Do("hit box", "press PauseButtonPressed");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Find("pauseMenu").activeSelf);
        Assert.Equal("1", Text("pauseMenuBoxScore"));
        Assert.Equal("1", Text("pauseMenuBestBoxScore"));
        var z = Plane.position.z;
        Do("wait 1");
        Assert.Equal(z, Plane.position.z);
        Do("press ContinueButtonPressed", "wait 1");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Find("pauseMenu").activeSelf);
        Assert.True(Plane.position.z > z + 19);
    }

    [Theory, InlineData("RestartButtonPressed", "Game"), InlineData("StartMenuButtonPressed", "Menu")]
    public void Restart_and_the_menu_button_load_their_scenes(string button, string scene)
    {
        var plane = Find("player");
        Do($"press {button} {scene}");
        Assert.Equal(scene, Engine.sceneName);
        Assert.DoesNotContain(plane, Engine.objects);
    }

    [Fact]
    public void Any_ground_piece_comes_but_Road3_Road4_and_Road5_never_follow_one_another()
    {
        var apart = new[] { "Road3", "Road4", "Road5" };
        var last = Script.grounds.Last().Code;
        var seen = new HashSet<string>();
        // Each restart lays out a new random run. Over five runs, the last entry of grounds must
        // appear at least once, so the random pick reaches the top of its range.
        for (var game = 0; game < 5; game++)
        {
            var codes = Roads.Select(r => r.Code).ToList();
            seen.UnionWith(codes);
            for (var i = 1; i < codes.Count; i++)
                Assert.False(apart.Contains(codes[i - 1]) && apart.Contains(codes[i]) && codes[i - 1] != codes[i], string.Join(" ", codes));
            Do("press RestartButtonPressed Game", "wait 0.05");
        }
        Assert.Contains(last, seen);
    }

    [Fact]
    public void No_lane_change_in_the_air_or_between_lanes()
    {
        // Both lane inputs come during the jump and are ignored, so x is still 0 after landing.
        Do("key UpArrow", "key LeftArrow", "press RightButtonPressed", "wait 2");
        Assert.Equal(0, Plane.position.x);
        // The key is read on the frame after the press, while the move left is still under way, so
        // it is ignored.
        Do("press LeftButtonPressed", "key RightArrow", "wait 0.3");
        Assert.Equal(-1, Plane.position.x);
        Do("key RightArrow", "press LeftButtonPressed", "wait 0.3");
        Assert.Equal(0, Plane.position.x);
    }

    [Fact]
    public void No_move_past_the_outer_lanes()
    {
        // The second left and the button press come from the outer lane at -1, so x stays there;
        // the right-hand runs below check the same at 1.
        Do("key LeftArrow", "wait 0.3", "key LeftArrow", "press LeftButtonPressed", "wait 0.3");
        Assert.Equal(-1, Plane.position.x);
        Do("key RightArrow", "wait 0.3", "key RightArrow", "wait 0.3", "key RightArrow", "press RightButtonPressed", "wait 0.3");
        Assert.Equal(1, Plane.position.x);
    }
}
