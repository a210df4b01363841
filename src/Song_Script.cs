using UnityEngine;
/// <summary>
/// One song button of the song menu. Its GameObject's name is the song's name and its unlock key.
/// </summary>
public class Song_Script : MonoBehaviour
{
    public GameObject video;
    // Node indices as Key_Song holds them, e.g. "3 5 5 2".
    [SerializeField] private string Node_Song;
    private void OnEnable()
    {
        if (PlayerPrefs.GetInt(gameObject.name) == 1) video.SetActive(false);
    }
    public void Select_Song()
    {
        // While its lock shows, the song offers the rewarded-video popup instead.
        if (video.activeSelf)
        {
            Load_Song_Script.instance.Song_target = this;
            Load_Song_Script.instance.Popupvideo.SetActive(true);
            return;
        }
        PlayerPrefs.SetString(Menu_Music_Script.Key_Music, gameObject.name);
        PlayerPrefs.SetString(Menu_Music_Script.Key_Song, Node_Song);
        PlayerPrefs.SetInt(Menu_Music_Script.Key_funtion, 1);
        Load_Song_Script.instance.Load_NodeSong();
        Load_Song_Script.instance.MenuSong.SetActive(false);
    }
}
