/*
 * Opens the instrument picker and switches the instrument shown on Load_Song_Script.instance.
 * Select_Instrument saves the chosen name under Piano_Control_Script.Key_Instrument, activates
 * exactly the matching one of the five instrument objects and deactivates the other four. An
 * unrecognised name is still saved but changes no objects. After the picker closes, the method
 * shows the "click_Instrument" interstitial loaded by Load_Song_Script.OnEnable unless Key_Remove
 * is 1. The code needs Load_Song_Script.instance to be set already.
 */
using UnityEngine;
using UnityEngine.UI;
public class Menu_Instrument_Script : MonoBehaviour
{
    public GameObject Menu_Instrument;
    public void Show_Menu()
    {
        // Autoplay is stopped before the picker covers the screen, as Load_Song_Script.List_Song
        // also does.
        AutoPlay_script.Instance.Is_playing = false;
        AutoPlay_script.Instance.Play_bt.sprite = AutoPlay_script.Instance.play;
        Menu_Instrument.SetActive(true);
    }
    public void Select_Instrument(string Scene_Name)
    {
        // Saved before the switch, so even a name matching no case is stored.
        PlayerPrefs.SetString(Piano_Control_Script.Key_Instrument, Scene_Name); 
        // Example: "Drum_Play" leaves only Drum active.
        switch (Scene_Name)
        {
            case "Piano_Play":
                Load_Song_Script.instance.Piano.SetActive(true);
                Load_Song_Script.instance.Xylophone.SetActive(false);
                Load_Song_Script.instance.Drum.SetActive(false);
                Load_Song_Script.instance.Trumpet.SetActive(false);
                Load_Song_Script.instance.Guitar.SetActive(false);
                break;
            case "Xylophone_Play":
                Load_Song_Script.instance.Piano.SetActive(false);
                Load_Song_Script.instance.Xylophone.SetActive(true);
                Load_Song_Script.instance.Drum.SetActive(false);
                Load_Song_Script.instance.Trumpet.SetActive(false);
                Load_Song_Script.instance.Guitar.SetActive(false);
                break;
            case "Drum_Play":
                Load_Song_Script.instance.Piano.SetActive(false);
                Load_Song_Script.instance.Xylophone.SetActive(false);
                Load_Song_Script.instance.Drum.SetActive(true);
                Load_Song_Script.instance.Trumpet.SetActive(false);
                Load_Song_Script.instance.Guitar.SetActive(false);
                break;
            case "Trumpet_Play":
                Load_Song_Script.instance.Piano.SetActive(false);
                Load_Song_Script.instance.Xylophone.SetActive(false);
                Load_Song_Script.instance.Drum.SetActive(false);
                Load_Song_Script.instance.Trumpet.SetActive(true);
                Load_Song_Script.instance.Guitar.SetActive(false);
                break;
            case "Guitar_Play":
                Load_Song_Script.instance.Piano.SetActive(false);
                Load_Song_Script.instance.Xylophone.SetActive(false);
                Load_Song_Script.instance.Drum.SetActive(false);
                Load_Song_Script.instance.Trumpet.SetActive(false);
                Load_Song_Script.instance.Guitar.SetActive(true);
                break;
        }
        Menu_Instrument.SetActive(false);
        // Shown only after the picker has been hidden.
        if(PlayerPrefs.GetInt("Key_Remove")!=1) Load_Song_Script.instance.Interstad.showAds("click_Instrument");
    }
    public void Exit_Menu()
    {
        Menu_Instrument.SetActive(false);
    }
}
