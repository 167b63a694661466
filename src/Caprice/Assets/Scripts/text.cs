/*
 * Loads the Text.plist for O_Menu.language once into textHash and keeps its Tips table in tips.
 * The load flag blocks any later reload, even after a language change, unless it is set back to
 * false.
 */
using UnityEngine;
using System.Collections;

public class text : MonoBehaviour {
	public static Hashtable tips;

	public static Hashtable textHash = null;
	public static bool load = false;

	public static void Load()
	{
		string path = O_Menu.pathApplicationData+"/Load/Language/"+O_Menu.language+"/Text.plist";
		if(!load)
		{
			load = true;
			textHash = new Hashtable();
			PListSerializer.LoadPlistFromFile(path, textHash);

			tips = (Hashtable)textHash["Tips"];
			SetWindowTitle();
		}
	}

	public static void SetWindowTitle()
	{
		switch(Application.platform)
		{
			case RuntimePlatform.OSXEditor:
			case RuntimePlatform.WindowsEditor:
			case RuntimePlatform.IPhonePlayer:
			break;
			case RuntimePlatform.OSXPlayer:
			break;
			case RuntimePlatform.WindowsPlayer:
			break;
		}
	}
}
