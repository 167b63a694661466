/*
 * Plays a bonus animation and turns its eight animated pieces into score flyers. Start plays a
 * sound, picks the Bonus200 or Bonus1000 child by tip, and caches flyOb0 to flyOb7. Update waits
 * 0.4 s, then destroys the object once the animation stops.
 */
using UnityEngine;

public class O_Bonus1000 : MonoBehaviour 
{
string menuChildName;
public GameObject body;
public int tip;
//===========================
public GameObject[] flyOb= new GameObject[8];
public Transform[] flyObTr= new Transform[8];
public int[] flyObC= new int[8];
float x;
float y;
float timeCr;
Transform goTransform;
//============================

void Update() 
{
if(Time.time - timeCr > 0.4f)
{
	for(int i=0; i<=7; i++)
	{
		if(flyObC[i] != 1)
		{
			x = flyObTr[i].localPosition.x;
			y = flyObTr[i].localPosition.y;
			// A piece qualifies once its local x is above 0.56 and its y is below -0.18. Setting
			// flyObC to 1 makes each piece fly only once.
			if(x > 0.56f && y < -0.18f)
			{
				flyObC[i] = 1;
				// The passed value is 1000 plus tip, so tip 2 gives 1002.
				Create.FlyOb3(flyOb[i],flyOb[i],O_M_Console.scorePivot, 1000+tip);
				flyOb[i].renderer.enabled = false;
			}
		}
	}
}
if(body.animation.isPlaying == false) 
{
	Destroy(gameObject);
}

}
//============================
	// Use this for initialization
	void Start () 
	{
	O_Audio.soundSource.PlayOneShot(O_Audio.FX_Coff);	
	timeCr = Time.time;
	goTransform = gameObject.transform;
	switch(tip)
	{
		case 1:
		menuChildName = "Bonus200/";
		body = goTransform.Find("Bonus200").gameObject;
		break;
		case 2:
		menuChildName = "Bonus1000/";
		body = goTransform.Find("Bonus1000").gameObject;
		break;
	}
	body.animation["idle"].speed = 0.6f;
	body.animation.Play();

	for(int i=0; i<=7; i++)
	{
		flyObC[i] = 0;
		flyOb[i] = goTransform.Find(menuChildName+"flyOb"+i).gameObject;
		flyObTr[i] = flyOb[i].transform;
	}
	
	}
}
