/*
 * Drops a particle downward while tumbling it at random rates, and destroys it below y -3.8.
 * ApplyDamage destroys it immediately.
 */
using UnityEngine;

public class O_ParticleSky : MonoBehaviour
{
//============
public int tip;
public int tip2;
//============
public float pitch;
public float yaw;
public float roll;
public float speed;
public float x;
public float y;
public float z;
public float xSpeed;
public float ySpeed;
public float xD,yD  ;
public float dt;
public float timeFire;
public float timeCr;
public float timeLife;
public float scale;
public float alpha;
public float delta1;
public float delta2;
public float xTarget;
public float yTarget;
public float zTarget;
public GameObject target;
public GameObject child;
public GameObject particle;
Transform goTransform; 
public float xStart;
public float yStart;
public float zStart;
//========================

void Update() 
{
// Rates are per frame at 70 frames per second, scaled by real frame time so motion does not depend
// on frame rate.
dt = Time.deltaTime*70;

goTransform.Rotate(pitch*dt,yaw*dt,roll*dt);
// Moves by speed/50 per 1/70 s, so speed -0.4 gives a fall of about 0.56 units per second.
y = y + (speed/50*dt);
goTransform.localPosition = new Vector3(x,y,z);
if(y < -3.8f)
{
	Destroy(gameObject);
}

}
//========================
	
	// Use this for initialization
	void Start () 
	{
	goTransform = gameObject.transform;
	// The integer Random.Range excludes its maximum, so each rate is -2, -1, 0 or 1.
	pitch = Random.Range(-2,2);
	yaw = Random.Range(-2,2);
	roll = Random.Range(-2,2);
	// Speed is always negative, so the particle falls. The same value also sets a negative uniform
	// scale with a magnitude of 0.2 to 0.6.
	speed = Random.Range(-0.6f,-0.2f);
	goTransform.localScale = new Vector3(speed,speed,speed);
	x = goTransform.localPosition.x;
	y = goTransform.localPosition.y;
	z = goTransform.localPosition.z;

	
	}

//===========================================
private void ApplyDamage(float damage)
{
	Destroy(gameObject);
}
}
