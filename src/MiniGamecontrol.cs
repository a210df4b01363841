/*
 * Runs the mini-game selection screen. Awake creates the ad control, and each enable loads the
 * "click_game" and "click_Exit" placements. Open_game shows an interstitial, plays the transition
 * and picks a background by the target's name. After 0.6 s its coroutine hides the main menu, the
 * more-games object and this screen, then activates the target game. Check_Unlockgame opens a game
 * only after MainMenu.Goto_youtube has set Sub_finish, and otherwise shows the subscribe popup.
 * Back_Menu returns to the main menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class MiniGamecontrol : MonoBehaviour
{
    [SerializeField] private GameObject MainMenu, Moregame;
    [SerializeField] private Animator Dark;
    [SerializeField] private Image BG_im;
    [SerializeField] private Sprite[] BG_sp;
    SDK.Api.InterstitialAdControl InterAd;
    private void Awake()
    {
        InterAd = new SDK.Api.InterstitialAdControl();
        InterAd.setAdListener();
    }
    private void OnEnable()
    {
        InterAd.loadAds("click_game");
        InterAd.loadAds("click_Exit");
    }  
    public void Back_Menu() //Nut Menu
    {
        if(PlayerPrefs.GetInt("Key_Remove")!=1)InterAd.showAds("click_Exit");
        Data.Ok = true;
        Dark.Play("TranScene", 0, 0);
        // The background is reset to the first sprite before leaving the screen.
        BG_im.sprite = BG_sp[0];
        Invoke("Delay_Menu", 0.6f);
    }
    void Delay_Menu()
    {
        gameObject.SetActive(false);
        MainMenu.SetActive(true);
    }
    public void Open_game(GameObject Target)
    {
        if (PlayerPrefs.GetInt("Key_Remove") != 1) InterAd.showAds("click_game");
        Dark.Play("TranScene", 0, 0);
        BG_im.gameObject.SetActive(true);
        // The name decides the background: "Game_1" uses BG_sp[0], "Game_4" uses BG_sp[2], "Album"
        // hides the image and any other name uses BG_sp[1]; BG_sp needs at least three entries.
        if (Target.name == "Game_1")
        {
            BG_im.sprite = BG_sp[0];
        }
        else if (Target.name == "Album")
        {
            BG_im.gameObject.SetActive(false);
        }
        else if (Target.name == "Game_4")
        {
            BG_im.sprite = BG_sp[2];
        }
        else
        {
            BG_im.sprite = BG_sp[1];
        }
        StartCoroutine(Delay_Opengame(Target));
    }
    IEnumerator Delay_Opengame(GameObject Target)
    {
        yield return new WaitForSeconds(0.6f);
        Moregame.SetActive(false);
        MainMenu.SetActive(false);
        gameObject.SetActive(false);
        Target.SetActive(true);
    }
    public void Check_Unlockgame(GameObject Target)
    {
        if(PlayerPrefs.GetInt("Sub_finish") == 1)
        {
            Open_game(Target);
        }
        else
        {
            // Goes through the MainMenu component on the MainMenu object to fill and show the
            // popup.
            MainMenu.GetComponent<MainMenu>().Subchannel("Subscribe youtube channel 'Tiny Tunes' to unlock this minigame and see many interesting for child!");
        }
    }
    public void MoreGames()
    {
        Application.OpenURL("https://store.example/developer?id=sample-games");
    }
}
