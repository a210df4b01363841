/*
 * Plays lullabies. Each button plays one clip with its matching background and character, and
 * lullabies from the second onward stay locked until a rewarded video is watched. Unlock state is
 * kept in PlayerPrefs keys formed from "lula" plus the 1-based lullaby number. OnEnable hides the
 * lock overlays of buttons already unlocked, and HandleUnlocksong saves the key and hides the
 * overlay after a finished video. Clips, BackGrounds, Characters and Music_bt are all indexed by
 * lullaby number minus one. Exit may show an interstitial, then returns to the main menu after the
 * transition and disables this object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
public class Lullaby_script : MonoBehaviour
{
    [SerializeField] private AudioClip[] Clips;
    [SerializeField] private AudioSource AdSource;
    [SerializeField] private GameObject MainMenu;
    [SerializeField] private GameObject Sleep_Bg;
    [SerializeField] private GameObject Moregame;
    [SerializeField] private Animator Dark;
    [SerializeField] private Animator SleepLight;
    [SerializeField] private Transform[] Music_bt;
    SDK.Api.InterstitialAdControl Interstad;
    [SerializeField] private GameObject[] Characters;
    [SerializeField] private Sprite[] BackGrounds;
    [SerializeField] private Image Background;
    int Index;
    int Pending;
    private void OnEnable()
    {
        Interstad = new SDK.Api.InterstitialAdControl();
        Interstad.setAdListener();
        Interstad.loadAds("click_Exit");
        // The loop starts at 1, so button 0 (lullaby 1) is never locked; button a reads key
        // "lula"+(a+1), so button 2 reads "lula3".
        for (int a = 1; a < Music_bt.Length; a++)
        {
            if (PlayerPrefs.GetInt("lula" + (a + 1)) == 1)
            {
                // Enumerating a Transform visits its direct children, and all of them are hidden.
                foreach (Transform item in Music_bt[a])
                {
                    item.gameObject.SetActive(false);
                }
            }
        }
    }
    public void playMusic(int index)
    {
        // Example: index 3 with "lula3" equal to 0 sets Pending to 3 and requests the video
        // without playing anything; index 1 always skips this branch.
        if (index >= 2 && PlayerPrefs.GetInt("lula" + index) == 0)
        {
            Pending = index;
            if (Advertisement.IsReady())
            {
                Advertisement.Show("rewardedVideo", new ShowOptions
                {
                    resultCallback = HandleUnlocksong
                });
            }
            // Returns even when no ad is ready, so pressing a locked lullaby then does nothing.
            return;
        }
        // Pressing the lullaby already loaded in AdSource neither restarts it nor changes the
        // visuals.
        if (AdSource.clip != Clips[index - 1])
        {
            Background.sprite = BackGrounds[index - 1];
            SleepLight.Play("Spawn", 0, 0f);
            // Only the character at index-1 stays active.
            for (int i = 0; i < Characters.Length; i++)
            {
                if (i == index - 1)
                {
                    Characters[i].SetActive(true);
                }
                else Characters[i].SetActive(false);
            }
            // Index holds the 0-based button of the playing lullaby; Pending holds the 1-based
            // number of the one waiting for its video.
            Music_bt[Index].localScale = Vector2.one;
            Index = index - 1;
            // The chosen button is drawn at 1.2 times size, and the previous one is reset to
            // normal size first.
            Music_bt[Index].localScale = Vector2.one * 1.2f;
            AdSource.clip = Clips[index - 1];
            AdSource.Play();
        }
    }
    void HandleUnlocksong(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Failed:
                break;
            case ShowResult.Skipped:
                break;
            case ShowResult.Finished:
                PlayerPrefs.SetInt("lula" + Pending, 1);
                // Pending-1 converts back to a button index, so Pending 3 clears Music_bt[2];
                // playback does not start until the button is pressed again.
                foreach (Transform item in Music_bt[Pending - 1])
                {
                    item.gameObject.SetActive(false);
                }
                break;
            default:
                break;
        }
    }
    public void Exit()
    {
       if(PlayerPrefs.GetInt("Key_Remove") != 1)Interstad.showAds("click_Exit");
        Data.Ok = true;
        Dark.Play("TranScene", 0, 0);
        Invoke("Delay_Menu", 0.6f);
    }
    void Delay_Menu()
    {
        Moregame.SetActive(true);
        MainMenu.SetActive(true);
        Sleep_Bg.SetActive(false);
        gameObject.SetActive(false);
    }
}
