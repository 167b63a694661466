/*
 * Resets the scripts' shared static state between tests, builds the camera, cursor and prefab
 * objects the scripts look for, and advances play frame by frame through Host.
 */
using System.IO;
using UnityEngine;
using Xunit;

// the scripts keep static state: the tests run one after another
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// the objects of the first scene, made as the start program makes them
static class Scene
{
	/// <summary>
	/// Without a profiles path, each call gets a fresh temporary directory, so profiles saved by
	/// one test are not seen by the next.
	/// </summary>
	public static void New(string profiles = null)
	{
		Host.scene.Clear();
		Application.persistentDataPath = profiles ?? Directory.CreateTempSubdirectory().FullName;
		O_Menu.menuLevel = 0;
		BG.backOLD = null;
	}
	public static GameObject Camera()
	{
		GameObject camera = new GameObject("Main Camera");
		camera.AddComponent<O_Menu>();
		camera.AddComponent<Player>();
		camera.AddComponent<O_Audio>();
		return camera;
	}
	public static GameObject WithChild(string name, string child)
	{
		GameObject ob = new GameObject(name);
		new GameObject(child).transform.parent = ob.transform;
		return ob;
	}
	public static GameObject Cursor()
	{
		GameObject cursor = WithChild("Cursor", "Cursor");
		// The cursor script's renderer is on the child, so it needs a MeshRenderer there.
		cursor.transform.Find("Cursor").gameObject.AddComponent<MeshRenderer>();
		cursor.AddComponent<O_Cursor>();
		return cursor;
	}
	public static GameObject Make(string prefab)
	{
		return (GameObject)Object.Instantiate(Resources.Load(prefab));
	}
	public static void Run(float seconds)
	{
		// Counts frames at 60 per second, rounded: Run(0.1f) gives 6 frames and Run(0.7f) gives
		// 42.
		for (int frame = 0; frame < System.Math.Round(seconds * 60); frame++) Host.Frame();
	}
}
