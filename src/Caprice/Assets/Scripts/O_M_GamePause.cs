/*
 * Stamps O_M_Console.gamePause with the current Time.time.
 */
using UnityEngine;

public class O_M_GamePause : MonoBehaviour
{
//===========================================
public static void U_M_GamePause()
{
	O_M_Console.gamePause = Time.time;
}
}
