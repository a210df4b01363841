using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// The autoplay button of the instrument screens. index is the song node it has reached.
/// </summary>
public class AutoPlay_script : MonoBehaviour
{
    public static AutoPlay_script Instance;
    public bool Is_playing;
    public Image Play_bt;
    public Sprite play;
    public int index;
    private void OnEnable()
    {
        Instance = this;
    }
}
