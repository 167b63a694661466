// The host's part of the Unity engine stand-in: the objects of the scene, and one frame as Unity
// runs it (Start once before a component's first Update, then Update and OnGUI on active objects,
// Destroy at the end of the frame), focus, and the click that a run sets.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Host
	{
		public static List<GameObject> scene = new List<GameObject>();
		internal static List<Object> destroying = new List<Object>();
		// the mouse button went down this frame
		public static bool click;

		public static void Frame(float step = 1f / 60f)
		{
			Time.deltaTime = step;
			Time.time += step;
			List<MonoBehaviour> now = Behaviours(scene);
			foreach (MonoBehaviour b in now)
				if (!b.started)
				{
					b.started = true;
					Send(b, "Start");
				}
			foreach (MonoBehaviour b in now) Send(b, "Update");
			// OnGUI runs once a frame here, while Unity may call it several times, once per GUI
			// event.
			foreach (MonoBehaviour b in now) Send(b, "OnGUI");
			click = false;
			foreach (Object ob in destroying.ToArray()) (ob as GameObject)?.Kill();
			destroying.Clear();
		}
		public static void Focus(bool state)
		{
			foreach (MonoBehaviour b in Behaviours(scene)) Send(b, "OnApplicationFocus", state);
		}
		static List<MonoBehaviour> Behaviours(IEnumerable<GameObject> obs)
		{
			return obs.Where(ob => ob.active).SelectMany(ob => ob.components.OfType<MonoBehaviour>()).ToList();
		}
		internal static void Awake(GameObject ob)
		{
			foreach (MonoBehaviour b in Behaviours(new[] { ob })) Send(b, "Awake");
			foreach (Transform child in ob.transform) Awake(child.gameObject);
		}
		internal static void Send(Component c, string method, params object[] args)
		{
			MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
		}
	}
}
