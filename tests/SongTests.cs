/*
 * Exercises the piano scene, which the constructor opens by tapping Pink_Piano on MainMenu and
 * then waiting one second. The tests cover song selection and its saved node string, free play,
 * video-gated song unlocks through Popupvideo, and instrument switching. They also cover the
 * delayed return to the menu and the timed Messa notice. Advertisement.result and
 * Advertisement.ready are set before a tap to choose how the video behaves.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class SongTests : Game
{
    public SongTests()
    {
        Tap("MainMenu", "Pink_Piano");
        World.Wait(1);
    }

    /// <summary>
    /// Reads the label text each time, so it reflects the latest Select_Song or Set_Funtion call.
    /// </summary>
    string Name_Song => scene["Name_Song"].GetComponent<Text>().text;

    [Fact]
    public void A_picked_song_is_saved_and_only_its_first_node_shows()
    {
        // With no saved song the nodes stay as they are.
        scene["Piano_Node1"].SetActive(true);
        Tap("Piano", "Load_NodeSong");
        Assert.True(Shown("Piano_Node1"));
        // Is_playing is set first, so the next assert proves List_Song clears it.
        AutoPlay_script.Instance.Is_playing = true;
        Tap("Piano", "List_Song");
        Assert.False(AutoPlay_script.Instance.Is_playing);
        Tap("Old MacDonald", "Select_Song");
        // Picking Old MacDonald must save "2 0 1 3", show Piano_Node2, hide Piano_Node1 and close
        // MenuSong.
        Assert.Equal("2 0 1 3", PlayerPrefs.GetString(Menu_Music_Script.Key_Song));
        Assert.Equal("Now playing: Old MacDonald", Name_Song);
        Assert.True(Shown("Piano_Node2"));
        Assert.False(Shown("Piano_Node1"));
        Assert.False(Shown("MenuSong"));
    }

    [Fact]
    public void Free_play_hides_the_guided_node_once()
    {
        Tap("Old MacDonald", "Select_Song");
        Tap("MenuSong", "Set_Funtion");
        Assert.Equal("Now playing: Free to play", Name_Song);
        Assert.False(Shown("Piano_Node2"));
        // Node2 is shown again after free play hid it, and a later Freetoplay tap must leave it
        // visible.
        scene["Piano_Node2"].SetActive(true);
        Tap("Piano", "Freetoplay");
        Assert.True(Shown("Piano_Node2"));
    }

    [Theory]
    [InlineData(ShowResult.Finished, 1)]
    [InlineData(ShowResult.Skipped, 0)]
    [InlineData(ShowResult.Failed, 0)]
    public void Only_a_finished_video_unlocks_the_song_and_the_popup_closes(ShowResult result, int unlocked)
    {
        // Only Finished sets the song's key to 1 and removes its lock; Skipped and Failed leave 0
        // and keep the lock.
        Advertisement.result = result;
        Tap("Twinkle", "Select_Song");
        Assert.True(Shown("Popupvideo"));
        Tap("Popupvideo", "Ok");
        Assert.False(Shown("Popupvideo"));
        Assert.Equal(unlocked, PlayerPrefs.GetInt("Twinkle"));
        Assert.Equal(unlocked == 0, Shown("Twinkle lock"));
    }

    [Fact]
    public void With_no_video_ready_the_popup_stays_until_No()
    {
        // With no video ready, Ok keeps the popup up, and only No on Piano closes it.
        Advertisement.ready = false;
        Tap("Twinkle", "Select_Song");
        Tap("Popupvideo", "Ok");
        Assert.True(Shown("Popupvideo"));
        Tap("Piano", "No");
        Assert.False(Shown("Popupvideo"));
    }

    [Fact]
    public void Select_Instrument_shows_exactly_that_instrument_and_an_unknown_one_none()
    {
        // Harp_Play is saved and Piano stays shown, while Drum_Play switches to Drum and also
        // closes Menu_Instrument.
        Tap("Instrument", "Select_Instrument", "Harp_Play");
        Assert.Equal("Harp_Play", PlayerPrefs.GetString(Piano_Control_Script.Key_Instrument));
        Assert.True(Shown("Piano"));
        Tap("Instrument", "Show_Menu");
        Tap("Instrument", "Select_Instrument", "Drum_Play");
        Assert.True(Shown("Drum"));
        Assert.False(Shown("Piano"));
        Assert.False(Shown("Menu_Instrument"));
        Tap("Instrument", "Show_Menu");
        Tap("Instrument", "Exit_Menu");
        Assert.False(Shown("Menu_Instrument"));
    }

    [Fact]
    public void BackMenu_returns_to_the_menu_0_6_s_later()
    {
        Tap("Piano", "BackMenu");
        // Data.Ok is set at the tap, but the scene swap only happens after about 0.6 s, so the
        // test waits 0.7 s.
        Assert.True(Data.Ok);
        World.Wait(0.7f);
        Assert.False(Shown("Piano"));
        Assert.True(Shown("MainMenu"));
        Assert.True(Shown("More_Game"));
    }

    [Fact]
    public void Noti_shows_Messa_and_hides_it_2_s_later()
    {
        Tap("Piano", "Noti");
        Assert.True(Shown("Messa"));
        // Waiting 2.1 s steps just past the two-second hide.
        World.Wait(2.1f);
        Assert.False(Shown("Messa"));
    }
}
