/*
 * Holds only one string constant, a key named Key_Instrument.
 */
using UnityEngine;
public class Piano_Control_Script : MonoBehaviour
{
    public const string Key_Instrument = "Key_Instrument";
}
