/*
 * Checks player profiles: creating one under the config path, saving and loading its values,
 * reading them back when O_Menu starts, resetting, and leaving everything untouched for a free
 * slot. Then it checks copying a mode's data into O_Gameplay and back, with the score printed for
 * the leaderboard. It also checks the tips that text loads and the Utilites helpers.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class PlayerTests
{
	[Fact]
	public void ProfileIsCreatedSavedReadBackByTheNextStartAndReset()
	{
		Scene.New();
		Scene.Camera();
		Host.Frame();
		Player.CreateNew(2, "Ann");
		// The profile folder is expected to be named from the slot and the name, here
		// Player_2_Ann.
		Assert.True(File.Exists(O_Menu.pathConfig + "/Player_2_Ann/Player.plist"));
		Player.adventureCurrentLevel = 7;
		Player.Save(2);
		Player.adventureCurrentLevel = 3;
		Player.Load(2);
		Assert.Equal(7, Player.adventureCurrentLevel);

		// the next run: O_Menu's start reads Config.plist and makes player 2 current
		O_Menu.currentPlayer = 0;
		O_Menu.playerName[2] = string.Empty;
		Player.adventureCurrentLevel = 0;
		Scene.New(O_Menu.pathConfig);
		Scene.WithChild("M_Menu", "playerName").transform.Find("playerName").gameObject.AddComponent<TextMesh>();
		// O_M_Menu's Awake fills playerNameM, and the welcome text checked below is read from it.
		Host.scene[0].AddComponent<O_M_Menu>();
		Scene.Camera();
		Host.Frame();
		Assert.Equal(2, O_Menu.currentPlayer);
		Assert.Equal(7, Player.adventureCurrentLevel);
		// The text is expected to be stringWelcome followed by the player's name.
		Assert.Equal("Welcome, Ann", O_M_Menu.playerNameM.GetComponent<TextMesh>().text);

		Player.Reset();
		Player.adventureCurrentLevel = 5;
		Player.Load(2);
		// After Reset, loading slot 2 is expected to give level 1 rather than the saved 7 or the 5
		// set just before.
		Assert.Equal(1, Player.adventureCurrentLevel);
	}

	[Fact]
	public void LoadOfAFreeSlotChangesNothing()
	{
		// A free slot holds string.Empty, and Load must then leave the fields as they were.
		O_Menu.playerName[3] = string.Empty;
		Player.arcadeScore = 12;
		Player.Load(3);
		Assert.Equal(12, Player.arcadeScore);
	}

	[Theory]
	[InlineData("Adventure", 31, 3)]
	[InlineData("Arcade", 41, 3)]
	[InlineData("TrophyWay", 20, 1)]
	public void ModeDataGoesToGameplayAndBack(string mode, int level, int episode)
	{
		string prefix = mode.ToLower();
		// Fields are reached by name: the lower-cased mode followed by CurrentLevel, Difficulty or
		// Score.
		typeof(Player).GetField(prefix + "CurrentLevel").SetValue(null, level);
		typeof(Player).GetField(prefix + "Difficulty").SetValue(null, 2);
		O_Gameplay.gameMode = mode;
		Player.PlayerToGameplay();
		// Expected episodes: Adventure level 31 and Arcade level 41 give 3, and TrophyWay level 20
		// gives 1.
		Assert.Equal(episode, O_Gameplay.currentEpisode);
		Assert.Equal(level, O_Gameplay.currentLevel);
		Assert.Equal(2, O_Gameplay.playerDifficulty);

		StringWriter output = new StringWriter();
		Console.SetOut(output);
		O_Gameplay.currentLevel = level + 1;
		O_Gameplay.playerScore = 99.2f;
		Player.GameplayToPlayer();
		Assert.Equal(level + 1, typeof(Player).GetField(prefix + "CurrentLevel").GetValue(null));
		// A score of 99.2 comes back as 100, both in the player's field and in the leaderboard
		// line, so it is rounded up.
		Assert.Equal(100, typeof(Player).GetField(prefix + "Score").GetValue(null));
		Assert.Contains("GC_SendLeaderboard " + mode + " 100", output.ToString());

		// nothing goes back while the difficulty is not set
		O_Gameplay.playerDifficulty = 0;
		O_Gameplay.currentLevel = 1;
		Player.GameplayToPlayer();
		Assert.Equal(level + 1, typeof(Player).GetField(prefix + "CurrentLevel").GetValue(null));
	}

	[Fact]
	public void TextPlistTipsAreRead()
	{
		O_Menu.pathApplicationData = Application.dataPath;
		text.load = false;
		text.Load();
		Assert.Equal(3, text.tips.Count);
		// Three tips are expected from the data path, with tip1 starting with Match three.
		Assert.StartsWith("Match three", (string)text.tips["tip1"]);
	}

	[Fact]
	public void CurveValue3LandsOnItsTargetAndFixValueKeepsTheRange()
	{
		Time.deltaTime = 1f / 60f;
		float value = 0;
		// At speed 1.8 and 1/60 s, each step covers 3% of the gap. From 0 the value gets within
		// 0.005 of 0.7 after about 163 steps and then snaps to 0.7, well under the cap of 600.
		for (int i = 0; i < 600 && value != 0.7f; i++) value = Utilites.CurveValue3(value, 0.7f, 1.8f);
		Assert.Equal(0.7f, value);
		// FixValue clamps to 1 to 5 inclusive: 0 gives 1, 6 gives 5, and 3 stays 3.
		Assert.Equal(1, Utilites.FixValue(0, 1, 5));
		Assert.Equal(5, Utilites.FixValue(6, 1, 5));
		Assert.Equal(3, Utilites.FixValue(3, 1, 5));
	}
}
