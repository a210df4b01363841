/*
 * Exercises the mini-game hub scene through the shared Game base class. The constructor taps
 * Minigame on MainMenu and waits one second before each test. Each test then taps named handlers
 * on scene objects and advances simulated time with World.Wait. It checks which objects are shown,
 * the BG_im sprite, saved PlayerPrefs and the Printed output. Setting Advertisement.result before
 * a tap picks the outcome of the video.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class MiniGameTests : Game
{
    public MiniGameTests()
    {
        Tap("MainMenu", "Minigame");
        World.Wait(1);
    }

    [Fact]
    public void Games_open_from_the_hub_and_lead_back_to_it()
    {
        // The Album hides the background; the next game shows it again.
        Tap("MiniGame", "Open_game", scene["Album"]);
        // Waiting 0.7 s lets the delayed opening run, which hides the hub, so the hub is
        // reactivated before the next Open_game tap.
        World.Wait(0.7f);
        scene["MiniGame"].SetActive(true);
        Tap("MiniGame", "Open_game", scene["Game_1"]);
        // The background is checked before the wait, so it is set at the tap, while the game
        // itself appears only after the delay.
        Assert.Equal("game_bg1", Sprite("BG_im"));
        Assert.True(Shown("BG_im"));
        World.Wait(0.7f);
        Assert.True(Shown("Game_1"));
        Assert.False(Shown("MiniGame"));
        Tap("Game_1", "Home");
        Assert.True(Shown("MiniGame"));
        Tap("MiniGame", "Open_game", scene["Game_2"]);
        World.Wait(0.7f);
        Tap("Game_2", "Home_1");
        Assert.False(Shown("Game_2"));
        Assert.True(Shown("MiniGame"));
        Tap("MiniGame", "Back_Menu");
        World.Wait(0.7f);
        Assert.False(Shown("MiniGame"));
        Assert.True(Shown("MainMenu"));
    }

    [Theory]
    [InlineData("Game_4", "game_bg3")]
    [InlineData("Game_3", "game_bg2")]
    [InlineData("Album", null)]
    public void The_background_is_picked_by_the_game_name(string game, string background)
    {
        Tap("MiniGame", "Open_game", scene[game]);
        Assert.Equal(background, Sprite("BG_im"));
        // A null background, as for Album, means no sprite and a hidden BG_im.
        Assert.Equal(background != null, Shown("BG_im"));
    }

    [Fact]
    public void A_hub_hidden_during_the_wait_never_opens_its_game()
    {
        Tap("MiniGame", "Open_game", scene["Game_3"]);
        // Hiding the hub inside the delay must cancel the pending opening of Game_3.
        scene["MiniGame"].SetActive(false);
        World.Wait(1);
        Assert.False(Shown("Game_3"));
    }

    [Theory]
    [InlineData(ShowResult.Finished, 1)]
    [InlineData(ShowResult.Skipped, 0)]
    public void Only_a_finished_video_unlocks_the_baby_piano_song(ShowResult result, int unlocked)
    {
        Advertisement.result = result;
        Tap("MainMenu", "Baby_Piano");
        World.Wait(1);
        Tap("PianoKid", "OpenSong");
        Assert.Equal(unlocked, PlayerPrefs.GetInt("Bingo"));
        Assert.Equal(unlocked == 0, Shown("Bingo lock"));
    }

    [Fact]
    public void Effects_and_animation_events()
    {
        Tap("Effect", "Stop_Effect");
        // 4.9 s and then 0.2 s more bracket a stop that fires between 4.9 and 5.1 s.
        World.Wait(4.9f);
        Assert.DoesNotContain("Effect particles stopped", Printed);
        World.Wait(0.2f);
        Assert.Contains("Effect particles stopped", Printed);
        Tap("Effect", "Start_Smoke");
        Tap("Effect", "Start_Smoke");
        // Splitting on the message gives one more piece than it has occurrences, so 2 means one
        // print despite two taps.
        Assert.Equal(2, Printed.Split("Smoke particles played").Length);
        Tap("Effect", "Stop_Smoke");
        Tap("Effect", "Stop_Smoke");
        Assert.Equal(2, Printed.Split("Smoke particles stopped").Length);
        Tap("Effect", "Finish");
        Assert.Contains("Sparkles particles played", Printed);
        // Effect is made active first, so its hiding by UnActive can be seen.
        scene["Effect"].SetActive(true);
        Tap("Effect", "UnActive");
        Assert.False(Shown("Effect"));
    }
}
