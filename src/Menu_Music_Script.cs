/*
 * Holds PlayerPrefs key names shared with other scripts, and runs the song menu's free-play option
 * and star rating. Set_Funtion switches to free play. Rate_Star saves a rating, redraws the stars,
 * and either closes the panel or asks the SDK to rate the game. Refresh redraws the stars from the
 * saved rating; MainMenu calls it from Awake.
 */
using UnityEngine;
using UnityEngine.UI;
public class Menu_Music_Script : MonoBehaviour
{
    public const string Key_Music = "Key_Music";
    public const string Key_Song = "Key_Song";
    public const string Key_funtion = "Key_funtion";
    public const string Key_Star = "Key_Star";
    public const string Key_timenode = "Key_timenode";
    [SerializeField] private Sprite[] Star;
    [SerializeField] private Image[] _Star;
    [SerializeField] private GameObject Rate_im;
    [SerializeField] private GameObject Rate_pn;
    public void Set_Funtion()
    {
        // Must run before Key_funtion is cleared, because Freetoplay does nothing when the flag is
        // 0.
        Load_Song_Script.instance.Freetoplay();
        PlayerPrefs.SetInt(Key_funtion, 0);
        AutoPlay_script.Instance.index = 0;
        Load_Song_Script.instance.MenuSong.SetActive(false);
    }
    /// <summary>
    /// The Rate_pn parameter is the object passed in, not the serialized field that Rate_Star
    /// closes.
    /// </summary>
    public void Rate(GameObject Rate_pn)
    {
        Rate_pn.SetActive(true);
        Rate_im.SetActive(false);
    }
    public void Rate_Star(int index)
    {
        PlayerPrefs.SetInt(Key_Star, index);
        // Star[0] fills the first "rating" images; for example, rating 3 with five images gives
        // three Star[0] and two Star[1].
        for (int a = 0; a < _Star.Length; a++)
        {
            if (a < PlayerPrefs.GetInt(Key_Star))
            {
                _Star[a].sprite = Star[0];
            }
            else
            {
                _Star[a].sprite = Star[1];
            }
        }
        // Ratings up to 4 close the panel; 5 or more leave it open, show Rate_im and call
        // RateGame.
        if (index <= 4)
        {
            Rate_pn.SetActive(false);
        }
        if (index >= 5)
        {
            Rate_im.SetActive(true);
            ConstantSdk.sdkControl.RateGame();
        }
    }
    public void Exit(GameObject Rate_pn)
    {
        Rate_pn.SetActive(false);
        Rate_im.SetActive(false);
    }
    public void More_Game(GameObject More_im)
    {
        More_im.SetActive(true);
    }
    public void Refresh()
    {
        for (int a = 0; a < _Star.Length; a++)
        {
            if (a < PlayerPrefs.GetInt(Key_Star))
            {
                _Star[a].sprite = Star[0];
            }
            else
            {
                _Star[a].sprite = Star[1];
            }
        }
    }
}
