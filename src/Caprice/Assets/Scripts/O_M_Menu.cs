/*
 * On Awake, keeps its child playerName in a static field for other scripts.
 */
using UnityEngine;

public class O_M_Menu : MonoBehaviour
{
public static GameObject playerNameM;
public static string stringWelcome = "Welcome, ";
//===========================================
void Awake()
{
	playerNameM = transform.Find("playerName").gameObject;
}
}
