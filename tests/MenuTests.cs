/*
 * Checks the menu scenes: the Trailer intro, MainmenuScript with its panels, banner, interstitials
 * and purchases through Purchaser and AppStore, the unlock lock screen, the Mainh mode menu and
 * the MainMenu vehicle picker. Components come from Wired, and a Host.Frame follows before their
 * state is asserted or their buttons are pressed. Scene loads show up in loaded, which stays -1
 * until a delayed load fires, so pairs of Host.Run calls bracket each delay: just before it
 * nothing has loaded, and just after it the expected index has.
 */
using GameAnalyticsSDK;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void Trailer_starts_the_sdks_plays_its_sequence_and_loads_the_menu()
    {
        // On its first frame the trailer initialises ConsoliAds and GameAnalytics. At 7.1 s the
        // bullet shows and the main camera is off, and by 9.1 s time runs at double speed with
        // thesrrcam and the explosion on.
        var t = Wired<Trailer>();
        Show(t.maincam);
        Host.Frame();
        Assert.True(ConsoliAds.Instance.initialized && GameAnalytics.initialized);
        Host.Run(7.1f);
        Assert.True(t.bullet.activeSelf);
        Assert.False(t.maincam.activeSelf);
        Host.Run(2f);
        Assert.Equal(2f, Time.timeScale);
        Assert.True(t.thesrrcam.activeSelf && t.Explotiontnk.activeSelf);
        Assert.False(t.bullet.activeSelf);
        // The menu, index 1, is requested between 11.4 and 11.6 s of run time (7.1 + 2 + 2.3, then
        // 0.2 more).
        Host.Run(2.3f);
        Assert.Equal(-1, loaded);
        Host.Run(0.2f);
        Assert.Equal(1, loaded);
    }

    [Fact]
    public void Main_menu_goes_from_start_panel_through_loading_to_a_level()
    {
        var m = Wired<MainmenuScript>();
        Host.Frame();
        // With no NoAdsPrefs saved, the first frame shows the start panel, the remove-everything
        // offer and a banner.
        Assert.True(m.Startpanel.activeSelf && m.RemoveEveryPanel.activeSelf && ConsoliAds.Instance.bannerShown);
        m.BtnSound();
        Assert.True(m.ButtonSoundd.activeSelf);
        // Playy swaps the start panel and sound panel for Fazooloading, and SelectLevel replaces
        // it between 2.9 and 3.1 s later.
        m.Playy();
        Assert.True(m.Fazooloading.activeSelf);
        Assert.False(m.Startpanel.activeSelf || m.ButtonSoundd.activeSelf);
        Host.Run(2.9f);
        Assert.False(m.SelectLevel.activeSelf);
        Host.Run(0.2f);
        Assert.True(m.SelectLevel.activeSelf);
        Assert.False(m.Fazooloading.activeSelf);
        m.BackTostartPanel();
        Assert.True(m.Startpanel.activeSelf);
        Assert.False(m.SelectLevel.activeSelf);
        m.NoEvery();
        Assert.False(m.RemoveEveryPanel.activeSelf);
        // RAte and More open different pages, and the asserted fragments are how the test tells
        // them apart.
        m.RAte();
        Assert.EndsWith("policerobotdog", Application.openedURL);
        m.More();
        Assert.Contains("developer", Application.openedURL);
        // StartGame(5) shows the loading panel. By now two interstitials, both with index 1, have
        // been requested, and index 5 loads between 2.9 and 3.1 s later.
        m.StartGame(5);
        Assert.True(m.Loadingpanel.activeSelf);
        Assert.Equal(new[] { 1, 1 }, ConsoliAds.Instance.interstitials);
        Host.Run(2.9f);
        Assert.Equal(-1, loaded);
        Host.Run(0.2f);
        Assert.Equal(5, loaded);
    }

    [Fact]
    public void Purchases_change_nothing_unpaid_and_once_paid_save_flags_hide_buttons_and_ads()
    {
        // Purchaser is added after wiring. Unpaid, all three purchase buttons save nothing, hide
        // nothing and leave the banner showing.
        var m = Wired<MainmenuScript>();
        m.gameObject.AddComponent<Purchaser>();
        Show(m.NoAdsButton, m.NoAdsButton2, m.RemoveEverythingbtn, m.UnlockLevlsBTn);
        Host.Frame();
        m.RemoveAd();
        m.RemoveeALLLEVEWLS();
        m.RemoveeVERYTHING();
        Host.Frame();
        Assert.Equal(0, PlayerPrefs.GetInt("NoAdsPrefs") + PlayerPrefs.GetInt("UnlockedAllelves") + PlayerPrefs.GetInt("UNLOCKEDEVERYTHING"));
        Assert.True(m.NoAdsButton.activeSelf && m.UnlockLevlsBTn.activeSelf && m.RemoveEveryPanel.activeSelf && ConsoliAds.Instance.bannerShown);

        // PayNextPurchase lets only the next purchase succeed. Buying everything then saves the
        // three flags to a sum of 3, hides every purchase button and the offer panel, drops the
        // banner, and makes Playy request no interstitial.
        AppStore.PayNextPurchase();
        m.RemoveeVERYTHING();
        Host.Frame();
        Assert.Equal(3, PlayerPrefs.GetInt("NoAdsPrefs") + PlayerPrefs.GetInt("UnlockedAllelves") + PlayerPrefs.GetInt("UNLOCKEDEVERYTHING"));
        Assert.False(m.NoAdsButton.activeSelf || m.NoAdsButton2.activeSelf || m.RemoveEverythingbtn.activeSelf || m.UnlockLevlsBTn.activeSelf || m.RemoveEveryPanel.activeSelf);
        Assert.False(ConsoliAds.Instance.bannerShown);
        m.Playy();
        Assert.Empty(ConsoliAds.Instance.interstitials);
    }

    [Fact]
    public void Each_paid_purchase_saves_only_its_own_flag()
    {
        var m = Wired<MainmenuScript>();
        m.gameObject.AddComponent<Purchaser>();
        Show(m.NoAdsButton, m.UnlockLevlsBTn);
        Host.Frame();
        // One paid purchase is used up by RemoveAd, so RemoveeALLLEVEWLS stays unpaid. Paying
        // again for all levels hides its button without setting UNLOCKEDEVERYTHING.
        AppStore.PayNextPurchase();
        m.RemoveAd();
        m.RemoveeALLLEVEWLS();
        Host.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("NoAdsPrefs"));
        Assert.Equal(0, PlayerPrefs.GetInt("UnlockedAllelves"));
        Assert.False(m.NoAdsButton.activeSelf);
        Assert.True(m.UnlockLevlsBTn.activeSelf);
        AppStore.PayNextPurchase();
        m.RemoveeALLLEVEWLS();
        Host.Frame();
        Assert.Equal(0, PlayerPrefs.GetInt("UNLOCKEDEVERYTHING"));
        Assert.False(m.UnlockLevlsBTn.activeSelf);
    }

    [Fact]
    public void Level_locks_open_only_when_their_key_holds_their_number_or_all_levels_are_bought()
    {
        // Every lock starts shown. A lock opens only when the previous level's key holds exactly
        // that number: selectedlevel1 = 1 opens level2, while selectedlevel2 = 3 leaves level3
        // locked.
        var u = Wired<unlock>();
        var locks = new[] { u.level2, u.level3, u.level4, u.level5, u.level6, u.level7, u.level8, u.level9, u.level10 };
        Show(locks);
        PlayerPrefs.SetInt("selectedlevel1", 1);
        PlayerPrefs.SetInt("selectedlevel2", 3);
        Host.Frame();
        Assert.False(u.level2.activeSelf);
        Assert.True(u.level3.activeSelf);
        // UnlockedAllelves opens every lock whatever the keys hold, and the frame after the change
        // is enough for that.
        PlayerPrefs.SetInt("UnlockedAllelves", 1);
        Host.Frame();
        Assert.All(locks, l => Assert.False(l.activeSelf));
    }

    [Fact]
    public void Mode_menu_opens_modes_loads_their_levels_and_asks_before_exit()
    {
        var m = Wired<Mainh>();
        Show(m.Startpanel);
        // Playy, Mode3 and Backbuton each show one panel and hide the one they left.
        m.Playy();
        Assert.True(m.SelectLevel.activeSelf);
        Assert.False(m.Startpanel.activeSelf);
        m.Mode3();
        Assert.True(m.thirdmode.activeSelf);
        Assert.False(m.SelectLevel.activeSelf);
        m.Backbuton();
        Assert.False(m.thirdmode.activeSelf);
        Assert.True(m.SelectLevel.activeSelf);
        m.BackTostartPanel();
        Assert.True(m.Startpanel.activeSelf);
        // An Escape key in Host.keys opens the exit panel on the next frame, NoExit closes it, and
        // YesExit quits.
        Host.keys.Add(KeyCode.Escape);
        Host.Frame();
        Assert.True(m.ExitPanel.activeSelf);
        m.NoExit();
        Assert.False(m.ExitPanel.activeSelf);
        m.YesExit();
        Assert.True(Application.quitting);
        m.RAte();
        Assert.EndsWith("epicbattle3D", Application.openedURL);
        m.More();
        Assert.Contains("developer", Application.openedURL);
        // Mode2level3 loads index 6 between 1.9 and 2.1 s after the press.
        m.Mode2level3();
        Host.Run(1.9f);
        Assert.Equal(-1, loaded);
        Host.Run(0.2f);
        Assert.Equal(6, loaded);
    }

    [Theory]
    [InlineData("Mode1level1", 1)] [InlineData("Mode1level2", 2)] [InlineData("Mode1level3", 3)]
    [InlineData("Mode2level1", 4)] [InlineData("Mode2level2", 5)] [InlineData("Mode2level3", 6)]
    [InlineData("Mode3level1", 7)] [InlineData("Mode3level2", 8)] [InlineData("Mode3level3", 9)]
    [InlineData("Mode4level1", 10)] [InlineData("Mode4level2", 11)] [InlineData("Mode4level3", 12)]
    public void Mode_N_level_M_loads_build_index_3N_minus_3_plus_M_whatever_was_picked_before(string button, int index)
    {
        // Mode N level M loads 3N-3+M, so Mode3level2 gives 9-3+2 = 8. Pressing Mode4level3 first
        // means the index read after 2.1 s must be the one for the button pressed second.
        var m = Wired<Mainh>();
        m.Mode4level3();
        // Reflection calls the public button method named by the row.
        typeof(Mainh).GetMethod(button).Invoke(m, null);
        Host.Run(2.1f);
        Assert.Equal(index, loaded);
    }

    [Fact]
    public void Vehicle_menu_cycles_buys_the_second_vehicle_and_loads_the_level_picked_after_a_return()
    {
        // The saved score of 730 shows on the first frame. Next shows the second vehicle, still
        // locked, with unlockbtn in place of Playbtn, and Unlock spends 500, leaving 230, and
        // saves 2 under car2.
        PlayerPrefs.SetFloat("score", 730);
        var m = Wired<MainMenu>();
        Host.Frame();
        Assert.True(m.Startpanel.activeSelf && m.Playbtn.activeSelf);
        Assert.Equal("730", m.scoretxt.text);
        m.Next();
        Host.Frame();
        Assert.True(m.unlockbtn.activeSelf);
        Assert.False(m.Playbtn.activeSelf);
        m.Unlock();
        Host.Frame();
        Assert.Equal(2, PlayerPrefs.GetInt("car2"));
        Assert.Equal("230", m.scoretxt.text);
        Assert.True(m.Playbtn.activeSelf);
        m.Next();
        Host.Frame();
        // MainMenu.counter is static, so these values carry across the menu instance that is
        // rebuilt below.
        Assert.Equal(1, MainMenu.counter);
        m.previous();
        Host.Frame();
        Assert.Equal(2, MainMenu.counter);
        m.Playy();
        Assert.False(m.Startpanel.activeSelf);
        m.BackTostartPanel();
        Assert.True(m.Startpanel.activeSelf);
        m.StartGame();
        Assert.True(m.SelectLevel.activeSelf);
        m.RAte();
        Assert.EndsWith("citybikeanimaltransport", Application.openedURL);
        m.More();
        Assert.Contains("developer", Application.openedURL);

        // Level5 shows the loading panel and loads index 5 within 2.1 s.
        m.Level5();
        Assert.True(m.Loadingpanel.activeSelf);
        Host.Run(2.1f);
        Assert.Equal(5, loaded);
        // LoadLevel(1) returns to the menu. The replaced sceneBuilder wires a new MainMenu into m
        // when index 1 loads, so Level2 is pressed on that new menu and must load 2, not the
        // earlier pick.
        Application.LoadLevel(1);
        Host.sceneBuilder = i => { loaded = i; if (i == 1) m = Wired<MainMenu>(); };
        Host.Run(0.04f);
        m.Level2();
        Host.Run(2.1f);
        Assert.Equal(2, loaded);
    }

    [Fact]
    public void The_second_vehicle_costs_500_and_must_be_the_one_shown()
    {
        // At 499 the unlock is refused. At 600 the second Next has moved off the second vehicle,
        // so Unlock is refused again and the score is left at 600.
        PlayerPrefs.SetFloat("score", 499);
        var m = Wired<MainMenu>();
        Host.Frame();
        m.Next();
        m.Unlock();
        Assert.Equal(0, PlayerPrefs.GetInt("car2"));
        PlayerPrefs.SetFloat("score", 600);
        m.Next();
        Host.Frame();
        m.Unlock();
        Assert.Equal(0, PlayerPrefs.GetInt("car2"));
        Assert.Equal(600, PlayerPrefs.GetFloat("score"));
    }
}
