/*
 * Small static helpers: easing scaled by frame time, clamping an int to a range, setting a
 * TextMesh's text and storing a value in a Hashtable.
 */
using UnityEngine;
using System.Collections;

public class Utilites : MonoBehaviour
{
//===========================================
//eases value toward target, lands on target when close
public static float CurveValue3(float value, float target, float speed)
{
	// Covers speed*deltaTime of the remaining gap, capped at the whole gap. For example, speed 6
	// at 1/60 s closes a tenth of the gap each frame.
	value = value + (target - value)*Mathf.Min(1f, speed*Time.deltaTime);
	if(Mathf.Abs(target - value) < 0.005f) value = target;
	return(value);
}
//===========================================
public static int FixValue(int value, int min, int max)
{
	if(value < min) value = min;
	if(value > max) value = max;
	return(value);
}
//===========================================
public static void U_Text(GameObject ob, string s)
{
	ob.GetComponent<TextMesh>().text = s;
}
//===========================================
public static void HashSet(Hashtable table, string key, object value)
{
	table[key] = value;
}
}
