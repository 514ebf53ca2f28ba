/*
 * Drives the menu scenes through the shared base: splash, main menu, seasons, store, character
 * picker, level selection and the remove-ads panel. Each test begins with empty prefs. Some seed
 * PlayerPrefs before starting, because a started game reads them. Tests click handlers as
 * "Class.Method arg" and check visibility, whether buttons are enabled, saved prefs and printed
 * messages. Several restart the menu part-way through to see how saved values shape a fresh menu.
 */
using UnityEngine;
using Xunit;

/// <summary>Jobs 1-7: splash, main menu, seasons, store, character picker, level selection, remove-ads panel.</summary>
public class MenuTests : GameTest
{
    [Fact]
    public void Splash_opens_on_scene_0_and_moves_on_to_the_menu()
    {
        // The game starts on the splash scene (0) and reaches the menu scene (1) with its main
        // panel within 3.1 s.
        Host.Start();
        Assert.Equal(0, Scene);
        Do("wait 3.1");
        Assert.Equal(1, Scene);
        Assert.True(Shown("MenuCanvas/MainPanel"));
    }

    [Fact]
    public void Splash_wipes_saved_progress_only_with_deletePrefs()
    {
        // Seeded coins survive a normal start and show as "5". A start with deletePrefs resets
        // both the shown and the saved balance to 2000.
        PlayerPrefs.SetInt(PrefsManager.coinsEarned, 5);
        StartMenu();
        Assert.Equal("5", TextOf("Coins"));
        Host.Start(deletePrefs: true);
        Do("wait 3.1");
        Assert.Equal("2000", TextOf("Coins"));
        Assert.Equal(2000, PrefsManager.GetCoinsValue());
    }

    [Fact]
    public void Main_menu_shows_a_banner_opens_links_switches_sound_and_quits()
    {
        StartMenu();
        Assert.Contains("Banner ad shown", Printed());
        Do("click MainMenuManager.MoreGamesEvent", "click MainMenuManager.RateUsButtonEvent");
        // Splitting on the store prefix counts matches: two matches give three pieces, so Length -
        // 1 is 2.
        Assert.Equal(2, Printed().Split("OpenURL https://play.google.com/store/").Length - 1);

        var music = Find("SoundManager").GetComponent<AudioSource>();
        var effects = Find("SoundManager/Effects").GetComponent<AudioSource>();
        // Mute turns off both the music source on SoundManager and the effects source on its
        // child; unmute turns both back on.
        Do("click MainMenuManager.MuteEvent");
        Assert.False(music.enabled || effects.enabled);
        Do("click MainMenuManager.UnMuteEvent");
        Assert.True(music.enabled && effects.enabled);

        Do("click MainMenuManager.QuitBtnEvent");
        Assert.True(Host.Ended);
    }

    [Fact]
    public void Seasons_panel_popup_unlock_and_play()
    {
        StartMenu();
        Do("click MainMenuManager.EnableSeasonPanel", "wait 0.02");
        Assert.True(Shown("MenuCanvas/SeasonPanel"));
        // With fresh prefs, season two starts locked: its button is disabled and its lock is
        // shown.
        Assert.False(ButtonOn("MenuCanvas/SeasonPanel/SeasonTwo"));
        Assert.True(Shown("MenuCanvas/SeasonPanel/SeasonTwo/Lock"));

        Do("click MainMenuManager.ShowPopup");
        Assert.True(Shown("MenuCanvas/Popup"));
        // Declining and reopening the popup does not stop the unlock. After it, the episode is
        // saved as 1 and the balance is still 2000.
        Do("click MainMenuManager.NoPopup", "click MainMenuManager.ShowPopup", "click MainMenuManager.UnlockSeason");
        Assert.False(Shown("MenuCanvas/Popup"));
        Assert.False(Shown("MenuCanvas/SeasonPanel/SeasonTwo/Lock"));
        Assert.True(ButtonOn("MenuCanvas/SeasonPanel/SeasonTwo"));
        Assert.Equal(1, PrefsManager.GetEpisodeValue());
        Assert.Equal(2000, PrefsManager.GetCoinsValue());

        Do("click MainMenuManager.DiableSeasonPanel");
        Assert.False(Shown("MenuCanvas/SeasonPanel"));
        Do("click MainMenuManager.PlaySeasonTwo", "wait 0.02");
        Assert.Equal(3, Scene);

        StartMenu();
        // The 1 s wait lets the menu's loading overlay hide, which takes about 0.5 s (see the
        // level-selection-manager test). That way, seeing it shown proves PlaySeasonOne showed it.
        Do("wait 1", "click MainMenuManager.PlaySeasonOne");
        Assert.True(Shown("MenuCanvas/Loading"));
        Do("wait 0.02");
        Assert.Equal(3, Scene);
    }

    [Fact]
    public void Season_two_lock_follows_the_saved_flag_and_the_coins()
    {
        // 1999 is one coin under the 2000 of a fresh start. The unlock is refused: the popup stays
        // open, the lock remains and the episode stays 0.
        PlayerPrefs.SetInt(PrefsManager.coinsEarned, 1999);
        StartMenu();
        Do("click StoreEnabling.EnableSeasonPanel", "click MainMenuManager.ShowPopup", "click MainMenuManager.UnlockSeason", "wait 0.02");
        Assert.True(Shown("MenuCanvas/Popup"));
        Assert.True(Shown("MenuCanvas/SeasonPanel/SeasonTwo/Lock"));
        Assert.False(ButtonOn("MenuCanvas/SeasonPanel/SeasonTwo"));
        Assert.Equal(0, PrefsManager.GetEpisodeValue());

        // Setting the episode flag directly and restarting unlocks season two when the panel
        // opens, whatever the coins.
        PrefsManager.SetEpisodeValue(1);
        StartMenu();
        Do("click StoreEnabling.EnableSeasonPanel", "wait 0.02");
        Assert.False(Shown("MenuCanvas/SeasonPanel/SeasonTwo/Lock"));
        Assert.True(ButtonOn("MenuCanvas/SeasonPanel/SeasonTwo"));
    }

    [Fact]
    public void Store_and_main_panel_swap_and_back_leaves_only_the_main_panel()
    {
        StartMenu();
        Do("click StoreEnabling.EnableStore");
        Assert.True(Shown("MenuCanvas/StorePanel"));
        Assert.False(Shown("MenuCanvas/MainPanel"));
        Do("click StoreEnabling.DisableStore");
        Assert.False(Shown("MenuCanvas/StorePanel"));
        Assert.True(Shown("MenuCanvas/MainPanel"));

        // Opening store, seasons and level selection in turn, then going back from the level
        // screen, must leave only the main panel shown.
        Do("click StoreEnabling.EnableStore", "click StoreEnabling.EnableSeasonPanel", "click DogSelectionManager.SelectDogPlay", "click StoreEnabling.BackFromLevelScreen");
        Assert.True(Shown("MenuCanvas/MainPanel"));
        Assert.False(Shown("MenuCanvas/StorePanel") || Shown("MenuCanvas/SeasonPanel") || Shown("LevelSelectionCanvas"));
    }

    [Fact]
    public void Character_picker_pages_buys_and_goes_back()
    {
        StartMenu();
        Do("click DogSelectionManager.RedirectToDogSelection");
        Assert.True(Shown("DogSelectionCanvas"));
        Assert.False(Shown("MenuCanvas"));

        // One Next moves to index 1. Of the four characters and panels, only index 1 shows, and
        // Play stays off because it is locked.
        Do("click DogSelectionManager.OnNextPressed");
        for (int i = 0; i < 4; i++)
        {
            Assert.Equal(i == 1, Shown("DogSelectionCanvas/Dog" + i));
            Assert.Equal(i == 1, Shown("DogSelectionCanvas/Panel" + i));
        }
        Assert.Equal(1, PrefsManager.GetSelectedDogValue());
        Assert.False(ButtonOn("DogSelectionCanvas/Play"));

        // Paying 500 takes the balance from 2000 to 1500, both saved and shown. It marks the
        // second character owned, hides its lock and enables Play.
        Do("click DogSelectionManager.UnlockDog 500");
        Assert.Equal(1500, PrefsManager.GetCoinsValue());
        Assert.Equal("1500", TextOf("Coins"));
        Assert.Equal(1, PrefsManager.GetDogTwoState());
        Assert.False(Shown("DogSelectionCanvas/Panel1/Lock"));
        Assert.True(ButtonOn("DogSelectionCanvas/Play"));

        Do("click DogSelectionManager.OnNextPressed");
        Assert.True(Shown("DogSelectionCanvas/Panel2/Lock"));
        Assert.False(ButtonOn("DogSelectionCanvas/Play"));

        Printed();
        Do("click DogSelectionManager.BackToMainCanvas");
        Assert.Contains("Ad shown: interstitial", Printed());
        Assert.True(Shown("MenuCanvas"));
        Assert.False(Shown("DogSelectionCanvas"));
    }

    [Fact]
    public void Picker_rules_too_few_coins_the_ends_and_owned_characters()
    {
        PlayerPrefs.SetInt(PrefsManager.coinsEarned, 100);
        PrefsManager.SetDogFourState(1);
        StartMenu();
        // With 100 coins, a 500 unlock changes nothing: the coins stay 100 and the character stays
        // locked.
        Do("click DogSelectionManager.RedirectToDogSelection", "click DogSelectionManager.OnNextPressed", "click DogSelectionManager.UnlockDog 500");
        Assert.Equal(100, PrefsManager.GetCoinsValue());
        Assert.Equal(0, PrefsManager.GetDogTwoState());
        Assert.True(Shown("DogSelectionCanvas/Panel1/Lock"));
        Assert.False(ButtonOn("DogSelectionCanvas/Play"));

        // From index 1, three Nexts would reach 4, but the selection stops at the last index, 3.
        // There Next hides and Back shows. The fourth character was preset as owned, so Play is
        // on.
        for (int i = 0; i < 3; i++) Do("click DogSelectionManager.OnNextPressed");
        Assert.Equal(3, PrefsManager.GetSelectedDogValue());
        Assert.False(Shown("DogSelectionCanvas/Next"));
        Assert.True(Shown("DogSelectionCanvas/Back"));
        Assert.True(Shown("DogSelectionCanvas/Dog3"));
        // activeSelf reads the lock's own flag, whatever its parents' state.
        Assert.False(Find("DogSelectionCanvas/Panel3/Lock").activeSelf);
        Assert.True(ButtonOn("DogSelectionCanvas/Play"));

        // Five Backs from index 3 stop at 0, where Back hides and Next shows.
        for (int i = 0; i < 5; i++) Do("click DogSelectionManager.OnBackPressed");
        Assert.Equal(0, PrefsManager.GetSelectedDogValue());
        Assert.True(Shown("DogSelectionCanvas/Next"));
        Assert.False(Shown("DogSelectionCanvas/Back"));
        Assert.True(Shown("DogSelectionCanvas/Dog0"));
    }

    [Fact]
    public void Level_selection_opens_goes_back_and_loads_the_cutscene_first()
    {
        StartMenu();
        Do("click DogSelectionManager.SelectDogPlay");
        Assert.True(Shown("LevelSelectionCanvas"));
        Printed();
        Do("click DogSelectionManager.BackFromLevelScreen");
        Assert.Contains("Ad shown: interstitial", Printed());
        Assert.False(Shown("LevelSelectionCanvas"));
        Assert.True(Shown("MenuCanvas"));

        // Output was cleared by the check above, so this ad message comes from LevelSelectionPlay
        // alone.
        Do("click DogSelectionManager.LevelSelectionPlay");
        Assert.True(Shown("LevelSelectionCanvas"));
        Assert.Contains("Ad shown: interstitial", Printed());

        // With the cutscene unseen, picking level 2 shows LOADING, saves 2 and loads the cutscene
        // scene.
        Do("click DogSelectionManager.SetLevelValue 2");
        Assert.True(Shown("LevelSelectionCanvas/LOADING"));
        Assert.Equal(2, PrefsManager.GetCurrentLevel());
        Do("wait 0.02");
        Assert.Equal(2, Scene);

        // Once the cutscene flag is set, a fresh menu sends level 3 straight to gameplay.
        PrefsManager.SetCutSceneValue(1);
        StartMenu();
        Do("click DogSelectionManager.SetLevelValue 3", "wait 0.02");
        Assert.Equal(3, Scene);
        Assert.Equal(3, PrefsManager.GetCurrentLevel());
    }

    [Fact]
    public void Level_selection_manager_saves_and_loads_gameplay_and_the_overlay_hides_itself()
    {
        StartMenu();
        // The loading overlay shows when the menu opens and is gone within 0.5 s.
        Assert.True(Shown("MenuCanvas/Loading"));
        Do("wait 0.5");
        Assert.False(Shown("MenuCanvas/Loading"));

        // The cutscene flag is still unset, yet this path saves the level and loads gameplay
        // directly.
        Do("click LevelSelectionManager.SetLevelValue 2", "click LevelSelectionManager.LoadGamePlay", "wait 0.02");
        Assert.Equal(2, PrefsManager.GetCurrentLevel());
        Assert.Equal(3, Scene);
    }

    [Fact]
    public void Remove_ads_panel_shows_closes_and_reports()
    {
        StartMenu();
        Do("click DogSelectionManager.ShowAdsRemover");
        Assert.True(Shown("MenuCanvas/AdsPanel"));
        // Success and fail views exclude each other. Yes and No both close the panel.
        Do("click DogSelectionManager.SuccessPurchases");
        Assert.True(Shown("MenuCanvas/AdsPanel/Success"));
        Assert.False(Shown("MenuCanvas/AdsPanel/Fail"));
        Do("click DogSelectionManager.FailPurchases");
        Assert.False(Shown("MenuCanvas/AdsPanel/Success"));
        Assert.True(Shown("MenuCanvas/AdsPanel/Fail"));
        Do("click DogSelectionManager.YesRemoveAds");
        Assert.False(Shown("MenuCanvas/AdsPanel"));
        Do("click DogSelectionManager.ShowAdsRemover", "click DogSelectionManager.NoRemoveAds");
        Assert.False(Shown("MenuCanvas/AdsPanel"));
    }
}
