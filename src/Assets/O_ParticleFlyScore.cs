/*
 * Moves a particle upward with random sideways drift and a pull that grows with age. It scales up
 * toward 1 for 0.8 s, then shrinks toward 0.01, and is destroyed after 1 s.
 */
using UnityEngine;

public class O_ParticleFlyScore : MonoBehaviour 
{
float dt;

float timeCr;
float timeBeh;
float timeLife;
float alpha;
float scale;
float scaleD;
float speedScale;
float x,y,z,xSpeed,ySpeed;
int levelBeh;

Transform goTransform;

//==========================

void Update() 
{
dt = Time.deltaTime;
timeLife = Time.time - timeCr;

x = x+ xSpeed*dt;
// The downward term grows with age, so at 0.5 s it cancels 1.5 units per second of the rise.
y = y+ ySpeed*dt - (timeLife*3*dt);
goTransform.localPosition = new Vector3(x,y,z);

 switch(levelBeh)
 {
 	case 0:
		scaleD = 1.0f;
		speedScale = 4;
		if(timeLife > 0.8f)
		{
			levelBeh = 1;
		}
		break;
	case 1:
		scaleD = 0.01f;
		speedScale = 4;
		break;
 }
scale = Utilites.CurveValue3(scale,scaleD,speedScale);
goTransform.localScale = new Vector3(scale,scale,scale);

if(timeLife > 1) {Destroy(gameObject);}

}
//=========================
	
	// Use this for initialization
	void Start () 
	{
	timeCr = Time.time;
	goTransform = gameObject.transform;
	scale = 0.01f;
	scaleD = scale;
	goTransform.localScale = new Vector3(scale,scale,scale);
	// Drift is within ±0.1 and the initial rise is 1.2 to 1.8 units per second.
	xSpeed = Random.Range(-0.1f,0.1f);
	ySpeed = Random.Range(1.2f,1.8f);
	x = goTransform.localPosition.x;
	y = goTransform.localPosition.y;
	z = goTransform.localPosition.z;
	
	}
}
