/*
 * Moves a pooled cloud toward its end point at a fixed speed each frame; on arrival it hides and
 * moves itself from MainMenu's List_CLoud to List_CLoud_eb until set up again.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// A cloud drifting over the main menu. On arrival it goes back to MainMenu's List_CLoud_eb.
/// </summary>
public class Cloud : MonoBehaviour
{
    [SerializeField] private Sprite[] Sprites;
    float Speed;
    Vector3 Pos_end;
    public void Setup(int type, float speed, Vector3 pos_start, Vector3 pos_end, float scale)
    {
        GetComponent<Image>().sprite = Sprites[type];
        Speed = speed;
        Pos_end = pos_end;
        transform.position = pos_start;
        transform.localScale = Vector3.one * scale;
        gameObject.SetActive(true);
    }
    private void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, Pos_end, Speed * Time.deltaTime);
        // Exact comparison works because MoveTowards returns the end point itself on the last
        // step.
        if (transform.position == Pos_end)
        {
            gameObject.SetActive(false);
            MainMenu.Instance.List_CLoud.Remove(this);
            MainMenu.Instance.List_CLoud_eb.Add(this);
        }
    }
}
