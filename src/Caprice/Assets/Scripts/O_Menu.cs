/*
 * Keeps menu and settings state in static fields and stores the settings in Config.plist under the
 * persistent data folder. Awake sets both paths, and S_Config and L_Config build their file path
 * from pathConfig, so Awake has to run first. Start loads the file only if it exists, then makes
 * the pause menu from a prefab and hides it. S_Config copies the fields into configHash, writes
 * the file and saves the current player. L_Config reads the file back into the fields, then calls
 * Player.SetCurrent.
 */
using UnityEngine;
using System.Collections;

public class O_Menu : MonoBehaviour
{
public static float soundVolume = 1;
public static float musicVolume = 1;
public static int menuLevel;
public static int menuLevel2;
public static int ourPlatform;
public static bool fullScreen;
public static bool customCursor = true;
public static bool customCursorOLD;
public static bool findMenuObClonesVar;
public static GameObject back;
public static GameObject backOLD;
public static GameObject M_GamePause;
public static string pathConfig;
public static string pathApplicationData;
public static string language = "English";
//player slots 1 to 4, string.Empty when free:
public static string[] playerName = {string.Empty, string.Empty, string.Empty, string.Empty, string.Empty};
public static int currentPlayer;
public static Hashtable configHash = new Hashtable();
//===========================================
public static void S_Config()
{
	Utilites.HashSet(configHash, "soundVolume", soundVolume);
	Utilites.HashSet(configHash, "musicVolume", musicVolume);
	Utilites.HashSet(configHash, "fullScreen", fullScreen);
	Utilites.HashSet(configHash, "customCursor", customCursor);
	Utilites.HashSet(configHash, "language", language);
	Utilites.HashSet(configHash, "currentPlayer", currentPlayer);
	// Slots run 1 to 4, so index 0 of playerName is never saved or loaded here.
	for (int i=1;i<=4;i++) 
	{
		Utilites.HashSet(configHash, "playerName"+i, playerName[i]);
	}
	PListSerializer.SavePlistToFile(pathConfig+"/Config.plist", configHash);
	Player.Save(currentPlayer);
}
//===========================================
void L_Config()
{
	PListSerializer.LoadPlistFromFile(pathConfig+"/Config.plist", configHash);
	// Each cast unboxes to an exact type. A key missing from the file gives null, and unboxing
	// null to float, bool or int throws, which ends the load partway.
	soundVolume = (float)configHash["soundVolume"];
	musicVolume = (float)configHash["musicVolume"];
	fullScreen = (bool)configHash["fullScreen"];
	customCursor = (bool)configHash["customCursor"];
	language = (string)configHash["language"];
	currentPlayer = (int)configHash["currentPlayer"];
	for (int i=1;i<=4;i++) 
	{
		playerName[i] = (string)configHash["playerName"+i];
	}
	Player.SetCurrent();
}
//===========================================
void Awake()
{
	pathConfig = Application.persistentDataPath;
	pathApplicationData = Application.dataPath;
	// Only the iPhone player sets ourPlatform. On other platforms it keeps its earlier value, 0 at
	// start.
	if(Application.platform == RuntimePlatform.IPhonePlayer) ourPlatform = 5;
}
//===========================================
void Start()
{
	if(System.IO.File.Exists(pathConfig+"/Config.plist")) L_Config();
	
	M_GamePause = (GameObject)Instantiate(Resources.Load("Prefabs/M_GamePause"));
	// Deactivated with all its children at once, so the pause menu exists but stays hidden until
	// something activates it.
	M_GamePause.SetActiveRecursively(false);
}
}
