/*
 * Tests the lullaby screen after opening it from the menu: playing a lullaby, unlocking one by a
 * rewarded video, button scaling and the exit back to the menu.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class LullabyTests : Game
{
    public LullabyTests()
    {
        // Saves lullaby 2 as unlocked beforehand, so lock2 is already hidden when the screen
        // opens.
        PlayerPrefs.SetInt("lula2", 1);
        Tap("MainMenu", "Lullabies");
        // One second outlasts the 0.6 s delay before a mode opens.
        World.Wait(1);
    }

    [Fact]
    public void Lullabies_play_unlock_by_video_and_exit_to_the_menu()
    {
        Assert.False(Shown("lock2"));
        Tap("Sleep_ui", "playMusic", 1);
        Assert.Equal("night1", Sprite("Background"));
        Assert.True(Shown("Character1"));
        Assert.Contains("AdSource plays lullaby1", Printed);
        Tap("Sleep_ui", "playMusic", 3);
        Assert.False(Shown("lock3"));
        Assert.Equal(1, PlayerPrefs.GetInt("lula3"));
        // Each lullaby that plays scales its own button and resets the one before.
        Tap("Sleep_ui", "playMusic", 3);
        Tap("Sleep_ui", "playMusic", 1);
        Assert.Equal(1, scene["Music_bt3"].transform.localScale.x);
        Assert.Equal(1.2f, scene["Music_bt1"].transform.localScale.x);
        Tap("Sleep_ui", "Exit");
        World.Wait(0.7f);
        Assert.False(Shown("Sleep_ui"));
        Assert.True(Shown("MainMenu"));
    }

    [Fact]
    public void A_locked_lullaby_without_a_ready_video_unlocks_nothing_and_the_next_still_plays()
    {
        Advertisement.ready = false;
        // With no video ready, tapping locked lullaby 3 leaves lock3 shown, and lullaby 1 still
        // plays afterwards.
        Tap("Sleep_ui", "playMusic", 3);
        Assert.True(Shown("lock3"));
        Tap("Sleep_ui", "playMusic", 1);
        Assert.Contains("AdSource plays lullaby1", Printed);
    }
}
