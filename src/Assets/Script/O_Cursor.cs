/*
 * Drives an on-screen cursor object that follows the mouse, picks the collider under it and
 * publishes that through static fields that other scripts read. Each frame MoveCursor runs first,
 * so the click handling sees the object picked in the same frame. Outside platform 5 it switches
 * between the system cursor and this custom one according to O_Menu.customCursor, and it animates
 * the custom cursor's texture. Hover and click sounds play only for objects not tagged
 * fieldObject.
 */
using UnityEngine;

public class O_Cursor : MonoBehaviour
{
    public string whichCursor;
    public string whichCursorOLD;
    public string nameC;
    /// <summary>
    /// cursor and body are filled in Start, from this object and its child named Cursor.
    /// </summary>
    static public GameObject cursor;

    public static float globalClickedObjectTime;
    public static float wasClickTime;

    private Transform cursorTransform;

    static public GameObject body;

    static public GameObject globalPicketObject;
    static public GameObject globalPicketObjectOLD;
    static public GameObject globalClickedObject;
    static public bool wasClick;

    public Texture2D cursorDefaultTex;
    void Update()
    {
        MoveCursor();
        if (O_Menu.ourPlatform != 5) //если не спец случай тачскрина, то много чего делаем курсором
        {
            //какой сейчас курсор должен быть
            whichCursor = "Default";
            //проверяем были ли изменения курсора
            if (whichCursor != whichCursorOLD || O_Menu.customCursor != O_Menu.customCursorOLD) 
            {
                // SetCursors reruns only when the cursor name or the custom-cursor setting differs
                // from what was last applied; with the name fixed to Default, a toggle of the
                // setting is what triggers it.
                whichCursorOLD = whichCursor;
                O_Menu.customCursorOLD = O_Menu.customCursor;
                SetCursors(whichCursor);
            }
            CursorTexAnim(whichCursor);
        }
        // Clicks are remembered for 0.2 s, so scripts polling wasClick or globalClickedObject in
        // later frames still see a recent click.
        if (Time.time - wasClickTime > 0.2f) wasClick = false;
        if (Time.time - globalClickedObjectTime > 0.2f) globalClickedObject = null;

        if (Input.GetMouseButtonDown(0))
        {
            wasClick = true;
            wasClickTime = Time.time;
            // This copies the current pick, which may be null; the timestamp is only refreshed
            // when something was hit.
            globalClickedObject = globalPicketObject;
            if (globalPicketObject != null) //если ткнул в обьект на всякий случай
            {
                globalClickedObjectTime = Time.time;
               
                if (globalPicketObject.tag != "fieldObject")
                {
                    O_Audio.soundSource.PlayOneShot(O_Audio.menu_MC);
                }
            }
        }
    }
    void SetCursors(string whichCursor)
    {
        if (O_Menu.ourPlatform == 5)
        {
            //выключаем курсор для режима без курсора, но вообще мы на мобилке
            body.renderer.enabled = false;
            Screen.showCursor = false;
            // On platform 5 both cursors are hidden, but in the Windows or macOS editor the system
            // cursor stays visible.
            switch (Application.platform)
            {
                case RuntimePlatform.OSXEditor:
                case RuntimePlatform.WindowsEditor:
                    Screen.showCursor = true;
                    break;
            }

        }
        else
        {
            //выключаем системный курсор, если выбрана настройка без него
            Screen.showCursor = !O_Menu.customCursor;
            //включаем свой курсор, если выбрана настройка на его использование              
            body.renderer.enabled = O_Menu.customCursor;
        }
    }
    void MoveCursor()
    {
        //позиционируем курсор
        //world position
        //мировое расстояние
        Vector3 vrt = new Vector3();

        //apparatus size
        //размеры устройства
        float apparatusX = Screen.width;
        float apparatusY = Screen.height;

        //mouse position
        //позиция мыши
        vrt.x = -1 * Input.mousePosition.x;
        vrt.y = Input.mousePosition.y;

        float percX;
        float percY;

        //general display height
        //фиксируем вертикальный размер всей сцены на экране
        float generalDisplaySizeY = 3.84f;

        //sizeX = (screenResWidth/screenResHeight)*sizeY
        float generalDisplaySizeX = (apparatusX / apparatusY) * generalDisplaySizeY;

        // On a 1920x1080 screen sizeX is 3.84*1920/1080, about 6.83. At mouse x 960, percX is
        // (-960-960)/960 = -2, and 2*6.83 - 2*6.83 = 0, the centre; at mouse y 0, percY is -1,
        // giving -3.84.
        percX = (vrt.x - apparatusX / 2) / (apparatusX / 2);
        percY = (vrt.y - apparatusY / 2) / (apparatusY / 2);
        percY = (percY * generalDisplaySizeY);
        percX = 2 * generalDisplaySizeX + (percX * generalDisplaySizeX);

        cursorTransform.localPosition = new Vector3(percX, percY, 1);

        //определяем попали ли мы в Collider обьект?

        //определяем позицию начала луча
        Vector3 start = cursorTransform.position;
        //определяем позицию конца луча
        Vector3 end = new Vector3(cursorTransform.position.x, cursorTransform.position.y, cursorTransform.position.z - 20);
        
        globalPicketObject = null;
        RaycastHit hit;

        // The line starts at the cursor and runs 20 units toward negative z, and only the first
        // collider hit counts.
        if (Physics.Linecast(start, end, out hit))
        {
            globalPicketObject = hit.collider.gameObject;
        }
        // The hover sound plays once per change of picked object, not continuously while hovering,
        // and stays silent while O_Menu.findMenuObClonesVar is true.
        if (globalPicketObject != globalPicketObjectOLD)
        {
            globalPicketObjectOLD = globalPicketObject;
            if (globalPicketObject != null && O_Menu.findMenuObClonesVar == false)
            {
                if (globalPicketObject.tag != "fieldObject")
                O_Audio.soundSource.PlayOneShot(O_Audio.menu_MM);
            }
        }
    }
    void CursorTexAnim(string whichCursor)
    {
        // Texture and offset go on the shared material, so every renderer using it follows; the
        // mesh rotation is reset each frame.
        GameObject mesh = cursorTransform.Find("Cursor").gameObject;
        mesh.renderer.sharedMaterial.mainTexture = cursorDefaultTex;
        
        mesh.transform.localEulerAngles = new Vector3(0, 0, 0);

        //покадровая анимация текстуры курсора
        float framesX = 16f;
        float framesY = 1f;
        float fps = 18f;
        // With 16 frames at 18 fps the strip loops about every 0.89 s. At time 1.0 the frame is 18
        // % 16 = 2, so the offset is (0.125, 0) and the scale (0.0625, 1).
        float frame = Mathf.Floor(Time.time * fps);
        frame = frame % (framesX * framesY);
        Vector2 frameSize = new Vector2(1f / framesX, 1f / framesY);
        float column = Mathf.Floor(frame % framesX);
        float row = Mathf.Floor(frame / framesX);
        Vector2 frameOffset = new Vector2(column * frameSize.x, 1f - frameSize.y - row * frameSize.y);
        mesh.renderer.sharedMaterial.SetTextureOffset("_MainTex", frameOffset);
        mesh.renderer.sharedMaterial.SetTextureScale("_MainTex", frameSize);
    }
    void Start()
    {
            cursor = this.gameObject;
            cursorTransform = cursor.transform;
            body = cursorTransform.Find("Cursor").gameObject;
            // whichCursor here is whatever the inspector set, since Update only assigns it later.
            cursorDefaultTex = Resources.Load("Menu/Cursor/Cursor_Default") as Texture2D;
            
            SetCursors(whichCursor);
    }
}
