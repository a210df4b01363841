using UnityEngine;
/// <summary>
/// Shared state of the screens. Ok is true while the main menu is up.
/// </summary>
public class Data : MonoBehaviour
{
    public static bool Ok = true;
}
