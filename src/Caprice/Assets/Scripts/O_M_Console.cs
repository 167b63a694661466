using UnityEngine;

public class O_M_Console : MonoBehaviour
{
public static float gamePause;
public static GameObject scorePivot;
//===========================================
//the magic devices (copies of res.md1 to md5) that hang on the cursor
public static void D_CursorMagicDevices()
{
	foreach (Transform tr in O_Cursor.cursor.transform)
	{
		// Destroy takes effect only at frame end, so the loop still sees every child.
		if(tr.name.StartsWith("MD")) Destroy(tr.gameObject);
	}
}
//===========================================
void Awake()
{
	scorePivot = transform.Find("scorePivot").gameObject;
}
}
