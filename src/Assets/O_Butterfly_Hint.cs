/*
 * Plays the BonusSc sound and the Butterfly_Hint child's idle animation at speed 0.6 with an
 * opaque white material. The object is destroyed once that animation stops.
 */
using UnityEngine;

public class O_Butterfly_Hint : MonoBehaviour 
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
	body = gameObject.transform.Find("Butterfly_Hint").gameObject;
	body.animation["idle"].speed = 0.6f;
	body.animation.Play();
	body.renderer.material.color = new Color(1f,1f,1f,1f);	
	}

}
