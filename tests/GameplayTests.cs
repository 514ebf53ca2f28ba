/*
 * Drives the gameplay scenes through the shared test base with nothing saved. Each test starts
 * from the menu or a chosen level, sends host commands such as wait, click, trigger and kill, then
 * checks scene indices, visibility, UI text, transforms and printed output. Time passes only
 * during "wait" commands, so every assertion reads the state left by the batch before it.
 * Printed() is called before an action to throw away earlier output, so the next check sees only
 * what that action printed. The tests treat build index 2 as the cutscene and 3 as gameplay.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

/// <summary>Jobs 8-15: cutscene, helicopter drop-off, level play, briefing, pause, level end, police chase, player animation.</summary>
public class GameplayTests : GameTest
{
    /// <summary>
    /// Full cutscene line; AssertTyping checks the on-screen text against it while it is still
    /// being typed.
    /// </summary>
    const string CutSceneLine = "Free the land from enemies and shoot them !";

    /// <summary>
    /// Passes only while a text is part-way typed: it must be a prefix of the full string, with at
    /// least one character but not all of them. For full "abc", "a" and "ab" pass, while "" and
    /// "abc" fail.
    /// </summary>
    static void AssertTyping(string full, string typed)
    {
        Assert.StartsWith(typed, full);
        Assert.InRange(typed.Length, 1, full.Length - 1);
    }

    [Fact]
    public void Cutscene_types_captions_drops_the_character_and_loads_gameplay()
    {
        // StartMenu leaves the cutscene flag unset, so picking level 1 loads the cutscene scene
        // (2) and not gameplay.
        StartMenu();
        Do("click DogSelectionManager.SetLevelValue 1", "wait 0.02");
        Assert.Equal(2, Scene);
        var player = Find("Player");
        var character = Find("Player/Character").transform;
        var parachute = Find("Player/Character/Parachute").GetComponent<MeshRenderer>();
        // The expected caption comes from the field s on the GroundChecking component, whatever
        // that string holds.
        var caption = Find("Player/Character").GetComponent<GroundChecking>().s;

        Do("wait 1");
        Assert.Contains(player.transform.position.x, new[] { -5f, 5f });
        AssertTyping(caption, TextOf("Caption"));
        AssertTyping(CutSceneLine, TextOf("CutSceneText"));
        // Fall speed is measured twice. After 1 s the character drops about 3 units in 0.2 s,
        // roughly 15 per second. After another 1.2 s it drops about 10 in 0.2 s, roughly 50 per
        // second, so the descent speeds up. Both checks are to one decimal place.
        float y = character.position.y;
        Do("wait 0.2");
        Assert.Equal(-3, character.position.y - y, 1);
        Do("wait 1.2");
        y = character.position.y;
        Do("wait 0.2");
        Assert.Equal(-10, character.position.y - y, 1);

        // Entering the CinematicCam trigger turns gravity off, and 0.6 s later gameplay has loaded
        // and the cutscene flag is saved as 1.
        Do("trigger Character CinematicCam");
        Assert.False(player.GetComponent<Rigidbody>().useGravity);

        Do("wait 0.6");
        Assert.Equal(3, Scene);
        Assert.True(character.position.y <= -85);
        Assert.False(player.GetComponent<Animator>().enabled);
        Assert.False(parachute.enabled);
        Assert.Equal(1, PrefsManager.GetCutSceneValue());
    }

    [Fact]
    public void Helicopter_turns_its_rotor_descends_and_drops_the_player_off()
    {
        StartLevel(1);
        var helicopter = Find("Helicopter").transform;
        var rotor = Find("Helicopter/Rotor").transform;
        // The objective panel is closed first because it holds the clock (see the briefing test,
        // where time scale is 0). Without this, the rotor and the descent would not move.
        Do("click UIManager.DisableObjectivePanel", "wait 0.1");
        float angle = rotor.localEulerAngles.z;
        Do("wait 0.04");
        Assert.NotEqual(angle, rotor.localEulerAngles.z);
        Assert.InRange(rotor.localEulerAngles.z, 0, 45);
        Assert.True(helicopter.position.y < 30);
        Assert.False(Shown("Player"));

        // Hitting the landing marker shows the player at the DropOff point. After that, rotor
        // angle and helicopter height stay fixed, and the hint appears between 1.9 and 2.1 s after
        // landing.
        Do("trigger Helicopter LandingMarker");
        Assert.True(Shown("Player"));
        Assert.Equal(Find("DropOff").transform.position, Find("Player").transform.position);
        angle = rotor.localEulerAngles.z;
        float y = helicopter.position.y;
        Do("wait 1.9");
        Assert.Equal(angle, rotor.localEulerAngles.z);
        Assert.Equal(y, helicopter.position.y);
        Assert.False(Shown("HUD/ObjectiveHint"));
        Do("wait 0.2");
        Assert.True(Shown("HUD/ObjectiveHint"));
    }

    [Fact]
    public void Level_play_creates_the_saved_level_and_completes_on_its_target()
    {
        StartLevel(2);
        // Exactly one cloned object must exist, Level2(Clone), so only the saved level is created.
        Assert.Equal(new[] { "Level2(Clone)" }, Engine.All().Where(g => g.name.EndsWith("(Clone)")).Select(g => g.name));
        Assert.True(Shown("Levels/Level2Area"));
        Assert.False(Shown("Levels/Level1Area") || Shown("Levels/Level3Area"));
        Assert.Equal(Find("Spawn2").transform.position, Find("Player").transform.position);
        Assert.False(Shown("HUD/HandPointer"));

        // Three kills meet level 2's target. The completion panel must appear between 2.5 and 3.1
        // s after them.
        Do("click UIManager.DisableObjectivePanel", "kill", "kill", "kill", "wait 2.5");
        Assert.False(Shown("HUD/LevelComplete"));
        Do("wait 0.6");
        Assert.True(Shown("HUD/LevelComplete"));
    }

    [Fact]
    public void Level_completes_only_when_the_count_equals_the_target()
    {
        StartLevel(2);
        // Two kills stay below the target, and two more take the count to 4 and past it. Neither
        // shows completion, so completion needs the count to equal the target, and reaching or
        // passing it is not enough.
        Do("click UIManager.DisableObjectivePanel", "kill", "kill", "wait 5");
        Assert.False(Shown("HUD/LevelComplete"));
        Do("kill", "kill", "wait 5");
        Assert.False(Shown("HUD/LevelComplete"));
    }

    [Fact]
    public void Replay_reloads_gameplay_once_then_creates_the_level()
    {
        StartLevel(1);
        // Output is cleared here, so the count of two "Analytics: Start" lines covers only the
        // replay and the second that follows it.
        Printed();
        Do("click UIManager.ReplayButtonEvent");
        Assert.False(Shown("HUD"));
        Assert.Contains("Ad shown: video", Printed());
        Do("wait 1");
        Assert.Equal(3, Scene);
        Assert.True(Shown("Level1(Clone)"));
        Assert.Equal(2, Printed().Split("Analytics: Start").Length - 1);
    }

    [Fact]
    public void Briefing_types_the_objective_while_time_stands_still_then_the_countdown_fails_the_level()
    {
        StartLevel(2);
        // Time stands still while the briefing shows, but the objective text still types out and
        // is complete after 2.5 s. The level 2 text is read from Scenes.Objectives[1].
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("HUD/ObjectivePanel"));
        Do("wait 0.5");
        AssertTyping(Scenes.Objectives[1], TextOf("HUD/ObjectivePanel/Objective"));
        Do("wait 2");
        Assert.Equal(Scenes.Objectives[1], TextOf("HUD/ObjectivePanel/Objective"));
        Assert.Equal("200", TextOf("HUD/Timer"));

        Do("click UIManager.DisableObjectivePanel", "wait 1");
        Assert.False(Shown("HUD/ObjectivePanel"));
        Assert.InRange(int.Parse(TextOf("HUD/Timer")), 198, 199);
        Printed();
        // About 198 s remain at this point, so 199.1 s more runs the countdown to "0". This shows
        // the fail panel and prints the ad and a fail analytics line.
        Do("wait 199.1");
        Assert.True(Shown("HUD/LevelFail"));
        Assert.Equal("0", TextOf("HUD/Timer"));
        var printed = Printed();
        Assert.Contains("Ad shown: chartboost", printed);
        Assert.Contains("Analytics: Fail", printed);
    }

    [Fact]
    public void Objective_panel_holds_the_countdown_and_every_wait_until_continue()
    {
        StartLevel(1);
        var police = Find("Police").transform.position;
        // With the panel still open, two kills and 5 s leave the timer at 200, show no completion
        // and keep the police still. After continue, completion arrives within 3.1 s.
        Do("kill", "kill", "wait 5");
        Assert.Equal("200", TextOf("HUD/Timer"));
        Assert.False(Shown("HUD/LevelComplete"));
        Assert.Equal(police, Find("Police").transform.position);
        Do("click UIManager.DisableObjectivePanel", "wait 3.1");
        Assert.True(Shown("HUD/LevelComplete"));
    }

    [Fact]
    public void Pause_holds_the_clock_and_tutorials_show_and_hide()
    {
        StartLevel(1);
        Assert.True(Shown("HUD/HandPointer") && Shown("HUD/HandText"));
        Do("click UIManager.HideJoystickTutorial");
        Assert.False(Shown("HUD/HandPointer") || Shown("HUD/HandText"));

        Do("click UIManager.DisableObjectivePanel", "wait 1", "click UIManager.ShowPauseMenu");
        Assert.True(Shown("HUD/PauseMenu"));
        // The timer text must not change during 2 s of pause, and must change in the 1 s after
        // unpausing.
        var timer = TextOf("HUD/Timer");
        Do("wait 2");
        Assert.Equal(timer, TextOf("HUD/Timer"));
        Do("click UIManager.HidePauseMenu", "wait 1");
        Assert.False(Shown("HUD/PauseMenu"));
        Assert.NotEqual(timer, TextOf("HUD/Timer"));

        // Each name maps to a Show/Hide handler pair and a HUD object of the same name.
        foreach (var name in new[] { "Bark", "Attack", "Sniff" })
        {
            Do($"click UIManager.Show{name}Tutorial");
            Assert.True(Shown($"HUD/{name}Tutorial"));
            Do($"click UIManager.Hide{name}Tutorial");
            Assert.False(Shown($"HUD/{name}Tutorial"));
        }
    }

    [Fact]
    public void Level_end_shows_its_panels_opens_links_and_goes_home()
    {
        StartLevel(1);
        Printed();
        Do("click UIManager.ShowLevelComplete");
        Assert.True(Shown("HUD/LevelComplete"));
        Assert.True(Shown("HUD/RateUs"));
        Assert.Contains("Analytics: Complete", Printed());
        Do("click UIManager.RateUsButtonEvent");
        Assert.False(Shown("HUD/RateUs"));
        Assert.Contains("OpenURL", Printed());
        Do("click UIManager.PromotionEvent");
        Assert.Contains("OpenURL", Printed());

        // RedirectHome loads the menu scene (1) with a video ad. RedirectToHome, from a fresh
        // level, loads the splash scene (0) and sets the time scale back to 1.
        Do("click UIManager.RedirectHome", "wait 0.02");
        Assert.Equal(1, Scene);
        Assert.Contains("Ad shown: video", Printed());
        Do("click DogSelectionManager.SetLevelValue 1", "wait 0.04", "click UIManager.RedirectToHome", "wait 0.02");
        Assert.Equal(0, Scene);
        Assert.Equal(1, Time.timeScale);
    }

    /// <summary>
    /// Cases: level 2 online gets no rate panel, level 3 offline gets none, and level 3 online gets
    /// one.
    /// </summary>
    [Theory]
    [InlineData(2, true, false)]
    [InlineData(3, false, false)]
    [InlineData(3, true, true)]
    public void Rate_us_shows_only_on_levels_1_and_3_and_only_online(int level, bool online, bool shown)
    {
        StartLevel(level);
        // Reachability is set after the level starts but before completion, so it is read when the
        // completion panel is shown.
        if (!online) Application.internetReachability = NetworkReachability.NotReachable;
        Do("click UIManager.ShowLevelComplete");
        Assert.True(Shown("HUD/LevelComplete"));
        Assert.Equal(shown, Shown("HUD/RateUs"));
    }

    [Fact]
    public void Police_head_for_the_player_point_until_they_reach_the_enemy()
    {
        StartLevel(1);
        var agent = Find("Police").GetComponent<NavMeshAgent>();
        var point = Find("PlayerPoint").transform;
        // While the chase runs, the agent's destination tracks PlayerPoint. After 2.5 s the police
        // are expected to have reached the enemy, and the destination stays at the last followed
        // point (0,0,20) even when PlayerPoint moves.
        Do("click UIManager.DisableObjectivePanel", "wait 0.3");
        point.position = new Vector3(0, 0, 20);
        Do("wait 0.2");
        Assert.Equal(point.position, agent.destination);
        Do("wait 2");
        point.position = new Vector3(0, 0, 40);
        Do("wait 0.5");
        Assert.Equal(new Vector3(0, 0, 20), agent.destination);
    }

    [Fact]
    public void Player_animation_sets_the_animator_param()
    {
        StartLevel(1);
        Do("click PlayerAnimationController.PlayAnimation 3");
        Assert.Equal(3, Find("Player").GetComponent<Animator>().GetInteger("param"));
    }
}
