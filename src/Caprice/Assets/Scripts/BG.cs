/*
 * Picks a background for the current menu screen or game mode and swaps it in when that choice
 * changes. Update polls SetEpisode every 0.05 seconds to turn O_Menu.menuLevel into an episode. At
 * most once per 0.3 seconds, ChangeBG hands the old background to Create.DisappearingBG and
 * instantiates the prefab for the new episode.
 */
using UnityEngine;

public class BG : MonoBehaviour 
{
	public static int episode		= 0;
	public static int episodeOLD;
	private float timeChange		= 0f;
	private float localTime			= 0f;
	
	public static GameObject back;
	public static GameObject backOLD;
	
	public static GameObject disBG;

	
	public static GameObject[] prefabBG = new GameObject[20];

	
	void Update ()
	{
		if (Time.time - localTime > 0.05f) 
		{
			localTime=Time.time;
			SetEpisode();
		}
		ChangeBG();
	}
	
	void ChangeBG()
	{
		
		// Both conditions must hold, so a change that arrives within 0.3 seconds of the last swap
		// waits for a later frame.
		if(episode!=episodeOLD && Time.time - timeChange>0.3f)
		{
			timeChange=Time.time;
			O_Menu.backOLD = O_Menu.back;
			C_BG(episode);
			// episodeOLD is updated only after C_BG, because C_BG reads it to pick the fade-out
			// for the previous background.
			episodeOLD=episode;
		}	
	}
	
	void C_BG(int tip)
	{
		tip = Utilites.FixValue(tip, 1, 5);
		
		if(backOLD!=null)
		{
			Create.DisappearingBG(backOLD, Utilites.FixValue(episodeOLD, 1, 5));
		}		
		
		print ("tip= "+tip);
		back = (GameObject)Instantiate(prefabBG[tip]);
		backOLD = back;
		
		BGa bg = back.GetComponent("BGa") as BGa;
		bg.tip = tip;
	}
	
	public static void SetEpisode()
	{
		switch(O_Menu.menuLevel)
		{
			case 12:
				episode = Player.adventureCurrentEpisode;
				break;
			case 14:
				episode = Player.arcadeCurrentEpisode;
				break;
			case 11:
				episode = Player.trophywayCurrentEpisode;
				break;
			case 16:
				episode = 2;
				break;
			case 17:
				episode = 3;
				break;

			case 18:
				episode = 3;
				break;
			default:
				// Menu levels above 80 other than 100 keep the previous episode; level 100 follows
				// O_Gameplay.gameMode instead.
				if(O_Menu.menuLevel>80)
				{
					if(O_Menu.menuLevel==100) 
					{
						switch(O_Gameplay.gameMode)
						{
							case "Adventure":
								episode = Player.adventureCurrentEpisode;
								break;
							case "Arcade":
								episode = Player.arcadeCurrentEpisode;
								break;
							case "TrophyWay":
								episode = Player.trophywayCurrentEpisode;
								break;	
						}
					}
				}
				else
				{
					episode = 4;
				}
				break;
		}
	
	}
	
	void Start () 
	{
		disBG = Resources.Load("BG/disBG") as GameObject;
		
		// Load BG prefabs
		for (int i=1;i<=5;i++) 
		{
			prefabBG[i]= Resources.Load("BG/BG0"+i+"p") as GameObject;
		}
		
		episode = 4;
		episodeOLD = 4;
		

		if(O_Menu.back==null)
		{
			C_BG(4);	
		}
		
		O_Gameplay.currentEpisode = 1;
	}
}
