/*
 * Runs the game's audio from static fields, so other classes reach it without a reference. Start
 * adds looping menu and four gameplay music sources plus one shared effects source to this object,
 * and loads every clip from Resources. Each frame, Update picks a target for each music layer from
 * gameplayMusicEnable, eases the layer's fade toward it with Utilites.CurveValue3, scales it by
 * O_Menu.musicVolume, and starts or stops the source around a 0.02 threshold. Focus lowers the
 * frame rate and pauses all audio when focus is lost. The static Sound_* methods allow each effect
 * to play only once within a short gap. All of these static fields stay null until Start has run.
 */
using UnityEngine;
public class O_Audio : MonoBehaviour
{
//PUBLIC:
public static GameObject M_Camera;
public static AudioSource musicMenu;
/// <summary>
/// The gameplay source in use. Update fades, starts and stops only this one, and ChangeGPMusic
/// points it at one of the four tracks.
/// </summary>
public static AudioSource musicGPReal;
public static AudioSource musicGP1;
public static AudioSource musicGP2;
public static AudioSource musicGP3;
public static AudioSource musicGP4;
/// <summary>
/// Shared source for one-shot effects. Update copies O_Menu.soundVolume into its volume every
/// frame.
/// </summary>
public static AudioSource soundSource;
public static AudioClip menu_go;
public static AudioClip menu_MC;
public static AudioClip menu_MM;
public static AudioClip menu_No;
public static AudioClip Piets01D;
public static AudioClip Piets01P;
public static AudioClip BonusSc;
public static AudioClip FX_Coff;
public static AudioClip FX_Coin;
public static AudioClip Bonus3EN;
public static AudioClip Bonus4EN;
public static AudioClip Bonus5EN;
public static AudioClip Bonus6EN;
public static AudioClip Dev01_EN;
public static AudioClip Dev01_P;
public static AudioClip Dev02_EN;
public static AudioClip Dev02_P;
public static AudioClip dev03_P_loop;
public static AudioClip Dev04_EN;
public static AudioClip Dev04_P;
public static AudioClip Dev05_EN;
public static AudioClip Dev05_P;
public static AudioClip FX_Blast;
public static AudioClip FX_CTLC;
public static AudioClip FX_PNM;
public static AudioClip FX_TFR;
public static AudioClip MENU_OV;
public static AudioClip Piets02D;
public static AudioClip Piets03D;
public static AudioClip Piets05D;
public static AudioClip TimeAlrm;
public static AudioClip TimeOut;
public static AudioClip TimeUnFreeze;
public static AudioClip TimeFreeze;

public static AudioClip victory;

/// <summary>
/// -1 fades both music layers out, 1 fades in gameplay music, and any other value fades in menu
/// music once 0.6 s have passed since Awake.
/// </summary>
public static int gameplayMusicEnable;
/// <summary>
/// Number 1 to 4 of the current gameplay track. It starts at 0, and ChangeGPMusic advances it and
/// wraps 5 back to 1.
/// </summary>
public static int changeGPMusicTip;
//PRIVATE:
float speed;
/// <summary>
/// Current eased fade factors and their per-frame targets (0 or 1) for the menu and gameplay
/// layers.
/// </summary>
float musicMenuVolume;
float musicMenuVolumeD;
float musicGP1Volume;
float musicGP1VolumeD;
//sounds period:
public static float sound_Bonus5EN_Time;
public static float sound_Blast_Time;
public static float sound_Bonus6EN_Time;
public static float soundBonusScTime;
public static float soundDestroyIceTime;
public static float soundDestroyPieceTime;
public static float SoundDestroyBlock3Time;
public static float soundEndOfMovingTime;
public static float soundFlyObjectScoreTime;
//focus:
public static bool focus;
/// <summary>
/// Time.time at Awake. Menu music waits 0.6 s past it before fading in.
/// </summary>
float timeHave;
float volMenu;
/// <summary>
/// Last applied volumes, so start and stop are only considered on frames where the volume changed.
/// </summary>
float volMenuOLD;
float volGP;
float volGPOLD;
/// <summary>
/// Time.time of the latest OnGUI call, used by FocusFullScreen as a heartbeat.
/// </summary>
float frameCountTime;
//===========================================
void Update() 
{	
	//volume:
	soundSource.volume = O_Menu.soundVolume;
	speed = 1;
	// Both targets are reset every frame so that only the selected layer rises. For example,
	// gameplayMusicEnable 1 gives the menu a target of 0 and gameplay a target of 1, which
	// crossfades the two.
	musicMenuVolumeD = 0;
	musicGP1VolumeD = 0;
	switch(gameplayMusicEnable)
	{
	case -1:break;
	case 1: musicGP1VolumeD = 1;break;
	default: 
		// Keeps menu music silent for its first 0.6 s after Awake.
		if(Time.time - timeHave > 0.6f) musicMenuVolumeD = 1;
		break;
	}
	// Sets focus, the frame-rate cap and the audio pause state for this frame.
	Focus();
	//
	musicMenuVolume = Utilites.CurveValue3(musicMenuVolume, musicMenuVolumeD,speed);
	musicGP1Volume = Utilites.CurveValue3(musicGP1Volume, musicGP1VolumeD, speed);
	// Audible volume is the user setting times the fade. For example, musicVolume 0.8 and fade 0.5
	// give 0.4.
	volMenu = O_Menu.musicVolume*musicMenuVolume;
	volGP = O_Menu.musicVolume*musicGP1Volume;
	
	
	
	// Acted on only when the volume changed. Below 0.02 the source is stopped, so faded-out music
	// starts from the beginning next time; at 0.02 or more it is started if idle.
	if(volMenu!=volMenuOLD)
	{
		volMenuOLD = volMenu;
		if(volMenu < 0.02f)
		{
 			if(musicMenu.isPlaying == true) musicMenu.Stop();
		}
		else
		{
			if(musicMenu.isPlaying == false) musicMenu.Play();
		}
	}
	// Written only above the stop threshold, so a stopped source keeps its last level.
	if(volMenu > 0.02f) musicMenu.volume = volMenu;
	

	// The same start and stop rule applies to whichever track musicGPReal points at.
	if(volGP!=volGPOLD)
	{
		volGPOLD = volGP;
		if(volGP < 0.02f)
		{
 			if(musicGPReal.isPlaying == true) musicGPReal.Stop();
		}
		else
		{
			if(musicGPReal.isPlaying == false) musicGPReal.Play();

		}
	}
	
	if(volGP > 0.02f) musicGPReal.volume = volGP;
	
	musicGPReal.volume = volGP;
}
//===========================================
void Focus()
{
	// In fullscreen this may reset focus from the OnGUI heartbeat before the branches below read
	// it.
	FocusFullScreen();
	
	// When focused, the frame-rate cap is high, the app keeps running in the background and audio
	// is unpaused.
	if(focus == true)
	{
		Application.targetFrameRate = 600;
		Application.runInBackground = true;
		AudioListener.pause= false;
	}
	else
	{
		// When unfocused at menu level 80 or below, the frame rate drops to 10 and all audio is
		// paused. Higher menu levels leave the previous settings unchanged.
		if(O_Menu.menuLevel > 80)
		{
			if(O_Menu.menuLevel2==91)
			{
				if(Time.time - O_M_Console.gamePause > 0.8)
				{
				}			
			}							
		}else
		{
			Application.targetFrameRate = 10;
			AudioListener.pause= true;
			Application.runInBackground = false;
		}
	}
}
//===========================================
void OnApplicationFocus(bool state)
{
	if(O_Menu.ourPlatform == 5) focus = true;
	else focus = state;
	
		focus = state;
	
}
//===========================================
public static void OnIOSFocus()
{
	// Acts only at menu level 100. It calls O_M_GamePause.U_M_GamePause, opens O_Menu.M_GamePause
	// through UMenu.MenuOb with level 91, then calls O_M_Console.D_CursorMagicDevices.
	if(O_Menu.menuLevel == 100)
	{
		O_M_GamePause.U_M_GamePause();
		UMenu.MenuOb(null,O_Menu.M_GamePause,"Down",91);
		O_M_Console.D_CursorMagicDevices();
	}
}
//===========================================
void FocusFullScreen()
{
	// Applies only in fullscreen on platforms other than 5. Focus becomes false if OnGUI has not
	// run for over a second: OnGUI last at 10.0 and now 11.2 gives false. Otherwise focus becomes
	// true.
	if(O_Menu.fullScreen == true && O_Menu.ourPlatform != 5)
	{
		if(Time.time - frameCountTime > 1)
		{
			focus = false;
		}
		else
		{
			focus = true;
		}
		
	}
}
//===========================================
void OnGUI()
{
	// Records each OnGUI call as the heartbeat that FocusFullScreen checks.
	frameCountTime = Time.time;
}
//===========================================
public static void Sound_Blast()
{
	// Plays at most once per 0.15 s. Calls inside that window are dropped, not queued, so many
	// blasts in one moment produce a single sound.
	if(Time.time - sound_Blast_Time > 0.15f)
	{
		sound_Blast_Time = Time.time;
		soundSource.PlayOneShot(FX_Blast);
	}
}
//===========================================
public static void Sound_Bonus6EN()
{
	if(Time.time - sound_Bonus6EN_Time > 0.15f)
	{
		sound_Bonus6EN_Time = Time.time;
		soundSource.PlayOneShot(Bonus6EN);
	}
}
//===========================================
public static void Sound_Bonus5EN()
{
	if(Time.time - sound_Bonus5EN_Time > 0.15f)
	{
		sound_Bonus5EN_Time = Time.time;
		soundSource.PlayOneShot(Bonus5EN);
	}
}


//===========================================
public static void SoundDestroyIce()
{
	// Uses a shorter 0.08 s gap than the other effects.
	if(Time.time - soundDestroyIceTime > 0.08f)
	{
		soundDestroyIceTime = Time.time;
		soundSource.PlayOneShot(Piets05D);
	}
}
//===========================================
public static void SoundFlyObjectScore()
{
	if(Time.time - soundFlyObjectScoreTime > 0.15f)
	{
		soundFlyObjectScoreTime = Time.time;
		soundSource.PlayOneShot(FX_Coin);
	}
}
//===========================================
public static void SoundBonusSc()
{
	// Uses the longest gap, 0.2 s.
	if(Time.time - soundBonusScTime > 0.2f)
	{
		soundBonusScTime = Time.time;
		soundSource.PlayOneShot(BonusSc);
	}
}
//===========================================
public static void SoundEndOfMoving()
{
	// Same rule with a 0.1 s gap.
	if(Time.time - soundEndOfMovingTime > 0.1f)
	{
		soundEndOfMovingTime = Time.time;
		soundSource.PlayOneShot(Piets01P);
	}
}
//===========================================
public static void SoundDestroyPiece()
{
	if(Time.time - soundDestroyPieceTime > 0.1f)
	{
		soundDestroyPieceTime = Time.time;
		soundSource.PlayOneShot(Piets01D);
	}
}
//===========================================
public static void SoundDestroyBlock3()
{
	if(Time.time - SoundDestroyBlock3Time > 0.1f)
	{
		SoundDestroyBlock3Time = Time.time;
		soundSource.PlayOneShot(Piets03D);
	}
}
//===========================================
public static void ChangeGPMusic()
{
	// All four tracks are stopped so that only the newly chosen one plays.
	musicGP1.Stop();
	musicGP2.Stop();
	musicGP3.Stop();
	musicGP4.Stop();
	// Cycles 1, 2, 3, 4, 1. From the initial 0 the first call selects track 1, and any value
	// outside 2 to 4 falls to track 1.
	changeGPMusicTip++;
	if(changeGPMusicTip > 4) changeGPMusicTip = 1;
	switch(changeGPMusicTip)
	{
	case 2:
		musicGPReal = musicGP2;break;
	case 3:
		musicGPReal = musicGP3;break;
	case 4:
		musicGPReal = musicGP4;break;
	default:
		musicGPReal = musicGP1;break;
	}
	// Starts at once. Update then keeps this source's volume tied to the gameplay fade.
	musicGPReal.Play();
}
//===========================================
void Start()
{
	// L_Music adds its sources to this object, so it has to be set first.
	M_Camera = gameObject;
	
	// Starts focused so that Focus does not pause audio on the first frame.
	focus = true;
	
	// L_Music sets every source's volume to 0, so Update's fade alone controls how loud each one
	// is.
	musicMenu = L_Music("menu",1);
	musicGP1 = L_Music("gp1",0);
	musicGP2 = L_Music("gp2",0);
	musicGP3 = L_Music("gp3",0);
	musicGP4 = L_Music("gp4",0);
	// Gameplay music uses track 1 until ChangeGPMusic picks another.
	musicGPReal = musicGP1;
	soundSource = M_Camera.AddComponent<AudioSource>();
	
	// A missing asset makes Resources.Load return null, which leaves that clip field null.
	menu_go = Resources.Load("Audio/Sound/menu_go")as AudioClip;
	menu_MC = Resources.Load("Audio/Sound/menu_MC")as AudioClip;
	menu_MM = Resources.Load("Audio/Sound/menu_MM")as AudioClip;
	menu_No = Resources.Load("Audio/Sound/No")as AudioClip;
	Piets01D = Resources.Load("Audio/Sound/Piets01D")as AudioClip;
	Piets01P = Resources.Load("Audio/Sound/Piets01P")as AudioClip;
	BonusSc = Resources.Load("Audio/Sound/BonusSc")as AudioClip;
	FX_Coff = Resources.Load("Audio/Sound/FX_Coff")as AudioClip;
	FX_Coin = Resources.Load("Audio/Sound/FX_Coin")as AudioClip;
	Bonus3EN = Resources.Load("Audio/Sound/Bonus3EN")as AudioClip;
	Bonus4EN = Resources.Load("Audio/Sound/Bonus4EN")as AudioClip;
	Bonus5EN = Resources.Load("Audio/Sound/Bonus5EN")as AudioClip;
	Bonus6EN = Resources.Load("Audio/Sound/Bonus6EN")as AudioClip;
	Dev01_EN = Resources.Load("Audio/Sound/Dev01_EN")as AudioClip;
	Dev01_P = Resources.Load("Audio/Sound/Dev01_P")as AudioClip;
	Dev02_EN = Resources.Load("Audio/Sound/Dev02_EN")as AudioClip;
	Dev02_P = Resources.Load("Audio/Sound/Dev02_P")as AudioClip;
	dev03_P_loop = Resources.Load("Audio/Sound/dev03_P_loop")as AudioClip;
	Dev04_EN = Resources.Load("Audio/Sound/Dev04_EN")as AudioClip;
	Dev04_P = Resources.Load("Audio/Sound/Dev04_P")as AudioClip;
	Dev05_EN = Resources.Load("Audio/Sound/Dev05_EN")as AudioClip;
	Dev05_P = Resources.Load("Audio/Sound/Dev05_P")as AudioClip;
	FX_Blast = Resources.Load("Audio/Sound/FX_Blast")as AudioClip;
	FX_CTLC = Resources.Load("Audio/Sound/FX_CTLC")as AudioClip;
	FX_PNM = Resources.Load("Audio/Sound/FX_PNM")as AudioClip;
	FX_TFR = Resources.Load("Audio/Sound/FX_TFR")as AudioClip;
	MENU_OV = Resources.Load("Audio/Sound/MENU_OV")as AudioClip;
	Piets02D = Resources.Load("Audio/Sound/Piets02D")as AudioClip;
	Piets03D = Resources.Load("Audio/Sound/Piets03D")as AudioClip;
	Piets05D = Resources.Load("Audio/Sound/Piets05D")as AudioClip;
	TimeAlrm = Resources.Load("Audio/Sound/TimeAlrm")as AudioClip;
	TimeOut = Resources.Load("Audio/Sound/TimeOut")as AudioClip;
	TimeFreeze = Resources.Load("Audio/Sound/TimeFreeze")as AudioClip;
	TimeUnFreeze = Resources.Load("Audio/Sound/TimeUnFreeze")as AudioClip;
	victory = Resources.Load("Audio/Sound/victory")as AudioClip;
	
}
//===========================================
AudioSource L_Music(string name, float volume)
{
	// Each call adds another AudioSource to the same object. It loops and stays silent until
	// Update raises its volume, and it is not started here.
	AudioSource audioSource = M_Camera.AddComponent<AudioSource>();
	audioSource.clip = Resources.Load ("Audio/Music/" + name)as AudioClip;
	audioSource.loop = true;
	audioSource.volume = 0;
	
		
	return(audioSource);
}
//===========================================
void Awake()
{
	// Awake runs before Start and Update, so this sets the reference time for the menu-music
	// delay.
	timeHave = Time.time;
	
}
}
