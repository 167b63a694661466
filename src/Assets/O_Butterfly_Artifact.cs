/*
 * Plays the BonusSc sound and the Butterfly_Artifact child's idle animation at speed 0.4 with an
 * opaque white material. The object is destroyed once that animation stops.
 */
using UnityEngine;

public class O_Butterfly_Artifact : MonoBehaviour 
{
GameObject body;
//=======================

void Update() 
{
if(body.animation.isPlaying == false)
{
	Destroy(gameObject);
}
}
//=======================
	// Use this for initialization
	void Start () 
	{
	O_Audio.soundSource.PlayOneShot(O_Audio.BonusSc);
	body = gameObject.transform.Find("Butterfly_Artifact").gameObject;
	body.animation["idle"].speed = 0.4f;
	body.animation.Play();
	body.renderer.material.color = new Color(1f,1f,1f,1f);	
	}

}
