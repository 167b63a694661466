/*
 * Moves a copy toward the current world position of target each frame, easing each axis with
 * CurveValue3 at speed 6. Once all three axes equal it exactly, it plays the flying-score sound
 * and destroys itself.
 */
using UnityEngine;

public class O_FlyOb : MonoBehaviour
{
public GameObject target;
public int tip;
Transform goTransform;
//===========================================
void Update()
{
	Vector3 pos = goTransform.localPosition;
	Vector3 posD = target.transform.position;
	goTransform.localPosition = new Vector3(Utilites.CurveValue3(pos.x, posD.x, 6), Utilites.CurveValue3(pos.y, posD.y, 6), Utilites.CurveValue3(pos.z, posD.z, 6));
	if(goTransform.localPosition.x == posD.x && goTransform.localPosition.y == posD.y && goTransform.localPosition.z == posD.z)
	{
		O_Audio.SoundFlyObjectScore();
		Destroy(gameObject);
	}
}
//===========================================
void Start()
{
	goTransform = gameObject.transform;
}
}
