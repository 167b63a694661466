/*
 * Tests the background, resource and cursor scripts. Each test starts a new scene through Scene
 * and steps frames through Host. It then checks object names, renderer flags, materials and played
 * sounds.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneryTests
{
	/// <summary>
	/// At menu level 0 the BG script shows BG04 within six frames. The object is returned so a test
	/// can check later that it was destroyed.
	/// </summary>
	static GameObject StartBG()
	{
		Scene.New();
		Scene.Camera().AddComponent<BG>();
		Scene.Run(0.1f);
		Assert.Equal("BG04", BG.back.name);
		return BG.back;
	}
	static void FadesAndGoes(string name)
	{
		// Single fails unless exactly one object has a fading component, so only the replaced
		// background may be fading.
		GameObject fading = Host.scene.Single(ob => ob.GetComponent<O_DisappearingBG>() != null);
		Material sky = fading.transform.Find(name + "/sky").gameObject.renderer.sharedMaterial;
		float alpha = sky.color.a;
		Host.Frame();
		Assert.True(sky.color.a < alpha);
		Scene.Run(0.7f);
		// Unity's overloaded == reports a destroyed object as null, so this checks that the fading
		// copy is gone within 42 frames.
		Assert.True(fading == null);
	}

	[Fact]
	public void BackgroundFollowsTheEpisodeAndTheOldOneFades()
	{
		GameObject old = StartBG();
		Player.adventureCurrentEpisode = 2;
		// At menu level 12 the background follows the episode: episode 2 gives BG02 with tip 2.
		O_Menu.menuLevel = 12;
		Scene.Run(0.4f);
		Assert.Equal("BG02", BG.back.name);
		Assert.Equal(2, ((BGa)BG.back.GetComponent("BGa")).tip);
		Assert.True(old == null);
		FadesAndGoes("BG04");
	}

	[Fact]
	public void EpisodeOutsideTheBackgroundsIsKeptWithinThem()
	{
		StartBG();
		// Episode 0 has no background of its own and still yields BG01.
		Player.adventureCurrentEpisode = 0;
		O_Menu.menuLevel = 12;
		Scene.Run(0.4f);
		Assert.Equal("BG01", BG.back.name);
		Player.adventureCurrentEpisode = 3;
		Scene.Run(0.4f);
		Assert.Equal("BG03", BG.back.name);
		FadesAndGoes("BG01");
	}

	[Fact]
	public void AnimatedBackgroundScrollsTheSkyAndCyclesItsFrames()
	{
		Scene.New();
		GameObject bg = Scene.Make("BG/BG02p");
		((BGa)bg.GetComponent("BGa")).tip = 2;
		Host.Frame();
		Material sky = bg.transform.Find("BG02/sky").gameObject.renderer.sharedMaterial;
		float offset = sky.mainTextureOffset.x;
		// Lists the numbered frames of a set, for example flow01 to flow08, whose renderer is
		// enabled.
		string[] Shown(string frames, int count) => Enumerable.Range(1, count).Select(i => frames + "0" + i).Where(n => bg.transform.Find("BG02/" + n).gameObject.renderer.enabled).ToArray();
		Scene.Run(0.1f);
		Assert.NotEqual(offset, sky.mainTextureOffset.x);
		string[] flow = Shown("flow", 8);
		Assert.Single(flow);
		Assert.Single(Shown("water", 5));
		Scene.Run(0.1f);
		// After six more frames a different flow frame is showing.
		Assert.NotEqual(flow, Shown("flow", 8));

		GameObject storm = Scene.Make("BG/BG04p");
		((BGa)storm.GetComponent("BGa")).tip = 4;
		bool flash = false, dim = false;
		// Ten seconds of frames give the storm time to show a lightning frame and to dim its sky's
		// red channel to 0.88.
		for (int i = 0; i < 600; i++)
		{
			Host.Frame();
			flash |= Enumerable.Range(1, 8).Any(a => storm.transform.Find("BG04/Lighting0" + a).gameObject.renderer.enabled);
			dim |= storm.transform.Find("BG04/sky").gameObject.renderer.sharedMaterial.color.r == 0.88f;
		}
		Assert.True(flash && dim);
	}

	[Fact]
	public void ResourcesMakeNineHiddenBonusPlanes()
	{
		Scene.New();
		// res on a camera-named object makes nine inactive BonusEx objects that share the
		// res.bonuses material.
		new GameObject("Main Camera").AddComponent<res>();
		Host.Frame();
		GameObject[] bonus = Host.scene.Where(ob => ob.name == "BonusEx").ToArray();
		Assert.Equal(9, bonus.Length);
		Assert.NotNull(res.bonuses);
		Assert.All(bonus, ob => Assert.True(!ob.active && ob.renderer.sharedMaterial == res.bonuses));
		Assert.False(res.plane.active);
		Assert.NotNull(res.bonus1000);
	}

	[Fact]
	public void CursorFollowsTheMouseAndSoundsOnObjects()
	{
		Scene.New();
		Scene.Camera();
		GameObject cursor = Scene.Cursor();
		Input.mousePosition = new Vector3(100, 200, 0);
		Host.Frame();
		// sizeX is 5.12, so mouse x 100 gives 10.24 − 6.12 = 4.12, and mouse y 200 gives −184/384
		// × 3.84 = −1.84.
		float sizeX = 1024f / 768f * 3.84f;
		Vector3 at = cursor.transform.localPosition;
		Assert.Equal(2 * sizeX + (-100 - 512) / 512f * sizeX, at.x, 3);
		Assert.Equal((200 - 384) / 384f * 3.84f, at.y, 3);

		GameObject button = new GameObject("Button");
		button.AddComponent<BoxCollider>();
		button.transform.localPosition = new Vector3(at.x, at.y, 0);
		Host.Frame();
		Assert.Equal("menu_MM", O_Audio.soundSource.played.Last().name);
		Host.click = true;
		Host.Frame();
		Assert.Equal("menu_MC", O_Audio.soundSource.played.Last().name);

		// Once tagged fieldObject, hovering and clicking the button play nothing more, so the
		// count stays at two.
		button.tag = "fieldObject";
		Input.mousePosition = new Vector3(900, 700, 0);
		Host.Frame();
		Input.mousePosition = new Vector3(100, 200, 0);
		Host.click = true;
		Host.Frame();
		Assert.Equal(2, O_Audio.soundSource.played.Count);

		Material mesh = cursor.transform.Find("Cursor").gameObject.renderer.sharedMaterial;
		Assert.Equal(1f / 16f, mesh.mainTextureScale.x);
		// Turns the custom cursor off, then restores it at the end because the flag is static.
		O_Menu.customCursor = false;
		Host.Frame();
		Assert.True(Screen.showCursor);
		Assert.False(O_Cursor.body.renderer.enabled);
		O_Menu.customCursor = true;
	}
}
