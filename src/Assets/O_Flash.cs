/*
 * Grows a flash to its maximum scale, spins it for 2.3 s, then shrinks it to 0.001 while spinning
 * and destroys it. levelBeh holds the current stage, and stage 100 triggers destruction.
 */
using UnityEngine;

public class O_Flash : MonoBehaviour 
{
float scale;
float scaleMax;
float timeCr;
int levelBeh;
Transform goTransform;
public int tip;
//==========================

void Update() 
{

switch(levelBeh)
{
	case 0://grow
	scale = Utilites.CurveValue3(scale,scaleMax,1.8f);
	goTransform.localScale = new Vector3(scale,scale,scale);
	
	// The stage advances only when CurveValue3 returns exactly the target value.
	if(scale == scaleMax)
	{		
		levelBeh = 1;
		timeCr = Time.time;
	}
	break;
	case 1:
	goTransform.Rotate(0,0,12*Time.deltaTime);
	if(Time.time - timeCr > 2.3f)
	{
		levelBeh = 2;
	}
	break;
	case 2:
	goTransform.Rotate(0,0,12*Time.deltaTime);
	scale = Utilites.CurveValue3(scale, 0.001f,2.2f);
	goTransform.localScale = new Vector3(scale,scale,scale);
	if(scale == 0.001f)
	{
		levelBeh = 100;
	}
	break;
	case 100: Destroy(gameObject);break;
}	
}
//=========================
	
	// Use this for initialization
	void Start () 
	{
	
	scale = 0;
	// The default maximum is 0.7, and tip 1 uses 0.2.
	scaleMax = 0.7f;
	switch(tip)
	{
	case 1:
		scaleMax = 0.2f;
		break;	
	}
	
	goTransform = gameObject.transform;
	
	}
	

}
