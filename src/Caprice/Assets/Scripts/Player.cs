/*
 * Keeps a player's progress as three parallel sets of static fields, one per game mode (Adventure,
 * Arcade, TrophyWay), plus the trophyFounded flags. PlayerToGameplay copies the set for
 * O_Gameplay.gameMode into O_Gameplay, and GameplayToPlayer copies it back. Save writes all three
 * sets into playerHash[n] and serializes that table to Player.plist in the slot's folder under
 * O_Menu.pathConfig, and Load reads the same keys back into the fields. Reset and CreateNew set
 * the fields to starting values, then push them to O_Gameplay and call O_Menu.S_Config.
 */
using UnityEngine;
using System.Collections;


public class Player : MonoBehaviour
{
	
	#region Variables
	// Player data is kept in one Hashtable per player slot (slots 1 to 4)
	public static Hashtable[] playerHash = new Hashtable[5];
	
	#region Player1 Public Variables
	/// <summary>
	/// After Reset or CreateNew, the Clover, Dagger, Torch and MagicStick amounts are -1, Couns and
	/// Score are 0, and the other ints are 1; the Adventure and TrophyWay sets below follow the
	/// same pattern.
	/// </summary>
	public static int arcadeDifficulty  = 0;
	public static int arcadeProgressLevels  = 0;
	public static int arcadeCurrentEpisode  = 0;
	public static int arcadeCurrentLevel  = 0;
	public static int arcadeScore  = 0;
	public static int arcadeAmountClover  = 0;
	public static int arcadeAmountDagger  = 0;
	public static int arcadeAmountTorch  = 0;
	public static int arcadeAmountMagicStick  = 0;
	public static int arcadeAmountCouns  = 0;
	public static string arcadeUnfinishedLevel  = string.Empty;	
	
	public static int adventureDifficulty  = 0;
	public static int adventureProgressLevels  = 0;
	public static int adventureCurrentEpisode  = 0;
	public static int adventureCurrentLevel  = 0;
	public static int adventureScore  = 0;
	public static int adventureAmountClover  = 0;
	public static int adventureAmountDagger  = 0;
	public static int adventureAmountTorch  = 0;
	public static int adventureAmountMagicStick  = 0;
	public static int adventureAmountCouns  = 0;
	public static string adventureUnfinishedLevel  = string.Empty;	

	public static int trophywayDifficulty  = 0;
	public static int trophywayProgressLevels  = 0;
	public static int trophywayCurrentEpisode  = 0;
	public static int trophywayCurrentLevel  = 0;
	public static int trophywayScore  = 0;
	public static int trophywayAmountClover  = 0;
	public static int trophywayAmountDagger  = 0;
	public static int trophywayAmountTorch  = 0;
	public static int trophywayAmountMagicStick  = 0;
	public static int trophywayAmountCouns  = 0;
	public static string trophywayUnfinishedLevel  = string.Empty;	

	/// <summary>
	/// One entry per trophy. Save and Load map entry i to the key trophyFounded_i, so resizing the
	/// array changes which keys Load reads.
	/// </summary>
	public static int[] trophyFounded = new int [9];
	#endregion


	#endregion
	
	void Update () 
	{
	}
	

	// Reset Player Data
	public static void Reset()
	{
		// Unlike CreateNew, this leaves trophyFounded, the player's folder and the player's name
		// as they are, and it does not itself call Save, so Player.plist is unchanged until a
		// later Save.
		print ("Reset player");
		arcadeDifficulty			= 1;
		arcadeProgressLevels		= 1;
		arcadeCurrentEpisode		= 1;
		arcadeCurrentLevel			= 1;
		arcadeScore					= 0;
		arcadeAmountClover			= -1;
		arcadeAmountDagger			= -1;
		arcadeAmountTorch			= -1;
		arcadeAmountMagicStick		= -1;
		arcadeAmountCouns			= 0;
		arcadeUnfinishedLevel  		= string.Empty;	

		adventureDifficulty			= 1;
		adventureProgressLevels		= 1;
		adventureCurrentEpisode		= 1;
		adventureCurrentLevel		= 1;
		adventureScore				= 0;
		adventureAmountClover		= -1;
		adventureAmountDagger		= -1;
		adventureAmountTorch		= -1;
		adventureAmountMagicStick	= -1;
		adventureAmountCouns		= 0;
		adventureUnfinishedLevel  	= string.Empty;	

		trophywayDifficulty			= 1;
		trophywayProgressLevels		= 1;
		trophywayCurrentEpisode		= 1;
		trophywayCurrentLevel		= 1;
		trophywayScore				= 0;
		trophywayAmountClover		= -1;
		trophywayAmountDagger		= -1;
		trophywayAmountTorch		= -1;
		trophywayAmountMagicStick	= -1;
		trophywayAmountCouns		= 0;
		trophywayUnfinishedLevel  	= string.Empty;	
	
		PlayerToGameplay();
		O_Menu.S_Config();	
	}	

	public static void CreateNew(int number, string name)
	{	
		// The folder name Player_{number}_{name} must match the path Save and Load build from
		// O_Menu.playerName, which is set on the next line. Directory.CreateDirectory does nothing
		// if the folder already exists. No Player.plist is written here; a later Save(number)
		// creates it.
		System.IO.Directory.CreateDirectory(O_Menu.pathConfig+"/Player_"+number+"_"+name);
		O_Menu.playerName[number]=name;
		O_Menu.currentPlayer=number;

		print ("CreateNew");
		arcadeDifficulty		= 1;
		arcadeProgressLevels		= 1;
		arcadeCurrentEpisode		= 1;
		arcadeCurrentLevel			= 1;
		arcadeScore					= 0;
		arcadeAmountClover			= -1;
		arcadeAmountDagger			= -1;
		arcadeAmountTorch			= -1;
		arcadeAmountMagicStick		= -1;
		arcadeAmountCouns			= 0;
		arcadeUnfinishedLevel  		= string.Empty;	

		adventureDifficulty			= 1;
		adventureProgressLevels		= 1;
		adventureCurrentEpisode		= 1;
		adventureCurrentLevel		= 1;
		adventureScore				= 0;
		adventureAmountClover		= -1;
		adventureAmountDagger		= -1;
		adventureAmountTorch		= -1;
		adventureAmountMagicStick	= -1;
		adventureAmountCouns		= 0;
		adventureUnfinishedLevel  	= string.Empty;	

		trophywayDifficulty		= 1;
		trophywayProgressLevels		= 1;
		trophywayCurrentEpisode		= 1;
		trophywayCurrentLevel		= 1;
		trophywayScore				= 0;
		trophywayAmountClover		= -1;
		trophywayAmountDagger		= -1;
		trophywayAmountTorch		= -1;
		trophywayAmountMagicStick	= -1;
		trophywayAmountCouns		= 0;
		trophywayUnfinishedLevel  	= string.Empty;	

		// Clears all nine trophy entries so flags from the previously loaded player do not carry
		// over to the new one.
		for (int i=0;i<trophyFounded.Length;i++) 
		{
			trophyFounded[i] = 0;
		}

		PlayerToGameplay();
		O_Menu.S_Config();	
	}
	
	public static void SetCurrent()
	{
		// The welcome label may not exist on the current screen, so it is updated only when
		// present; the load below runs either way.
		if(O_M_Menu.playerNameM!=null)
		{
			Utilites.U_Text(O_M_Menu.playerNameM, O_M_Menu.stringWelcome+O_Menu.playerName[O_Menu.currentPlayer]);	
		}
		
		print ("SetCurrent");
		// Load fills only the Player fields; O_Gameplay keeps its previous values until
		// PlayerToGameplay is called.
		Load(O_Menu.currentPlayer);
	}
	

	// Post Player Data in Game
	public static void PlayerToGameplay()
	{
		// The active mode's episode is first recomputed from its level, at 15 levels per Adventure
		// episode and 20 per Arcade or TrophyWay episode. For example, Adventure level 16 gives
		// Ceil(16/15f) = 2, level 15 gives 1, and Arcade level 41 gives Ceil(2.05) = 3.
		print ("PlayerToGameplay");
		switch(O_Gameplay.gameMode)
		{
		case "Adventure":
			adventureCurrentEpisode 	= (int)Mathf.Ceil(adventureCurrentLevel/15f);
			break;
		case "Arcade":
			arcadeCurrentEpisode 		= (int)Mathf.Ceil(arcadeCurrentLevel/20f);
			break;
		case "TrophyWay":
			trophywayCurrentEpisode 	= (int)Mathf.Ceil(trophywayCurrentLevel/20f);
			break;
		}

		
		// This runs for every game mode but raises only Adventure progress, and it never lowers
		// it; current level 7 with progress 5 makes progress 7.
		if(adventureCurrentLevel 	> adventureProgressLevels)
		{
			adventureProgressLevels		= adventureCurrentLevel;
		}
		

		// If gameMode matches none of the three names, O_Gameplay keeps its old values.
		// playerScoreTemp below is still set from O_Gameplay.playerScore in that case.
		switch(O_Gameplay.gameMode)
		{
		case "Adventure":
			O_Gameplay.playerDifficulty = adventureDifficulty;
			O_Gameplay.progressLevels 	= adventureProgressLevels;
			O_Gameplay.currentEpisode 	= adventureCurrentEpisode;
			O_Gameplay.currentLevel 	= adventureCurrentLevel;
			O_Gameplay.playerScore 		= adventureScore;
			O_Gameplay.amountClover 	= adventureAmountClover;
			O_Gameplay.amountDagger 	= adventureAmountDagger;
			O_Gameplay.amountTorch 		= adventureAmountTorch;
			O_Gameplay.amountMagicStick = adventureAmountMagicStick;
			O_Gameplay.amountCouns 		= adventureAmountCouns;
			O_Gameplay.unfinishedLevel 	= adventureUnfinishedLevel;
			break;
			
		case "Arcade":	
			O_Gameplay.playerDifficulty = arcadeDifficulty;
			O_Gameplay.progressLevels 	= arcadeProgressLevels;
			O_Gameplay.currentEpisode 	= arcadeCurrentEpisode;
			O_Gameplay.currentLevel 	= arcadeCurrentLevel;
			O_Gameplay.playerScore 		= arcadeScore;
			O_Gameplay.amountClover 	= arcadeAmountClover;
			O_Gameplay.amountDagger 	= arcadeAmountDagger;
			O_Gameplay.amountTorch 		= arcadeAmountTorch;
			O_Gameplay.amountMagicStick = arcadeAmountMagicStick;
			O_Gameplay.amountCouns 		= arcadeAmountCouns;
			O_Gameplay.unfinishedLevel 	= arcadeUnfinishedLevel;
			break;

		case "TrophyWay":	
			O_Gameplay.playerDifficulty = trophywayDifficulty;
			O_Gameplay.progressLevels 	= trophywayProgressLevels;
			O_Gameplay.currentEpisode 	= trophywayCurrentEpisode;
			O_Gameplay.currentLevel 	= trophywayCurrentLevel;
			O_Gameplay.playerScore 		= trophywayScore;
			O_Gameplay.amountClover 	= trophywayAmountClover;
			O_Gameplay.amountDagger 	= trophywayAmountDagger;
			O_Gameplay.amountTorch 		= trophywayAmountTorch;
			O_Gameplay.amountMagicStick = trophywayAmountMagicStick;
			O_Gameplay.amountCouns 		= trophywayAmountCouns;
			O_Gameplay.unfinishedLevel 	= trophywayUnfinishedLevel;
			break;
		}

		O_Gameplay.playerScoreTemp = O_Gameplay.playerScore;
	}
	
	// Get Player Data from Game
	public static void GameplayToPlayer()
	{
		// Copies O_Gameplay back into the set for the active mode. A zero playerDifficulty skips
		// the copy entirely, and a zero currentEpisode skips it for that mode, so zero values
		// there leave the stored progress as it was.
		print ("GameplayToPlayer | "+O_Gameplay.gameMode);
		if(O_Gameplay.playerDifficulty!=0)
		{
			switch(O_Gameplay.gameMode)
			{
			case "Adventure":
				if(O_Gameplay.currentEpisode!=0)
				{
					adventureDifficulty 	= O_Gameplay.playerDifficulty;
					adventureProgressLevels = O_Gameplay.progressLevels;
					adventureCurrentEpisode = O_Gameplay.currentEpisode;
					adventureCurrentLevel 	= O_Gameplay.currentLevel;		
					// If playerScore holds a fraction such as 120.2, Mathf.Ceil rounds it up to
					// 121 before it is stored. That stored value goes to the leaderboard on every
					// call, whether or not it is higher than before.
					adventureScore	 		= (int)Mathf.Ceil(O_Gameplay.playerScore);
					CallNativeCode.GC_SendLeaderboard("Adventure", (ulong)adventureScore);
					adventureAmountClover 	= O_Gameplay.amountClover;
					adventureAmountDagger 	= O_Gameplay.amountDagger;
					adventureAmountTorch 	= O_Gameplay.amountTorch;
					adventureAmountMagicStick = O_Gameplay.amountMagicStick;
					adventureAmountCouns 	= O_Gameplay.amountCouns;
					adventureUnfinishedLevel = O_Gameplay.unfinishedLevel;
				}
				break;
				
			case "Arcade":
				// Arcade and TrophyWay repeat the Adventure steps with their own fields and
				// leaderboard name.
				if(O_Gameplay.currentEpisode!=0)
				{
					arcadeDifficulty 		= O_Gameplay.playerDifficulty;
					arcadeProgressLevels 	= O_Gameplay.progressLevels;
					arcadeCurrentEpisode 	= O_Gameplay.currentEpisode;
					arcadeCurrentLevel 		= O_Gameplay.currentLevel;	
					arcadeScore	 			= (int)Mathf.Ceil(O_Gameplay.playerScore);
					CallNativeCode.GC_SendLeaderboard("Arcade", (ulong)arcadeScore);
					arcadeAmountClover 		= O_Gameplay.amountClover;
					arcadeAmountDagger 		= O_Gameplay.amountDagger;
					arcadeAmountTorch 		= O_Gameplay.amountTorch;
					arcadeAmountMagicStick 	= O_Gameplay.amountMagicStick;
					arcadeAmountCouns 		= O_Gameplay.amountCouns;
					arcadeUnfinishedLevel 	= O_Gameplay.unfinishedLevel;
				}
				break;

			case "TrophyWay":
				if(O_Gameplay.currentEpisode!=0)
				{
					trophywayDifficulty 		= O_Gameplay.playerDifficulty;
					trophywayProgressLevels 	= O_Gameplay.progressLevels;
					trophywayCurrentEpisode 	= O_Gameplay.currentEpisode;
					trophywayCurrentLevel 		= O_Gameplay.currentLevel;		
					trophywayScore	 			= (int)Mathf.Ceil(O_Gameplay.playerScore);
					CallNativeCode.GC_SendLeaderboard("TrophyWay", (ulong)trophywayScore);
					trophywayAmountClover 		= O_Gameplay.amountClover;
					trophywayAmountDagger 		= O_Gameplay.amountDagger;
					trophywayAmountTorch 		= O_Gameplay.amountTorch;
					trophywayAmountMagicStick 	= O_Gameplay.amountMagicStick;
					trophywayAmountCouns 		= O_Gameplay.amountCouns;
					trophywayUnfinishedLevel 	= O_Gameplay.unfinishedLevel;
				}
				break;
			}
		}
	}
	/// <summary>
	/// Needs a current player (currentPlayer not 0) and a non-empty name in slot n, otherwise
	/// nothing is written. The check looks at currentPlayer, but the table, name and path all use
	/// n. playerHash[n] must already exist; Awake creates tables for slots 1 to 4.
	/// </summary>
	public static void Save(int n)
	{
		if(O_Menu.currentPlayer!=0 && O_Menu.playerName[n] != string.Empty)
		{
			print ("start Player.Save()");
			print ("Save player "+O_Menu.currentPlayer+" "+O_Menu.playerName[n]);
		  	// Each key string must match the one Load reads, because Load has no default for a key
		  	// missing from the file.
		  	Utilites.HashSet(playerHash[n], "arcadeDifficulty", 			arcadeDifficulty);
			Utilites.HashSet(playerHash[n], "arcadeProgressLevels", 		arcadeProgressLevels);
			Utilites.HashSet(playerHash[n], "arcadeCurrentEpisode", 		arcadeCurrentEpisode);
			Utilites.HashSet(playerHash[n], "arcadeCurrentLevel",  		 	arcadeCurrentLevel);
			Utilites.HashSet(playerHash[n], "arcadeScore", 					arcadeScore);
			Utilites.HashSet(playerHash[n], "arcadeAmountClover",  			arcadeAmountClover);
			Utilites.HashSet(playerHash[n], "arcadeAmountDagger",  			arcadeAmountDagger);
			Utilites.HashSet(playerHash[n], "arcadeAmountTorch",  			arcadeAmountTorch);
			Utilites.HashSet(playerHash[n], "arcadeAmountMagicStick",  		arcadeAmountMagicStick);
			Utilites.HashSet(playerHash[n], "arcadeAmountCouns", 			arcadeAmountCouns);
			Utilites.HashSet(playerHash[n], "arcadeUnfinishedLevel",  		arcadeUnfinishedLevel);	
					
			Utilites.HashSet(playerHash[n], "adventureDifficulty", 			adventureDifficulty);
			Utilites.HashSet(playerHash[n], "adventureProgressLevels", 		adventureProgressLevels);
			Utilites.HashSet(playerHash[n], "adventureCurrentEpisode", 		adventureCurrentEpisode);
			Utilites.HashSet(playerHash[n], "adventureCurrentLevel",  		adventureCurrentLevel);
			Utilites.HashSet(playerHash[n], "adventureScore", 				adventureScore);
			Utilites.HashSet(playerHash[n], "adventureAmountClover",  		adventureAmountClover);
			Utilites.HashSet(playerHash[n], "adventureAmountDagger",  		adventureAmountDagger);
			Utilites.HashSet(playerHash[n], "adventureAmountTorch",  		adventureAmountTorch);
			Utilites.HashSet(playerHash[n], "adventureAmountMagicStick",  	adventureAmountMagicStick);
			Utilites.HashSet(playerHash[n], "adventureAmountCouns", 		adventureAmountCouns);
			Utilites.HashSet(playerHash[n], "adventureUnfinishedLevel",  	adventureUnfinishedLevel);	

			Utilites.HashSet(playerHash[n], "trophywayDifficulty", 			trophywayDifficulty);
			Utilites.HashSet(playerHash[n], "trophywayProgressLevels", 		trophywayProgressLevels);
			Utilites.HashSet(playerHash[n], "trophywayCurrentEpisode", 		trophywayCurrentEpisode);
			Utilites.HashSet(playerHash[n], "trophywayCurrentLevel",  		trophywayCurrentLevel);
			Utilites.HashSet(playerHash[n], "trophywayScore", 				trophywayScore);
			Utilites.HashSet(playerHash[n], "trophywayAmountClover",  		trophywayAmountClover);
			Utilites.HashSet(playerHash[n], "trophywayAmountDagger",  		trophywayAmountDagger);
			Utilites.HashSet(playerHash[n], "trophywayAmountTorch",  		trophywayAmountTorch);
			Utilites.HashSet(playerHash[n], "trophywayAmountMagicStick",  	trophywayAmountMagicStick);
			Utilites.HashSet(playerHash[n], "trophywayAmountCouns", 		trophywayAmountCouns);
			Utilites.HashSet(playerHash[n], "trophywayUnfinishedLevel",  	trophywayUnfinishedLevel);


			print ("SaveD player ");

			// This only writes a log line; a zero Adventure episode is still saved.
			if(adventureCurrentEpisode==0)
			{
				print ("BLAAAAAAAAAAAAA!!!!!!!!!!!!!!");
			}
			
			for (int i=0;i<trophyFounded.Length;i++) 
			{
				Utilites.HashSet(playerHash[n], "trophyFounded_"+i,	trophyFounded[i]);
			}
						
			// The path is rebuilt from the slot and name, giving the same folder CreateNew made
			// and Load reads. The whole table is written, including any keys it already held from
			// an earlier load.
			string path = O_Menu.pathConfig+"/Player_"+n+"_"+O_Menu.playerName[n]+"/Player.plist";
			PListSerializer.SavePlistToFile(path, playerHash[n]);
			print ("end Player.Save()");
		}
		
	}	
	
	public static void Load(int n)
	{
		// With an empty name in slot n, nothing is loaded and the fields keep their current
		// values.
		if(O_Menu.playerName[n] != string.Empty)
		{
			string path = O_Menu.pathConfig+"/Player_"+n+"_"+O_Menu.playerName[n]+"/Player.plist";
			// A fresh table replaces the slot's old one, so keys from an earlier load or save do
			// not linger.
			playerHash[n] = new Hashtable();
			
			print ("Load player | "+O_Gameplay.gameMode);
			PListSerializer.LoadPlistFromFile(path, playerHash[n]);
			
        
			
			// Each int read unboxes an object, so the key must be present and hold an int. A
			// missing key gives null, and the cast then throws, leaving the fields read so far
			// already overwritten. The string reads below accept a missing key as null.
			arcadeDifficulty 		= (int)playerHash[n]["arcadeDifficulty"];
			arcadeProgressLevels 	= (int)playerHash[n]["arcadeProgressLevels"];
			arcadeCurrentEpisode 	= (int)playerHash[n]["arcadeCurrentEpisode"];
			arcadeCurrentLevel 		= (int)playerHash[n]["arcadeCurrentLevel"];
			arcadeScore 			= (int)playerHash[n]["arcadeScore"];
			arcadeAmountClover 		= (int)playerHash[n]["arcadeAmountClover"];
			arcadeAmountDagger 		= (int)playerHash[n]["arcadeAmountDagger"];
			arcadeAmountTorch 		= (int)playerHash[n]["arcadeAmountTorch"];
			arcadeAmountMagicStick 	= (int)playerHash[n]["arcadeAmountMagicStick"];
			arcadeAmountCouns 		= (int)playerHash[n]["arcadeAmountCouns"];
			arcadeUnfinishedLevel 	= (string)playerHash[n]["arcadeUnfinishedLevel"];

			adventureDifficulty 		= (int)playerHash[n]["adventureDifficulty"];
			adventureProgressLevels 	= (int)playerHash[n]["adventureProgressLevels"];
			adventureCurrentEpisode 	= (int)playerHash[n]["adventureCurrentEpisode"];
			adventureCurrentLevel 		= (int)playerHash[n]["adventureCurrentLevel"];
			adventureScore 				= (int)playerHash[n]["adventureScore"];
			adventureAmountClover 		= (int)playerHash[n]["adventureAmountClover"];
			adventureAmountDagger 		= (int)playerHash[n]["adventureAmountDagger"];
			adventureAmountTorch 		= (int)playerHash[n]["adventureAmountTorch"];
			adventureAmountMagicStick 	= (int)playerHash[n]["adventureAmountMagicStick"];
			adventureAmountCouns 		= (int)playerHash[n]["adventureAmountCouns"];
			adventureUnfinishedLevel 	= (string)playerHash[n]["adventureUnfinishedLevel"];

			trophywayDifficulty 		= (int)playerHash[n]["trophywayDifficulty"];
			trophywayProgressLevels 	= (int)playerHash[n]["trophywayProgressLevels"];
			trophywayCurrentEpisode 	= (int)playerHash[n]["trophywayCurrentEpisode"];
			trophywayCurrentLevel 		= (int)playerHash[n]["trophywayCurrentLevel"];
			trophywayScore 				= (int)playerHash[n]["trophywayScore"];
			trophywayAmountClover 		= (int)playerHash[n]["trophywayAmountClover"];
			trophywayAmountDagger 		= (int)playerHash[n]["trophywayAmountDagger"];
			trophywayAmountTorch 		= (int)playerHash[n]["trophywayAmountTorch"];
			trophywayAmountMagicStick 	= (int)playerHash[n]["trophywayAmountMagicStick"];
			trophywayAmountCouns 		= (int)playerHash[n]["trophywayAmountCouns"];
			trophywayUnfinishedLevel 	= (string)playerHash[n]["trophywayUnfinishedLevel"];

			for (int i=0;i<trophyFounded.Length;i++) 
			{
				// Reads trophyFounded_0 through trophyFounded_8, the keys Save writes for the nine
				// entries.
				trophyFounded[i] = (int)playerHash[n]["trophyFounded_"+i];
			}
			
			print ("Load player (end) | "+O_Gameplay.gameMode);
		}
	}
	
	
	void Awake () 
	{
		// Init one Hashtable per player slot
		for (int i=1;i<=4;i++) 
		{
			// Doing this in Awake makes the tables exist before any Start method in the scene
			// runs; playerHash[0] is not filled here.
			playerHash[i] = new Hashtable();
		}
	}

	void Start ()
	{

	}
	
}
