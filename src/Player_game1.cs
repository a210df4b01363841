using UnityEngine;
/// <summary>
/// The first minigame. Exit brings back the minigame hub over the menu.
/// </summary>
public class Player_game1 : MonoBehaviour
{
    public static Player_game1 Instance;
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
