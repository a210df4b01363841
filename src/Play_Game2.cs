using UnityEngine;
/// <summary>
/// The second minigame. Exit brings back the minigame hub over the menu.
/// </summary>
public class Play_Game2 : MonoBehaviour
{
    public static Play_Game2 Instance;
    [SerializeField] private GameObject MiniGame, MainMenu, Moregame;
    private void OnEnable()
    {
        Instance = this;
    }
    public void Exit()
    {
        gameObject.SetActive(false);
        MainMenu.SetActive(true);
        Moregame.SetActive(true);
        MiniGame.SetActive(true);
    }
}
