using System.Linq;
using UnityEngine;
using Xunit;

public class EffectsTests
{
	[Fact]
	public void EffectObjectsMoveAndEnd()
	{
		Scene.New();
		FX_MenuDiam diam = new GameObject("Diam").AddComponent<FX_MenuDiam>();
		diam.tip = 3;
		Scene.Run(1);
		// tip 3 is expected to turn 60 degrees about z in one second, checked to two decimal
		// places.
		Assert.Equal(60, diam.transform.localEulerAngles.z, 2);

		GameObject blast = Scene.Make("Prefabs/FX/Blast");
		GameObject spark = Scene.WithChild("Spark", "Spark").transform.Find("Spark").gameObject;
		// The spark is parented to the blast so the test can see it survive. The blast must die
		// between 0.9 s and 1.1 s, leaving the spark detached at world x 1, which is its local 0
		// plus the blast's 1.
		spark.transform.parent = blast.transform;
		blast.transform.localPosition = new Vector3(1, 2, 0);
		Scene.Run(0.9f);
		Assert.False(blast == null);
		Scene.Run(0.2f);
		Assert.True(blast == null);
		Assert.True(spark != null && spark.transform.parent == null);
		Assert.Equal(1, spark.transform.localPosition.x);

		O_Flash flash = new GameObject("Flash").AddComponent<O_Flash>();
		flash.tip = 1;
		float biggest = 0, turned = 0;
		// Stops after 1200 frames (20 s) or once the flash is destroyed. It keeps the largest
		// scale, which must be exactly 0.2, and the last angle, which must be between 27.6 and
		// 120.
		for (int i = 0; i < 1200 && flash != null; i++)
		{
			Host.Frame();
			biggest = System.Math.Max(biggest, flash.transform.localScale.x);
			turned = flash.transform.localEulerAngles.z;
		}
		Assert.Equal(0.2f, biggest);
		Assert.InRange(turned, 12 * 2.3f, 12 * 10f);
		Assert.True(flash == null);

		GameObject score = new GameObject("Score");
		score.AddComponent<O_ParticleFlyScore>();
		// After one frame and then 0.5 s the particle must be above y 0, and after 0.6 s more it
		// must be gone.
		Host.Frame();
		Scene.Run(0.5f);
		Assert.True(score.transform.localPosition.y > 0);
		Scene.Run(0.6f);
		Assert.True(score == null);

		GameObject falling = new GameObject("Sky");
		// The particle placed at y -3.7 must be gone within 0.5 s. The one at the origin lives
		// until ApplyDamage is sent and is gone after the following frame.
		falling.transform.localPosition = new Vector3(0, -3.7f, 0);
		falling.AddComponent<O_ParticleSky>();
		GameObject hit = new GameObject("Sky");
		hit.AddComponent<O_ParticleSky>();
		Scene.Run(0.5f);
		Assert.True(falling == null);
		Assert.False(hit == null);
		hit.SendMessage("ApplyDamage", 1f);
		Host.Frame();
		Assert.True(hit == null);
	}

	[Fact]
	public void BonusSendsItsFlyingObjectsToTheScore()
	{
		Scene.New();
		Scene.Camera();
		GameObject console = Scene.WithChild("M_Console", "scorePivot");
		// With position adding parent offsets, scorePivot's world position becomes (3, 1, 0).
		console.transform.localPosition = new Vector3(3, 1, 0);
		console.AddComponent<O_M_Console>();
		Host.Frame();
		GameObject bonus = Scene.Make("Bonuses/Prefabs/Bonus1000");
		Host.Frame();
		Assert.Equal("FX_Coff", O_Audio.soundSource.played.Last().name);
		Scene.Run(0.5f);
		GameObject flyOb = bonus.transform.Find("Bonus1000/flyOb3").gameObject;
		// Placing flyOb3 by hand at (0.6, -0.2, 0) is expected to hide its renderer and start
		// exactly one O_FlyOb, with tip 1002.
		flyOb.transform.localPosition = new Vector3(0.6f, -0.2f, 0);
		Host.Frame();
		Assert.False(flyOb.renderer.enabled);
		O_FlyOb fly = Host.scene.Single(ob => ob.GetComponent<O_FlyOb>() != null).GetComponent<O_FlyOb>();
		Assert.Equal(1002, fly.tip);
		Scene.Run(1.2f);
		Assert.True(bonus == null);
		// Within 2 s the flying copy must reach its target, destroy itself and play FX_Coin, the
		// clip of SoundFlyObjectScore that O_FlyOb calls.
		Scene.Run(2);
		Assert.True(fly == null);
		Assert.Equal("FX_Coin", O_Audio.soundSource.played.Last().name);
	}

	[Theory]
	[InlineData("Prefabs/Butterfly_Hint", 1 / 0.6f)]
	[InlineData("Prefabs/Butterfly_Artifact", 1 / 0.4f)]
	public void ButterflyPlaysItsSoundAndGoesWithItsAnimation(string prefab, float seconds)
	{
		Scene.New();
		Scene.Camera();
		Host.Frame();
		GameObject butterfly = Scene.Make(prefab);
		Host.Frame();
		Assert.Equal("BonusSc", O_Audio.soundSource.played.Last().name);
		// The stub plays a clip for 1 s divided by its speed, so the butterflies last 1/0.6 s or
		// 1/0.4 s. Each must still exist 0.1 s before that time and be gone 0.1 s after it.
		Scene.Run(seconds - 0.1f);
		Assert.False(butterfly == null);
		Scene.Run(0.2f);
		Assert.True(butterfly == null);
	}
}
