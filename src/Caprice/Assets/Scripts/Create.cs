using UnityEngine;

public class Create : MonoBehaviour
{
//===========================================
public static GameObject PlaneSimple()
{
	GameObject ob = new GameObject("Plane");
	ob.AddComponent<MeshRenderer>();
	return(ob);
}
//===========================================
//the old background's BG0<tip> fades out in a copy of BG.disBG, the rest goes
public static void DisappearingBG(GameObject bg, int tip)
{
	GameObject dis = (GameObject)Instantiate(BG.disBG);
	dis.transform.localPosition = bg.transform.localPosition;
	// The child is moved out first because destroying bg takes its children with it. A missing
	// BG0<tip> makes this throw.
	bg.transform.Find("BG0"+tip).parent = dis.transform;
	dis.GetComponent<O_DisappearingBG>().tip = tip;
	Destroy(bg);
}
//===========================================
//a copy of ob flies from the position of from to target
public static void FlyOb3(GameObject ob, GameObject from, GameObject target, int tip)
{
	GameObject fly = (GameObject)Instantiate(ob);
	// This uses the world position of from, since the copy has no parent.
	fly.transform.localPosition = from.transform.position;
	O_FlyOb flyOb = fly.AddComponent<O_FlyOb>();
	flyOb.target = target;
	flyOb.tip = tip;
}
}
