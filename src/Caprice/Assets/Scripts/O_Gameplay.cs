/*
 * Static state of the game in progress, shared through the class rather than an instance: mode,
 * episode and level, progress, difficulty, score and several item counts.
 */
using UnityEngine;

public class O_Gameplay : MonoBehaviour
{
//"Adventure", "Arcade" or "TrophyWay":
public static string gameMode = "Adventure";
public static int currentEpisode;
public static int currentLevel;
public static int progressLevels;
public static int playerDifficulty;
public static float playerScore;
public static float playerScoreTemp;
public static int amountClover;
public static int amountDagger;
public static int amountTorch;
public static int amountMagicStick;
public static int amountCouns;
public static string unfinishedLevel = string.Empty;
}
