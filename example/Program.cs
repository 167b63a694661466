// The start: does the Unity engine's part for the game's scripts. It makes the objects of the
// first scene with the scripts the game puts on them, then runs frames at 60 a second for the
// seconds given on the command line (3 by default), the mouse at the middle of the screen.
using UnityEngine;

GameObject camera = new GameObject("Main Camera");
camera.AddComponent<O_Menu>();
camera.AddComponent<Player>();
camera.AddComponent<O_Audio>();
camera.AddComponent<res>();
camera.AddComponent<BG>();

GameObject cursorMesh = new GameObject("Cursor");
cursorMesh.AddComponent<MeshRenderer>();
GameObject cursor = new GameObject("Cursor");
cursorMesh.transform.parent = cursor.transform;
cursor.AddComponent<O_Cursor>();

GameObject playerName = new GameObject("playerName");
playerName.AddComponent<TextMesh>();
GameObject menu = new GameObject("M_Menu");
// The child is attached before O_M_Menu is added, because its Awake runs at once and looks up
// playerName.
playerName.transform.parent = menu.transform;
menu.AddComponent<O_M_Menu>();

GameObject scorePivot = new GameObject("scorePivot");
GameObject console = new GameObject("M_Console");
scorePivot.transform.parent = console.transform;
// The same holds for scorePivot, which O_M_Console's Awake looks up.
console.AddComponent<O_M_Console>();

Input.mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0);
float seconds = args.Length > 0 ? float.Parse(args[0]) : 3;
// 3 seconds give 180 frames of 1/60 s.
for (int frame = 0; frame < seconds * 60; frame++) Host.Frame();
