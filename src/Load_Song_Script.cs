/*
 * Runs the song-following screen for the instruments. When enabled, it registers itself as the
 * static instance, loads two interstitial placements and shows the first note marker of the saved
 * song. The saved song is a space-separated list of node numbers read from PlayerPrefs, and
 * Freetoplay later hides the node at AutoPlay_script's current position in that list. Yes shows a
 * rewarded video, and HandleSong unlocks Song_target only when the video finishes. BackMenu stops
 * autoplay and starts the dark transition; 0.6 s later Delay_Menu hides all five instruments and
 * reopens the main menu.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
public class Load_Song_Script : MonoBehaviour
{
    public GameObject[] Node;
    /// <summary>
    /// Tokens of the saved song string; for example "4 2 7" becomes {"4","2","7"}, and each token
    /// is parsed as an index into Node.
    /// </summary>
    public string[] List_Node;
    /// <summary>
    /// Assigned in OnEnable; Menu_Instrument_Script, Menu_Music_Script and Obj_script reach this
    /// component through it, so they fail until this object has been enabled once.
    /// </summary>
    public static Load_Song_Script instance;
    public bool Check_Enter;
    public int Count_Node;
    public int Turn;
    public GameObject Win;
    public GameObject MenuSong;
    public GameObject Messa;
    public GameObject Popupvideo;
    public GameObject MainMenu;
    public GameObject Piano, Xylophone, Drum, Trumpet, Guitar;
    [SerializeField] private Animator Dark;
    [SerializeField] private GameObject Light_ef;
    [SerializeField] private GameObject Moregame;
    public Text Name_Song;
    public SDK.Api.InterstitialAdControl Interstad;
    /// <summary>
    /// The song whose rewarded video is pending; HandleSong hides its video object and writes an
    /// unlock flag keyed by its GameObject name.
    /// </summary>
    public Song_Script Song_target;
    private void OnEnable()
    {
        instance = this;
        // Both placements are loaded here because BackMenu shows "click_Exit" and
        // Menu_Instrument_Script.Select_Instrument shows "click_Instrument" through this same
        // control.
        Interstad = new SDK.Api.InterstitialAdControl();
        Interstad.setAdListener();
        Interstad.loadAds("click_Exit");
        Interstad.loadAds("click_Instrument");
        Load_NodeSong();
    }
    public void Load_NodeSong()
    {
        // Turn is reset on every load, even when no song is saved.
        Turn = 0;
        // Nothing else changes unless the function flag is positive and a song string exists;
        // otherwise List_Node and the node states keep their previous values.
        if (PlayerPrefs.GetInt(Menu_Music_Script.Key_funtion) > 0 && PlayerPrefs.GetString(Menu_Music_Script.Key_Song) != string.Empty)
        {
            Name_Song.text = "Now playing: " + PlayerPrefs.GetString(Menu_Music_Script.Key_Music);
            List_Node = PlayerPrefs.GetString(Menu_Music_Script.Key_Song).Split(' ');
            Count_Node = List_Node.Length;
            for (int a = 0; a < Node.Length; a++)
            {
                // Only the node matching the first token stays active; with "4 2 7", Node[4] is on
                // and every other node is off. int.Parse throws if the token is not an integer.
                if (a == int.Parse(List_Node[0]))
                {
                    Node[a].SetActive(true);
                }
                else Node[a].SetActive(false);
            }
        }
    }
    public void Freetoplay()
    {
        // Relies on List_Node having been filled by Load_NodeSong; for example, with index 1 and
        // "4 2 7" it hides Node[2].
        if (PlayerPrefs.GetInt(Menu_Music_Script.Key_funtion) != 0)
        {
            Name_Song.text = "Now playing: Free to play";
            Node[int.Parse(List_Node[AutoPlay_script.Instance.index])].SetActive(false);
        }
    }
    public void List_Song()
    {
        // Autoplay is stopped and its button sprite reset before the song menu opens, so no notes
        // advance behind the menu.
        AutoPlay_script.Instance.Is_playing = false;
        AutoPlay_script.Instance.Play_bt.sprite = AutoPlay_script.Instance.play;
        MenuSong.SetActive(true);
    }
    public void Noti()
    {
        Messa.SetActive(true);
        // Invoked by method name, so the string must stay equal to Unactive; the message hides
        // after 2 s.
        Invoke("Unactive", 2f);
    }
    void Unactive()
    {
        Messa.SetActive(false);
    }
    public void Yes()
    {
        // If no ad is ready, nothing happens and the popup stays open.
        if (Advertisement.IsReady())
        {
            Advertisement.Show("rewardedVideo", new ShowOptions
            {
                resultCallback = HandleSong
            });
        }
    }
    /// <summary>
    /// Only Finished unlocks the song, but the popup closes for every result.
    /// </summary>
    void HandleSong(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Failed:
                break;
            case ShowResult.Skipped:
                break;
            case ShowResult.Finished:
                Song_target.video.SetActive(false);
                // Because the flag is keyed by GameObject name, two songs with the same name share
                // one unlock.
                PlayerPrefs.SetInt(Song_target.gameObject.name, 1);
                break;
            default:
                break;
        }
        Popupvideo.SetActive(false);
    }
    public void No()
    {
        Popupvideo.SetActive(false);
    }
    public void Back()
    {
        MenuSong.SetActive(false);
    }
    public void BackMenu()
    {
        // The interstitial is skipped whenever Key_Remove is 1.
        if (PlayerPrefs.GetInt("Key_Remove")!=1) Interstad.showAds("click_Exit");
        // Set true when returning to the menu; MainMenu sets it false when entering a mode.
        Data.Ok = true;
        Light_ef.SetActive(false);
        AutoPlay_script.Instance.Is_playing = false;
        AutoPlay_script.Instance.Play_bt.sprite = AutoPlay_script.Instance.play;
        Dark.Play("TranScene", 0, 0);
        // The 0.6 s delay lets the TranScene animation cover the screen before objects are
        // swapped.
        Invoke("Delay_Menu", 0.6f);
    }
    void Delay_Menu()
    {
        Moregame.SetActive(true);
        Xylophone.SetActive(false);
        Drum.SetActive(false);
        Trumpet.SetActive(false);
        Guitar.SetActive(false);
        Piano.SetActive(false);
        MainMenu.SetActive(true);
    }
}
