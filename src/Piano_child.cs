using UnityEngine;
using UnityEngine.Advertisements;
/// <summary>
/// The baby piano. Its locked song unlocks after a finished rewarded video.
/// </summary>
public class Piano_child : MonoBehaviour
{
    public static Piano_child Instance;
    public Song_Script Song_target;
    private void OnEnable()
    {
        Instance = this;
    }
    public void Unlocksong()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show("rewardedVideo", new ShowOptions
            {
                resultCallback = HandleSong
            });
        }
    }
    void HandleSong(ShowResult result)
    {
        // The unlock is saved under the song object's name, as Load_Song_Script.HandleSong does.
        if (result == ShowResult.Finished)
        {
            Song_target.video.SetActive(false);
            PlayerPrefs.SetInt(Song_target.gameObject.name, 1);
        }
    }
}
