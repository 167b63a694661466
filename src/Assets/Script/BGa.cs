/*
 * Animates a scene background chosen by tip. It finds the child named BG0 plus tip, scrolls its
 * sky texture, plays its idle animation and, for some variants, swaps sprites frame by frame.
 * Start resolves the child objects and shared materials that Update relies on, so that hierarchy
 * must exist before the first frame. Variant 4 flashes lightning sprites at random intervals,
 * variant 2 cycles flow and water sprites, and variant 1 scrolls the sky the other way. The effect
 * timers and frame counters share the varr array, and its slots mean different things per variant.
 */
using UnityEngine;

public class BGa : MonoBehaviour
{

    public int tip;
    private GameObject body;

    private GameObject sky;
    private GameObject anyObj;
    public Transform anyObjTr;

    private float skyOffsetX;
    private float skyTime;

    public Texture texBase;
    public Texture texSky;
    public Texture texPers;

    private Material matBase;
    private Material matSky;
    private Material matBaseF;
    private Material matBaseW;

    private float bgColor;
    private float skySpeed;

    public bool enabledd;

    private float timeFirework;
    private float timeFirework2;

    private float speedBuyNow;
    private float speedBuyNowD;

    /// <summary>
    /// Slots 1 to 8 hold the lightning or flow sprites, and obj2 slots 1 to 5 hold the water
    /// sprites; index 0 stays empty so the loop counter matches the child name suffix.
    /// </summary>
    private GameObject[] obj = new GameObject[9];
    private GameObject[] obj2 = new GameObject[9];

    private int levelBeh2;
    private float speedAnim;
    private float timeLevelBeh2;
    private float alpha1LevelBeh2;
    private float alpha2LevelBeh2;
    private float alpha3LevelBeh2;
    private float alpha4LevelBeh2;
    private float alpha5LevelBeh2;

    /// <summary>
    /// For variant 2, slots 1 and 4 are last-step times and slots 2 and 3 the current flow and
    /// water frames. For variant 4, slot 1 is the last strike time, 2 the delay to the next strike,
    /// 3 the first sprite index, 4 the strike phase and 5 the phase step time.
    /// </summary>
    private float[] varr = new float[20];

	void Update()
    {
        O_SkyTexture();
        FX();
	}
    void FX()
    {
        //неосвещеные части текстуры
        matBase.SetColor("_Color", new Color(1, 1, 1, 1));
        switch (tip)
        {
            case 4:
                O_Lightings();
                break;
            case 2:
                // matBaseF and matBaseW are only assigned when Start ran case 2, so only this
                // branch touches them.
                O_WaterFlow();
                //неоосвещеные части текстуры
                matBaseW.SetColor("_Color", new Color(1, 1, 1, 1));
                matBaseF.SetColor("_Color", new Color(1, 1, 1, 1));
                matSky.SetColor("_Color", new Color(1, 1, 1, 1));
                break;
            default:
                matSky.SetColor("_Color", new Color(1, 1, 1, 1));
            break;
        }
    }
    void O_WaterFlow()
    {
        // Every 0.04 s the flow frame advances through 1 to 8 and wraps, so 8 becomes 1; that is
        // about 25 frames per second.
        if (Time.time - varr[1] > 0.04f)
        {
            varr[1] = Time.time;
            varr[2]++;
            if (varr[2] > 8f) varr[2] = 1f;
        }
        // Only the flow sprite whose index equals the current frame stays visible.
        for (int a = 1; a <= 8; a++)
        {
            if (a == varr[2]) obj[a].renderer.enabled = true;
            else obj[a].renderer.enabled = false;
        }
        // Water frames step through 1 to 5 every 0.1 s on their own timer, independent of the
        // flow.
        if (Time.time - varr[4] > 0.1f)
        {
            varr[4] = Time.time;
            varr[3]++;
            if (varr[3] > 5f) varr[3] = 1f;
        }
        for (int a = 1; a <= 5; a++)
        {
            if (a == varr[3]) obj2[a].renderer.enabled = true;
            else obj2[a].renderer.enabled = false;
        }
    }
    void O_Lightings()
    {
        float c1 = 0.88f;
        // When the random delay has passed, a new strike is scheduled with a next delay of 1 to 2
        // s. The integer Random.Range(1, 5) yields 1 to 4, so varr[3] is 1, 3, 5 or 7 and its
        // partner varr[3]+1 is 2, 4, 6 or 8; phase 1 restarts the sequence.
        if (Time.time - varr[1] > varr[2])
        {
            varr[1] = Time.time;
            varr[2] = Random.Range(1f, 2f);
            varr[3] = 2 * Random.Range(1, 5) - 1;
            varr[4] = 1;

            switch (Random.Range(1, 3))
            {
                case 1:
                    break;
                case 2:
                    break;
            }
        }
        // Every 0.05 s the strike moves one phase: show the odd sprite, hide it, show its even
        // partner, then hide all and dim the sky to 0.88. The last phase picks 0 or 1; 0 matches
        // no case, so the flash stops until the next strike, while 1 replays it at once.
        if (Time.time - varr[5] > 0.05f)
        {
            varr[5] = Time.time;
            switch ((int)varr[4])
            {
                case 1:
                    obj[(int)varr[3]].renderer.enabled = true;
                    varr[4] = 2;
                    matSky.SetColor("_Color", new Color(1, 1, 1, 1));
                    break;
                case 2:
                    obj[(int)varr[3]].renderer.enabled = false;
                    varr[4] = 3;
                    matSky.SetColor("_Color", new Color(1, 1, 1, 1));
                    break;
                case 3:
                    obj[(int)varr[3]+1].renderer.enabled = true;
                    varr[4] = 4;
                    matSky.SetColor("_Color", new Color(1, 1, 1, 1));
                    break;
                case 4:
                   matSky.SetColor("_Color", new Color(c1, c1, c1, 1));
                    obj[(int)varr[3]+1].renderer.enabled = false;
                    for (int a = 1; a <= 8; a++) obj[a].renderer.enabled = false;
                    varr[4] = Random.Range(0, 2);
                    break;
            }
        }
    }
    void MakeAction(int act)
    {
    }
    void DoFireworks()
    {
        if (Time.time - timeFirework > timeFirework2)
        {
            timeFirework = Time.time;
            timeFirework2 = Random.Range(0.2f, 0.8f);
        }
    }
    void O_SkyTexture()
    {
        // Every 0.03 s the sky offset grows by skySpeed; at 0.0004 that is about 0.013 texture
        // widths per second, and a negative speed scrolls the other way.
        if (Time.time - skyTime > 0.03f)
        {
            skyTime = Time.time;
            skyOffsetX += skySpeed;
            Vector2 vrtOffset = new Vector2(skyOffsetX, 0);
            matSky.SetTextureOffset("_MainTex", vrtOffset);
        }
    }
    void SetLightnings()
    {
        // The first strike waits 4 s, because O_Lightings compares elapsed time against varr[2].
        varr[2] = 4;
        for (int a = 1; a <= 8; a++)
        {
            // Children named Lighting01 to Lighting08 must exist under BG0 plus tip.
            obj[a] = this.gameObject.transform.Find("BG0" + tip + "/Lighting0" + a).gameObject;
            obj[a].renderer.enabled = false;
        }
    }
    void SetWaterFlow()
    {
        for (int a = 1; a <= 8; a++)
        {
            obj[a] = this.gameObject.transform.Find("BG0" + tip + "/flow0" + a).gameObject;
            obj[a].renderer.enabled = false;
        }
        for (int a = 1; a <= 5; a++)
        {
            obj2[a] = this.gameObject.transform.Find("BG0" + tip + "/water0" + a).gameObject;
            obj2[a].renderer.enabled = false;
        }
        obj[1].renderer.enabled = true;
        obj2[1].renderer.enabled = true;
    }
    void Start()
    {
        enabledd = false;

        bgColor = 1.0f;
        speedAnim = 0.4f;
        skySpeed = 0.0004f;
        // Idle plays at 0.1 unless variant 4 raises it to 0.4 below.
        speedAnim = 0.1f;
        this.transform.localPosition = new Vector3(0, 0, -200f);

        // Renaming the object to BG0 plus tip matches it to the child looked up on the next line.
        this.name = "BG0" + tip;
        body = this.gameObject.transform.Find("BG0" + tip).gameObject;
        // sharedMaterial is used, so color and offset changes reach every renderer that shares
        // these materials, not a per-object copy.
        matSky = body.transform.Find("sky").gameObject.renderer.sharedMaterial;
        matBase = body.transform.Find("base").gameObject.renderer.sharedMaterial;

        matSky.SetColor("_Color", new Color(1, 1, 1, 1));
        matBase.SetColor("_Color", new Color(1, 1, 1, 1));

        switch (tip) 
        {
                
            case 4: 
               

                speedAnim = 0.4f;
                skySpeed = 5f / 10000f;
                SetLightnings();
                matSky.SetColor("_Color", new Color(0.88f, 0.88f, 0.88f, 1));
                break;
                

            case 1: 
               
                // Variant 1 scrolls the sky in the opposite direction at 0.0005 per step.
                skySpeed = -5f / 10000f;
             break;

             case 2: 
               

                // These are found directly under body, while SetWaterFlow searches under BG0 plus
                // tip from this object, which is the same child.
                matBaseF = body.transform.Find("flow01").gameObject.renderer.sharedMaterial;
                matBaseW = body.transform.Find("water01").gameObject.renderer.sharedMaterial;
                speedAnim = 0.1f;
            SetWaterFlow();
             break;

                

        }

        // body needs an Animation component with a clip named idle.
        body.animation["idle"].speed = speedAnim;
        body.animation.Play();

    }
    void SetButt(GameObject obj)
    {
    }
    /// <summary>
    /// Walks the hierarchy depth first: children named sky get matSky, every other descendant gets
    /// matBase, and each local scale is reset to 1.
    /// </summary>
    void SetMaterial(GameObject obj)
    {
        GameObject targetGameObj;
        foreach (Transform objTr in obj.transform)
        {
            targetGameObj = objTr.gameObject;
            if (targetGameObj.name == "sky") targetGameObj.renderer.material = matSky;
            else targetGameObj.renderer.material = matBase;
          
            targetGameObj.transform.localScale = new Vector3(1, 1, 1);
            
            SetMaterial(targetGameObj);
        }
    }
}
