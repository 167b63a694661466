/*
 * Destroys its object one second after Start, first detaching its children so they outlive it.
 */
using UnityEngine;

public class O_Blast : MonoBehaviour 
{
public float timeCreated;
public float timeLife;
//===========================

void Update() 
{
timeLife = Time.time - timeCreated;
if(timeLife > 1)
{
	gameObject.transform.DetachChildren();
	Destroy(gameObject);
}
}
//===========================
	
	// Use this for initialization
	void Start () 
	{
	timeCreated = Time.time;	
	}
}
