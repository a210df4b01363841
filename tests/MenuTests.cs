/*
 * Tests the main menu through taps: each mode opening after the fade, the cloud pool, the
 * settings, policy and remove-ads panels, the store and network checks, and the star rating, whose
 * choice a rebuilt scene still shows. Panels are passed as scene objects, as Program does for an
 * argument naming one.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Game
{
    [Theory]
    [InlineData("Pink_Piano", "Piano", false)]
    [InlineData("Baby_Piano", "BabyPiano", false)]
    [InlineData("Lullabies", "Sleep_ui", false)]
    [InlineData("Minigame", "MiniGame", true)]
    public void A_mode_opens_0_6_s_after_the_fade(string mode, string panel, bool menuStays)
    {
        Tap("MainMenu", mode);
        Assert.Contains("Dark plays TranScene", Printed);
        Assert.False(Data.Ok);
        // At 0.5 s the panel is still hidden; by 0.7 s it shows, and only Minigame keeps MainMenu
        // shown.
        World.Wait(0.5f);
        Assert.False(Shown(panel));
        World.Wait(0.2f);
        Assert.True(Shown(panel));
        Assert.Equal(menuStays, Shown("MainMenu"));
    }

    [Fact]
    public void Clouds_drift_from_Pos_start_to_Pos_end_and_an_arrived_one_is_reused()
    {
        var menu = scene["MainMenu"].GetComponent<MainMenu>();
        World.Wait(0.1f);
        // After 0.1 s exactly one cloud is out, still within 0.5 of Pos_start at x -6.
        var cloud = Assert.Single(menu.List_CLoud);
        Assert.True(cloud.transform.position.x < -5.5f);
        // Allows up to 30 s of game time for it to arrive; it ends exactly on Pos_end's x of 6,
        // hidden.
        for (int s = 0; s < 30 && !menu.List_CLoud_eb.Contains(cloud); s++) World.Wait(1);
        Assert.Equal(6, cloud.transform.position.x);
        Assert.False(cloud.gameObject.activeSelf);
        // The pool's total size must not change when the cloud comes back, so it is reused rather
        // than a new one made; 1300 frames is 26 s.
        int clouds = menu.List_CLoud.Count + menu.List_CLoud_eb.Count;
        for (int f = 0; f < 1300 && !menu.List_CLoud.Contains(cloud); f++) World.Wait(0.02f);
        Assert.True(cloud.gameObject.activeSelf);
        Assert.Equal(clouds, menu.List_CLoud.Count + menu.List_CLoud_eb.Count);
    }

    [Fact]
    public void Settings_policy_and_remove_ads_panels_open_and_close()
    {
        Tap("MainMenu", "Open_Mode", scene["Setting"]);
        Assert.True(Shown("Setting"));
        Tap("MainMenu", "Exit_setting", scene["Setting"]);
        Assert.False(Shown("Setting"));
        Tap("MainMenu", "Open_Mode", scene["Setting"]);
        Tap("MainMenu", "Policy", scene["Setting"]);
        Assert.Contains("open https://privacy.example/policy", Printed);
        Assert.False(Shown("Setting"));
        Tap("MainMenu", "Remove_ads", scene["Remove_popup"]);
        Tap("MainMenu", "Exit_Remove", scene["Remove_popup"]);
        Assert.False(Shown("Removeads"));
        Assert.False(Shown("Remove_popup"));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void Only_a_paid_remove_ads_stops_the_interstitials(bool paid)
    {
        // Only with paid does the store stub save Key_Remove, and only without it does tapping
        // Pink_Piano print the click_menu interstitial.
        IAPControl.Instance.paid = paid;
        Tap("MainMenu", "Remove_ads", scene["Remove_popup"]);
        Tap("MainMenu", "Buy_Removeads", scene["Remove_popup"]);
        Assert.Equal(paid ? 1 : 0, PlayerPrefs.GetInt("Key_Remove"));
        Assert.False(Shown("Remove_popup"));
        Tap("MainMenu", "Pink_Piano");
        Assert.Equal(!paid, Printed.Contains("interstitial click_menu"));
    }

    [Fact]
    public void Subscribing_unlocks_the_locked_minigame_only_with_a_network()
    {
        Tap("MainMenu", "Minigame");
        World.Wait(1);
        Tap("MiniGame", "Check_Unlockgame", scene["Game_3"]);
        Assert.StartsWith("Subscribe", scene["Sub_content"].GetComponent<Text>().text);
        Assert.True(Shown("Sub_popup"));
        // Without a network the channel page still opens but Sub_finish stays 0; with one, the
        // popup closes and the Twinkle song is saved as unlocked.
        Application.internetReachability = NetworkReachability.NotReachable;
        Tap("MainMenu", "Goto_youtube");
        Assert.Contains("open https://channel.example/tiny-tunes", Printed);
        Assert.Equal(0, PlayerPrefs.GetInt("Sub_finish"));
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Tap("MainMenu", "Goto_youtube");
        Assert.False(Shown("Sub_popup"));
        Assert.Equal(1, PlayerPrefs.GetInt("Twinkle"));
        Tap("MiniGame", "Check_Unlockgame", scene["Game_3"]);
        World.Wait(1);
        Assert.True(Shown("Game_3"));
    }

    [Fact]
    public void Four_stars_close_the_panel_and_five_open_the_rating_page()
    {
        Tap("MenuSong", "Rate", scene["Rate_pn"]);
        // Four stars: the fifth stays empty, the panel closes and no rating page opens.
        Tap("MenuSong", "Rate_Star", 4);
        Assert.Equal("star_empty", Sprite("Star5"));
        Assert.False(Shown("Rate_pn"));
        Assert.DoesNotContain("store.example/rate", Printed);
        Tap("MenuSong", "Rate", scene["Rate_pn"]);
        Tap("MenuSong", "Rate_Star", 5);
        Assert.Equal("star_full", Sprite("Star5"));
        Assert.True(Shown("Rate_im"));
        Assert.Contains("open https://store.example/rate", Printed);
        Tap("MenuSong", "Exit", scene["Rate_pn"]);
        Assert.False(Shown("Rate_im"));
        Tap("MenuSong", "More_Game", scene["More_im"]);
        Assert.True(Shown("More_im"));
        // The saved rating shows at the next start.
        scene = Scene.Build();
        Assert.Equal("star_full", Sprite("Star5"));
    }
}
