/*
 * Acts as the main menu hub. Each mode button shows an interstitial unless Key_Remove is 1, sets
 * Data.Ok false, plays the dark transition and, 0.6 s later, calls a Delay_ method that activates
 * the chosen mode. The lullaby, baby piano and pink piano modes also disable this menu; the
 * mini-game mode leaves it active for MiniGamecontrol to close. The menu also handles settings and
 * remove-ads popups, the privacy link, the purchase request through IAPControl and a subscribe
 * popup. A coroutine spawns decorative clouds, reusing one from List_CLoud_eb when available and
 * otherwise instantiating a new one. Awake creates the ad control before OnEnable loads its
 * placement.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class MainMenu : MonoBehaviour
{
    [SerializeField] private GameObject Sleep_bg;
    [SerializeField] private GameObject Sleep_ui;
    [SerializeField] private GameObject BabyPiano;
    [SerializeField] private GameObject MiniGame;
    [SerializeField] private GameObject PinkPiano;
    [SerializeField] private GameObject Removeads;
    [SerializeField] private GameObject Light_ef, Cloud_obj;
    [SerializeField] private GameObject More_Game, MenuSong, Sub_popup, PianoKid;
    [SerializeField] private Animator Dark;
    [SerializeField] private Transform Pos_start, Pos_end;
    SDK.Api.InterstitialAdControl Interads;
    [SerializeField] private Text Sub_content;
    /// <summary>
    /// Assigned in OnEnable.
    /// </summary>
    public static MainMenu Instance;
    public List<Cloud> List_CLoud = new List<Cloud>();
    public List<Cloud> List_CLoud_eb = new List<Cloud>();
    public void Open_Mode(GameObject Target)
    {
        Target.SetActive(true);
    }
    public void Minigame()
    {
        if(PlayerPrefs.GetInt("Key_Remove")!=1)Interads.showAds("click_menu");
        Data.Ok = false;
        Dark.Play("TranScene", 0, 0);
        // Invoked by name, so the string must match Delay_Minigame exactly.
        Invoke("Delay_Minigame", 0.6f);
    }
    public void Lullabies()
    {
        if (PlayerPrefs.GetInt("Key_Remove") != 1) Interads.showAds("click_menu");
        Data.Ok = false;
        Dark.Play("TranScene", 0, 0);
        Invoke("Delay_Lullabies", 0.6f);
    }
    void Delay_Lullabies()
    {
        More_Game.SetActive(false);
        Sleep_bg.SetActive(true);
        Sleep_ui.SetActive(true);
        gameObject.SetActive(false);
    }
    public void Baby_Piano()
    {
        if (PlayerPrefs.GetInt("Key_Remove") != 1) Interads.showAds("click_menu");
        Data.Ok = false;
        Dark.Play("TranScene", 0, 0);
        Invoke("Delay_Babypiano", 0.6f);
    }
    void Delay_Babypiano()
    {
        More_Game.SetActive(false);
        PianoKid.SetActive(true);
        BabyPiano.SetActive(true);
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Only activates MiniGame; this menu stays active until MiniGamecontrol.Delay_Opengame hides
    /// it.
    /// </summary>
    void Delay_Minigame()
    {
        MiniGame.SetActive(true);
    }
    public void Pink_Piano()
    {
        if (PlayerPrefs.GetInt("Key_Remove") != 1) Interads.showAds("click_menu");
        Data.Ok = false;
        Dark.Play("TranScene", 0, 0);
        Invoke("Delay_PinkPiano", 0.6f);
    }
    void Delay_PinkPiano()
    {
        More_Game.SetActive(false);
        Light_ef.SetActive(true);
        PinkPiano.SetActive(true);
        gameObject.SetActive(false);
    }
    public void Exit_setting(GameObject Target)
    {
        Target.SetActive(false);
    }
    public void Policy(GameObject Target)
    {
        Application.OpenURL("https://privacy.example/policy");
        Target.SetActive(false);
    }
    public void Remove_ads(GameObject Target)
    {
        Target.SetActive(true);
    }
    public void Exit_Remove(GameObject Target)
    {
        Removeads.SetActive(false);
        Target.SetActive(false);
    }
    /// <summary>
    /// The two logs print Key_Remove around the purchase request, and both popups close whatever
    /// the purchase result is.
    /// </summary>
    public void Buy_Removeads(GameObject Target)
    {
        Debug.Log(PlayerPrefs.GetInt("Key_Remove"));
        IAPControl.Instance.BuyProductID("removeads");
        Debug.Log(PlayerPrefs.GetInt("Key_Remove"));
        Removeads.SetActive(false);
        Target.SetActive(false);
    }
    private void Awake()
    {
        // Awake runs before the first OnEnable, so Interads exists when OnEnable calls loadAds.
        Interads = new SDK.Api.InterstitialAdControl();
        Interads.setAdListener();
        // Redraws the saved star rating in the song menu once at startup.
        MenuSong.GetComponent<Menu_Music_Script>().Refresh();
    }
    private void OnEnable()
    {
        Instance = this;
        Interads.loadAds("click_menu");
        // Random.Range(0, 0) returns 0, so the first cloud appears immediately; Unity stops the
        // chain when this object is disabled, and enabling it again restarts the chain.
        StartCoroutine(Creat_cloud(0, 0));
    }
    IEnumerator Creat_cloud(float time_a, float time_b)
    {
        yield return new WaitForSeconds(UnityEngine.Random.Range(time_a, time_b));
        if(List_CLoud_eb.Count>0)
        {
            // The integer Range excludes its maximum, so the first argument is 0, 1 or 2; the
            // float arguments fall between 0.5 and 2 and between 0.5 and 0.8.
            List_CLoud_eb[0].Setup(UnityEngine.Random.Range(0, 3), UnityEngine.Random.Range(0.5f, 2f),Pos_start.position,Pos_end.position,UnityEngine.Random.Range(0.5f, 0.8f));
            // The cloud moves from List_CLoud_eb to List_CLoud, so it is not reused twice.
            List_CLoud.Add(List_CLoud_eb[0]);
            List_CLoud_eb.RemoveAt(0);
        }
        else
        {
            // Spawned at the start point with z forced to 0 and parented under Pos_start.
            Cloud cloud = Instantiate(Cloud_obj, new Vector3(Pos_start.position.x, Pos_start.position.y,0), Quaternion.identity).GetComponent<Cloud>();
            cloud.Setup(UnityEngine.Random.Range(0, 3), UnityEngine.Random.Range(0.5f, 2f), Pos_start.position, Pos_end.position, UnityEngine.Random.Range(0.5f, 0.8f));
            cloud.transform.SetParent(Pos_start);
            List_CLoud.Add(cloud);
        }
        // Each pass starts a fresh coroutine that waits 8 to 12 s before the next cloud.
        StartCoroutine(Creat_cloud(8, 12));
    }

    public void Subchannel(string str)
    {
        Sub_content.text = str;
        Sub_popup.SetActive(true);
    }

    public void Goto_youtube()
    {
        // The unlock flags are written only when a network is reachable, but the link opens in
        // either case; MiniGamecontrol.Check_Unlockgame reads Sub_finish.
        if(Application.internetReachability != NetworkReachability.NotReachable)
        {
            PlayerPrefs.SetInt("Sub_finish", 1);
            // These keys have the same form as the name-keyed song unlock flags written by
            // Load_Song_Script.HandleSong.
            PlayerPrefs.SetInt("Wheels on the Bus", 1);
            PlayerPrefs.SetInt("Twinkle", 1);
        }
        Application.OpenURL("https://channel.example/tiny-tunes");
        Sub_popup.SetActive(false);        
    }
}
