/*
 * Loads the prefabs, effects and one material that other code instantiates, storing each in a
 * static field when Start runs, so those fields stay null until then. It also builds a hidden
 * template plane with Create.PlaneSimple and clones it into nine inactive bonus objects that share
 * the bonuses material.
 */
using UnityEngine;

public class res : MonoBehaviour 
{
	public static GameObject[] bonus = new GameObject[10];

	public static GameObject level;
	public static GameObject plane;
	public static GameObject butterflyHint;
	public static GameObject butterflyArtifact;
	public static GameObject mNoMoved;
	public static GameObject mPage;
	public static GameObject mTips;
	public static GameObject petardTrail;
	public static GameObject sparkle;
	public static GameObject lighting;
	public static GameObject fireworks;
	public static GameObject sparks;
	public static GameObject sparks2;
	public static GameObject blast;
	public static GameObject mTrophy01;
	public static GameObject mTrophy03;
	public static GameObject mTrophy04;
	public static GameObject mTrophy05;
	public static GameObject mTrophy06;
	public static GameObject mTrophy07;
	public static GameObject mTrophy08;
	public static GameObject mTrophy09;

	public static GameObject bonus200;
	public static GameObject bonus1000;
	public static Material bonuses;
	
	public static GameObject md1;
	public static GameObject md2;
	public static GameObject md3;
	public static GameObject md4;
	public static GameObject md5;



	void Start () 
	{
		plane = Create.PlaneSimple();
		// The template is switched off so it does not show in the scene, and clones made from it
		// below also start out inactive.
		plane.SetActiveRecursively(false);


		// Resources.Load returns null when a path is missing, and the as-cast gives null for an
		// asset of another type, so a bad path shows up later as a null field rather than here.
		level				= Resources.Load("Prefabs/Level")				as GameObject;
		butterflyHint		= Resources.Load("Prefabs/Butterfly_Hint")		as GameObject;
		
		md1					= Resources.Load("Prefabs/MD_Match3/MD1p")				as GameObject;
		md2					= Resources.Load("Prefabs/MD_Match3/MD2p")				as GameObject;
		md3					= Resources.Load("Prefabs/MD_Match3/MD3p")				as GameObject;
		md4					= Resources.Load("Prefabs/MD_Match3/MD4p")				as GameObject;
		md5					= Resources.Load("Prefabs/MD_Match3/MD5p")				as GameObject;
		
		butterflyArtifact	= Resources.Load("Prefabs/Butterfly_Artifact")	as GameObject;
		mNoMoved			= Resources.Load("Prefabs/M_NoMoved")			as GameObject;

		fireworks			= Resources.Load("Prefabs/FX/Fireworks")		as GameObject;
		sparks				= Resources.Load("Prefabs/FX/Sparks")		as GameObject;
		sparks2				= Resources.Load("Prefabs/FX/Sparks2")		as GameObject;
		blast				= Resources.Load("Prefabs/FX/Blast")		as GameObject;

		mTrophy01			= Resources.Load("Prefabs/M_Trophy01")			as GameObject;
		mTrophy03			= Resources.Load("Prefabs/M_Trophy03")			as GameObject;
		mTrophy04			= Resources.Load("Prefabs/M_Trophy04")			as GameObject;

		mTrophy05			= Resources.Load("Prefabs/M_Trophy05")			as GameObject;
		mTrophy06			= Resources.Load("Prefabs/M_Trophy06")			as GameObject;
		mTrophy07			= Resources.Load("Prefabs/M_Trophy07")			as GameObject;
		mTrophy08			= Resources.Load("Prefabs/M_Trophy08")			as GameObject;
		mTrophy09			= Resources.Load("Prefabs/M_Trophy09")			as GameObject;

		mPage				= Resources.Load("Prefabs/M_Page")			as GameObject;
		mTips				= Resources.Load("Prefabs/M_Tips")			as GameObject;

		petardTrail			= Resources.Load("Prefabs/FX/PetardTrail")		as GameObject;
		sparkle				= Resources.Load("Prefabs/FX/Sparkle")			as GameObject;
		lighting			= Resources.Load("Prefabs/FX/FX_Lighting_p")	as GameObject;

		// Loading with typeof(Material) returns only a Material or null, so this cast does not
		// fail on an asset of the wrong type.
		bonuses				= (Material)Resources.Load("Menu/Texture/bonuses", typeof(Material));
		
		// Fills bonus[0] to bonus[8]; bonus[9] of the ten-slot array stays null.
		for (int i=0;i<=8;i++) 
		{
			bonus[i] = (GameObject)Instantiate(plane);
			// With sharedMaterial, all nine clones use the one bonuses material, so changing its
			// properties changes every clone.
			bonus[i].renderer.sharedMaterial = bonuses;
			bonus[i].active = false;
			bonus[i].name = "BonusEx";
		}

		bonus200			 = Resources.Load("Bonuses/Prefabs/Bonus200")			as GameObject;
		bonus1000			 = Resources.Load("Bonuses/Prefabs/Bonus1000")			as GameObject;

	}
	
}
