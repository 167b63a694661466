/*
 * Fades out the background child named BG0 plus tip by lowering the alpha of its sky and base
 * materials. For tip 2 it also fades the first flow and water materials, after showing only those
 * two. The object destroys itself once alpha goes below 0.
 */
using UnityEngine;

public class O_DisappearingBG : MonoBehaviour 
{
public Material matSky;
public Material matBase;
public Material matBaseF;
public Material matBaseW;
//===========
float timeCr;
float alpha;
float timeLife;
public int tip;
public GameObject body;
private GameObject[] obj = new GameObject[9];
private GameObject[] obj2 = new GameObject[9];
//=======================

void Update() 
{
timeLife = Time.time - timeCr;
// Alpha falls by 1.6 per second and reaches 0 after 0.625 s. At 0.5 s it is 0.2.
alpha = 1f - timeLife*1.6f;
matSky.SetColor("_Color", new Color(1f, 1f, 1f, alpha));
matBase.SetColor("_Color", new Color(1f, 1f, 1f,alpha));
switch(tip)
{
case 2:
	matBaseF.SetColor("_Color", new Color(1f, 1f, 1f,alpha));
	matBaseW.SetColor("_Color", new Color(1f, 1f, 1f,alpha));
	break;
}

if(alpha < 0)
{
	Destroy(gameObject);
}	

}
//=============================
void SetWaterFlow()
{
//turn off all:
	for (int i=1; i<=8; i++)//flow
	{
		// Hides flow01 to flow08 and water01 to water05, then shows only the first of each. Index
		// 0 of both arrays is unused.
		obj[i] = body.transform.Find("flow0"+i).gameObject;
		obj[i].renderer.enabled = false;
	}
	
	for (int i=1; i<=5; i++)//water
	{
		obj2[i] = body.transform.Find("water0"+i).gameObject;
		obj2[i].renderer.enabled = false;
	}
//turn on first:
	obj[1].renderer.enabled = true;
	obj2[1].renderer.enabled = true;
}
//=============================
	// Use this for initialization
	void Start () 
	{
	timeCr = Time.time;
	body = gameObject.transform.Find("BG0"+tip).gameObject;
	// These are shared materials, so every renderer using them fades as well.
	matSky = body.transform.Find("sky").gameObject.renderer.sharedMaterial;
	matBase = body.transform.Find("base").gameObject.renderer.sharedMaterial;
	switch(tip)
	{
	case 2:
		SetWaterFlow();
		matBaseF = body.transform.Find("flow01").gameObject.renderer.sharedMaterial;
		matBaseW = body.transform.Find("water01").gameObject.renderer.sharedMaterial;
		break;
	}
	}
}
