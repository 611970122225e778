/*
 * Runs a two-player tap match on one screen, where touches on the upper half drive the circle
 * named "left" and touches on the lower half drive "right". Start measures the screen and builds
 * the pools: the two fixed circles, ten flying items and ten tap effects. Setstart and Setrestart
 * only raise flags, and Updatematch consumes them on the next frame to reset the scene and set
 * isrunning. While the match runs, each frame may spawn a flying item, then handles new touches
 * and calls CheckEnd. CheckEnd stops the match once the two circles meet. Start must run before
 * Init, Reinit or prework, because those index the pools it fills.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class playcontr : MonoBehaviour
{
    public Canvas icavas;
    public Texture2D img;
    public Sprite isp;
    public GameObject ifly;       //飞行物体
    public GameObject ilocal;     //固定物体
    public GameObject ipoint;     //按键效果
    /// <summary>
    /// Filled by staticinit. flyingobj and pointobj get ten entries each, and localobj holds left
    /// at index 0 and right at index 1; Init, Reinit, prework and CheckEnd all rely on that order.
    /// </summary>
    public List<GameObject> flyingobj;
    public List<GameObject> pointobj;
    public List<GameObject> localobj;     //地图上固定的物体
    public GameObject[] imassage;
    public GameObject[] iblood;
    public GameObject middle;
    public GameObject stop;
    /// <summary>
    /// Pixel sizes set by Getscreenwh. Other methods derive layout from them with integer division.
    /// </summary>
    int width;
    int height;
    int shortside;
    string multistring;
    float m_UpdateShowDeltaTime = 0.01f;
    private float m_LastUpdateShowTime = 0f; //上一次更新帧率的时间;

    private int m_FrameUpdate = 0;//帧数;
    private float m_FPS;//帧率
    private int multinum;

    /// <summary>
    /// isstart and isrestart are one-shot requests that Updatematch clears after acting on them.
    /// isrunning gates spawning and touch handling, and CheckEnd clears it.
    /// </summary>
    bool isstart;
    bool isrestart;
    bool isrunning;
    /// <summary>
    /// Seconds since the last spawn, used by Updatematch's one-second timer.
    /// </summary>
    float detime;
    // Use this for initialization
    public GameObject ibigobj;
    void Start()
    {
        Input.multiTouchEnabled = true;     //打开多点触控
        multinum = 0;
        multistring = string.Empty;
        // shortside is read by staticinit to size the tap effects and buttons, so the screen size
        // is taken first.
        Getscreenwh();
        MyDebug.Add("mydebug", "this.dd");
        Debug.Log("test");
        staticinit();
        isp = GetComponent<Sprite>();
        QualitySettings.vSyncCount = 0;  // VSync must be disabled

        Application.targetFrameRate = 30;
        m_LastUpdateShowTime = Time.realtimeSinceStartup;
    }
    private void Awake()
    {
        QualitySettings.vSyncCount = 0;  // VSync must be disabled
        // targetFrameRate only takes effect while vSyncCount is 0, which is why the line above
        // comes first. Start repeats both settings.
        Application.targetFrameRate = 30;
    }
    /// <summary>
    /// Puts both circles back to their starting position, scale and colour, shows middle and hides
    /// the stop panel. This is the same circle reset that Reinit performs.
    /// </summary>
    public void prework()
    {
        middle.SetActive(true);
        stop.SetActive(false);
        GameObject left = localobj[0];
        // Left starts 25 world units above the origin and right 25 below it, both at scale 100.
        left.transform.position = new Vector3(0, 25, 1);
        left.transform.localScale = new Vector3(100, 100, 1);
        left.GetComponent<SpriteRenderer>().color = Color.yellow;
        left.SetActive(true);
        circlefly cleft = left.GetComponent<circlefly>();
        cleft.Boom(100);

        GameObject right = localobj[1];
        right.transform.position = new Vector3(0, -25, 1);
        right.transform.localScale = new Vector3(100, 100, 1);        //初始大小
        right.GetComponent<SpriteRenderer>().color = Color.red;
        right.SetActive(true);
        circlefly cright = right.GetComponent<circlefly>();
        cright.Boom(100);
    }
    // Update is called once per frame
    void Update()
    {
        Updatematch();
    }
    /// <summary>
    /// shortside is the shorter screen side, so sizes based on it fit in either orientation; on a
    /// 1080x1920 screen shortside is 1080.
    /// </summary>
    void Getscreenwh()
    {
        width = Screen.width;
        height = Screen.height;
        if (height < width)
        {
            shortside = height;
        }
        else
        {
            shortside = width;
        }
    }

    /// <summary>
    /// Projects the camera-to-target offset onto the camera's forward axis to get the depth along
    /// the view, then unprojects the screen point at that depth, so the result lies on the target's
    /// plane. For example, a camera at z=-10 facing +z and a target at z=1 give a depth of 11.
    /// </summary>
    public Vector3 MyscreenToworld(Vector3 mousepos, Transform targetTransform)
    {
        Vector3 offset = targetTransform.position - Camera.main.transform.position;
        Vector3 depth = Vector3.Project(offset, Camera.main.transform.forward);
        return Camera.main.ScreenToWorldPoint(new Vector3(mousepos.x, mousepos.y, depth.magnitude));  //mousepos 是手机触屏的坐标  
    }
    public void Setstart(bool state)
    {
        // Only records the request. The actual reset happens in Updatematch on the next frame.
        isstart = state;
        stop.SetActive(false);
    }
    public void Setrestart(bool state)
    {
        isrestart = state;
        stop.SetActive(false);
    }
    /// <summary>
    /// Picks the first inactive item among the first ten in flyingobj, or instantiates a new one
    /// under the canvas if all ten are busy. It then sends the item straight up or down the screen
    /// at a random column, speed and type.
    /// </summary>
    public void Updatefly()
    {
        GameObject idleobj = null;
        for (int check = 0; check < 10; check++)
        {
            if (flyingobj[check].activeSelf == false)
            {
                idleobj = flyingobj[check];
                break;
            }
        }
        if (idleobj == null)
        {
            idleobj = Instantiate(ifly, new Vector3(0, 0, 0), Quaternion.identity);
            idleobj.transform.SetParent(icavas.transform, false);
        }
        flycontrol fly = idleobj.GetComponent<flycontrol>();

        // Integer Range excludes the maximum. rnum is a column from 0 to width-1, and snum runs
        // from height/5 to height-1; with height 1920, that is 384 to 1919.
        float rnum = Random.Range(0, width);
        float snum = Random.Range(height / 5, height);
        // pnum is an int value 0..19, so onum is 0 (boom) for 0..5, 1 (cut) for 6..14 and 2 (add)
        // for 15..19.
        float pnum = Random.Range(0, 20);
        int onum;
        if (pnum <= 5)
        {
            onum = 0;
        }
        else if (pnum >= 15)
        {
            onum = 2;
        }
        else
        {
            onum = 1;
        }
        // fnum is 1 to 9.
        int fnum = Random.Range(1, 10);
        // snnum is an int from 0 to 4. Values 0, 1 and 2 pass the 2.5 test, so items rise from the
        // bottom three times in five and fall from the top twice in five.
        float snnum = Random.Range(0, 5);
        if (snnum < 2.5)
        {
            fly.start = new Vector2(rnum, 0);
            fly.end = new Vector2(rnum, height);
            fly.speed = snum;
            fly.type = onum;
            fly.snum = fnum;


            // All fields are assigned before Init and Setwork, so those calls see this spawn's
            // values.
            fly.Init();
            fly.Setwork(true);
        }
        else
        {
            fly.start = new Vector2(rnum, height);
            fly.end = new Vector2(rnum, 0);
            fly.speed = snum;
            fly.type = onum;
            fly.snum = fnum;


            fly.Init();
            fly.Setwork(true);
        }
        idleobj.SetActive(true);
    }
    void staticinit()
    {
        // The names "left" and "right" matter, because InputAnalysis finds these circles with
        // GameObject.Find by name.
        GameObject left = Instantiate(ilocal, new Vector3(0, 25, 1), Quaternion.identity);
        left.name = "left";
        left.transform.position = new Vector3(0, 25, 1);
        left.transform.localScale = new Vector3(100, 100, 1);
        left.GetComponent<SpriteRenderer>().color = Color.yellow;
        left.SetActive(true);
        localobj.Add(left);

        GameObject right = Instantiate(ilocal, new Vector3(0, -25, 1), Quaternion.identity);
        right.name = "right";
        right.transform.position = new Vector3(0, -25, 1);
        right.transform.localScale = new Vector3(100, 100, 1);        //初始大小
        right.GetComponent<SpriteRenderer>().color = Color.red;
        right.SetActive(true);
        localobj.Add(right);
        // Ten flying items are created inactive. Updatefly sets start, end and speed again before
        // an item is shown. The try/catch logs a failure and moves on to the next item.
        for (int asnum = 0; asnum < 10; asnum++)
        {
            try
            {
                GameObject fly = Instantiate(ifly, new Vector3(0, 0, 0), Quaternion.identity);
                fly.name = "fly" + asnum.ToString();
                fly.transform.SetParent(icavas.transform, false);
                flycontrol flycontrol = fly.GetComponent<flycontrol>();
                // rnum is -40 to 39 and snum is 5 to 19.
                float rnum = Random.Range(-40, 40);
                float snum = Random.Range(5, 20);
                if (asnum > 10)
                {
                    flycontrol.start = new Vector2(rnum, 22);
                    flycontrol.end = new Vector2(-rnum, -22);
                    flycontrol.speed = snum;
                }
                else
                {
                    flycontrol.start = new Vector2(rnum, -22);
                    flycontrol.end = new Vector2(-rnum, 22);
                    flycontrol.speed = snum;
                }
                fly.SetActive(false);
                flyingobj.Add(fly);
            }
            catch (System.Exception ex)
            {
                Debug.Log(ex.ToString());
            }
        }
        // Ten tap effects are created inactive and sized from shortside so they scale with the
        // screen.
        for (int snum = 0; snum < 10; snum++)
        {
            try
            {
                GameObject point = Instantiate(ipoint, new Vector3(0, 0, 0), Quaternion.identity);
                point.name = "point" + snum.ToString();
                point.transform.SetParent(icavas.transform, false);
                pointcontrol pointcontrol = point.GetComponent<pointcontrol>();
                // Tap effects grow from a sixteenth to an eighth of the shorter screen side; with
                // shortside 1080 that is 67 to 135 pixels, since the division is integer.
                pointcontrol.startsize = shortside / 16;
                pointcontrol.endsize = shortside / 8;
                point.SetActive(false);
                pointobj.Add(point);
            }
            catch (System.Exception ex)
            {
                Debug.Log(ex.ToString());
            }
        }
        // Transform.Find looks for these names among the canvas's direct children. With shortside
        // 1080, start and restart become 270 pixels square, share 135, and share's text 67.
        icavas.transform.Find("start").gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(shortside / 4, shortside / 4);
        icavas.transform.Find("restart").gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(shortside / 4, shortside / 4);
        icavas.transform.Find("share").gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(shortside / 8, shortside / 8);
        icavas.transform.Find("share").gameObject.GetComponentInChildren<Text>().gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(shortside / 16, shortside / 16);
    }
    /// <summary>
    /// First-run setup. It shows both circles, hides every pooled item, and lays out the sliders
    /// and win/loss texts from the screen height. It does not reset circle position or colour.
    /// </summary>
    public void Init()
    {
        localobj[0].SetActive(true);
        localobj[1].SetActive(true);
        for (int check = 0; check < 10; check++)
        {
            try
            {
                GameObject fobj = flyingobj[check];
                fobj.SetActive(false);
            }
            catch (System.Exception ex)
            {
                Debug.Log(ex.ToString());
            }
        }
        for (int check = 0; check < 10; check++)
        {
            try
            {
                GameObject fobj = pointobj[check];
                fobj.SetActive(false);
            }
            catch (System.Exception ex)
            {
                Debug.Log(ex.ToString());
            }
        }
        // GameObject.Find only returns active objects, so both sliders must be active when this
        // runs.
        GameObject rightslider = GameObject.Find("Sliderright");
        // With height 1920, each slider is 960 by 64 and placed at (64, 320) or (-64, -320).
        rightslider.GetComponent<RectTransform>().sizeDelta = new Vector2(height / 2, height / 30);
        rightslider.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(height / 30, height / 6, 0);
        rightslider.SetActive(true);
        GameObject leftslider = GameObject.Find("Sliderleft");
        leftslider.GetComponent<RectTransform>().sizeDelta = new Vector2(height / 2, height / 30);
        leftslider.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-height / 30, -height / 6, 0);
        leftslider.SetActive(true);
        GameObject left_winloss = icavas.transform.Find("leftwinloss").gameObject;
        // With a 1080x1920 screen, the texts sit at y 480 and -480 and measure 1080 by 108.
        left_winloss.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, height / 4, 0);
        left_winloss.GetComponent<RectTransform>().sizeDelta = new Vector2(shortside, shortside / 10);
        left_winloss.SetActive(false);
        GameObject right_winloss = icavas.transform.Find("rightwinloss").gameObject;
        right_winloss.GetComponent<RectTransform>().sizeDelta = new Vector2(shortside, shortside / 10);
        right_winloss.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, -height / 4, 0);
        right_winloss.SetActive(false);

        middle.SetActive(true);
    }
    /// <summary>
    /// Restart setup. It resets the circles as prework does and hides the pools and win/loss texts,
    /// but leaves the sliders as Init placed them.
    /// </summary>
    public void Reinit()
    {
        GameObject left = localobj[0];
        left.transform.position = new Vector3(0, 25, 1);
        left.transform.localScale = new Vector3(100, 100, 1);
        left.GetComponent<SpriteRenderer>().color = Color.yellow;
        left.SetActive(true);
        circlefly cleft = left.GetComponent<circlefly>();
        cleft.Boom(100);

        GameObject right = localobj[1];
        right.transform.position = new Vector3(0, -25, 1);
        right.transform.localScale = new Vector3(100, 100, 1);        //初始大小
        right.GetComponent<SpriteRenderer>().color = Color.red;
        right.SetActive(true);
        circlefly cright = right.GetComponent<circlefly>();
        cright.Boom(100);

        for (int check = 0; check < 10; check++)
        {
            try
            {
                GameObject fobj = flyingobj[check];
                fobj.SetActive(false);
            }
            catch (System.Exception ex)
            {
                Debug.Log(ex.ToString());
            }
        }
        for (int check = 0; check < 10; check++)
        {
            try
            {
                GameObject fobj = pointobj[check];
                fobj.SetActive(false);
            }
            catch (System.Exception ex)
            {
                Debug.Log(ex.ToString());
            }
        }
        GameObject left_winloss = icavas.transform.Find("leftwinloss").gameObject;
        left_winloss.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, height / 4, 0);
        left_winloss.GetComponent<RectTransform>().sizeDelta = new Vector2(shortside, shortside / 10);
        left_winloss.SetActive(false);
        GameObject right_winloss = icavas.transform.Find("rightwinloss").gameObject;
        right_winloss.GetComponent<RectTransform>().sizeDelta = new Vector2(shortside, shortside / 10);
        right_winloss.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, -height / 4, 0);
        right_winloss.SetActive(false);

        middle.SetActive(true);
    }
    /// <summary>
    /// Catches every active flying item whose transform lies within half its RectTransform width of
    /// the touch. For example, an item 100 wide catches touches closer than 50. Catchobj receives
    /// the touched circle, and the item is then hidden.
    /// </summary>
    public void CheckEx(Vector2 position, GameObject igobj)
    {
        for (int num = 0; num < flyingobj.Count; num++)
        {
            if (flyingobj[num].activeSelf)
            {
                Debug.Log("-------------------");
                Vector3 localp = new Vector3(position.x, position.y, 0);
                Vector3 lp = flyingobj[num].transform.position;
                float dis = (localp - lp).magnitude;
                float wid = (flyingobj[num].GetComponent<RectTransform>().sizeDelta.x / 2);
                if (dis < wid)
                {
                    flycontrol fy = flyingobj[num].GetComponent<flycontrol>();
                    fy.Catchobj(igobj);
                    flyingobj[num].SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// Both overloads forward to voicepress on ibigobj. InputAnalysis passes 1 for the upper half
    /// and 2 for the lower half.
    /// </summary>
    public void pressvoice()
    {
        voicepress voice = ibigobj.GetComponent<voicepress>();
        voice.PlaySting();
    }
    public void pressvoice(int num)
    {
        voicepress voice = ibigobj.GetComponent<voicepress>();
        voice.PlaySting(num);
    }
    /// <summary>
    /// Reuses the first inactive tap effect among the ten and restarts it through OwnInit. If all
    /// ten are still playing, the tap shows no effect.
    /// </summary>
    public void presspoint(Vector2 pos)
    {
        GameObject idlepoint = null;
        for (int check = 0; check < 10; check++)
        {
            if (pointobj[check].activeSelf == false)
            {
                idlepoint = pointobj[check];
                break;
            }
        }
        if (idlepoint != null)
        {
            idlepoint.GetComponent<RectTransform>().position = new Vector3(pos.x, pos.y, 0);
            idlepoint.SetActive(true);
            pointcontrol point = idlepoint.GetComponent<pointcontrol>();
            point.OwnInit();
        }
    }
    public void CheckEnd()
    {
        // Renderer bounds are in world units and include the current scale, so these are the
        // circles' grown half-heights.
        float lwid = localobj[0].GetComponent<Renderer>().bounds.size.y / 2;       //获取缩放后的长度
        float rwid = localobj[1].GetComponent<Renderer>().bounds.size.y / 2;
        float dis = (localobj[0].transform.position - localobj[1].transform.position).magnitude;
        float mdis = lwid + rwid;
        // The circles meet when their centres are no farther apart than the sum of the
        // half-heights. For example, half-heights 30 and 20 with centres 50 apart end the match.
        if (dis <= mdis)
        {
            isrunning = false;
            // The side with the larger circle gets statement 10000 in black, and the other side
            // gets 10001 in blue. A tie goes to the else branch, so right gets 10000.
            if (lwid > rwid)
            {
                GameObject left_winloss = icavas.transform.Find("leftwinloss").gameObject;
                Text lwl = left_winloss.GetComponent<Text>();
                lwl.color = Color.black;
                lwl.text = MultiLanguageOp.Inst.languageContent.GetStatement(10000);
                left_winloss.SetActive(true);

                GameObject right_winloss = icavas.transform.Find("rightwinloss").gameObject;
                Text rwl = right_winloss.GetComponent<Text>();
                rwl.color = Color.blue;
                rwl.text = MultiLanguageOp.Inst.languageContent.GetStatement(10001);
                right_winloss.SetActive(true);
            }
            else
            {
                GameObject left_winloss = icavas.transform.Find("leftwinloss").gameObject;
                Text lwl = left_winloss.GetComponent<Text>();
                lwl.color = Color.blue;
                lwl.text = MultiLanguageOp.Inst.languageContent.GetStatement(10001);
                left_winloss.SetActive(true);

                GameObject right_winloss = icavas.transform.Find("rightwinloss").gameObject;
                Text rwl = right_winloss.GetComponent<Text>();
                rwl.color = Color.black;
                rwl.text = MultiLanguageOp.Inst.languageContent.GetStatement(10000);
                right_winloss.SetActive(true);
            }
            GameObject restart = icavas.transform.Find("restart").gameObject;
            restart.SetActive(true);
            // The stop panel covers 95 percent of each screen side; with width 1080, 1080 - 54 =
            // 1026.
            stop.GetComponent<RectTransform>().sizeDelta = new Vector2(width - width / 20, height - height / 20);
            stop.SetActive(true);
            for (int check = 0; check < 10; check++)
            {
                try
                {
                    GameObject fobj = flyingobj[check];
                    fobj.SetActive(false);
                }
                catch (System.Exception ex)
                {
                    Debug.Log(ex.ToString());
                }
            }
            for (int check = 0; check < 10; check++)
            {
                try
                {
                    GameObject fobj = pointobj[check];
                    fobj.SetActive(false);
                }
                catch (System.Exception ex)
                {
                    Debug.Log(ex.ToString());
                }
            }
            middle.SetActive(false);
        }
    }
    public void Checkplace(Vector2 position)
    {
    }
    /// <summary>
    /// Handles only touches in the Began phase, so a held finger counts once. Unity screen y grows
    /// upward, so y at or above height/2 is the upper half; with height 1920, y=960 goes to left.
    /// CheckEnd runs every running frame, with or without touches.
    /// </summary>
    public void InputAnalysis()
    {
        int numcheck = Input.touchCount;          //主点击
        multinum = numcheck;
        multistring = string.Empty;
        MyDebug.Add("console", "this.dd" + numcheck.ToString());
        if (numcheck >= 1)
        {
            // lplay and rplay are set once a frame, so only the first touch on each half grows the
            // circle and plays sound; every touch still catches items and raises the bar.
            bool lplay = false;
            bool rplay = false;
            for (int icheck = 0; icheck < numcheck; icheck++)
            {
                if (Input.GetTouch(icheck).phase == TouchPhase.Began)
                {
                    float x = Input.GetTouch(icheck).position.x;
                    float y = Input.GetTouch(icheck).position.y;
                    multistring += "d" + icheck.ToString() + ":" + Input.GetTouch(icheck).position.ToString() + "  \n";
                    Vector3 wc = Camera.main.WorldToScreenPoint(new Vector3(x, y));
                    MyDebug.Add("world", wc.ToString() + "point" + Input.GetTouch(0).position);
                    if (y >= height / 2f)
                    {
                        MyDebug.Add("first", "x:" + x.ToString() + "y" + y.ToString());
                        GameObject igobj = GameObject.Find("left");     //局部变量
                        circlefly lf = igobj.GetComponent<circlefly>();
                        if (lplay == false)
                        {
                            lf.Add();
                            lplay = true;        //每帧只响一次
                            pressvoice(1);
                            presspoint(Input.GetTouch(icheck).position);
                        }
                        // Every new touch is tested against flying items, even after the first one
                        // on that half has been handled.
                        CheckEx(Input.GetTouch(icheck).position, igobj);
                        GameObject lslider = GameObject.Find("Sliderleft");     //局部变量
                        pressblood lpress = lslider.GetComponent<pressblood>();
                        // Each new touch raises that side's slider.
                        lpress.Press();
                    }
                    else
                    {
                        MyDebug.Add("second", "x:" + x.ToString() + "y" + y.ToString());
                        GameObject igobj = GameObject.Find("right");     //局部变量
                        circlefly rf = igobj.GetComponent<circlefly>();
                        if (rplay == false)
                        {
                            rf.Add();
                            rplay = true;        //每帧只响一次
                            pressvoice(2);
                            presspoint(Input.GetTouch(icheck).position);
                        }
                        CheckEx(Input.GetTouch(icheck).position, igobj);
                        GameObject rslider = GameObject.Find("Sliderright");     //局部变量
                        pressblood rpress = rslider.GetComponent<pressblood>();
                        rpress.Press();
                    }
                }
            }
        }
        CheckEnd();
    }
    /// <summary>
    /// Handles the start request, then the restart request, then the running state. Clearing both
    /// flags means one request resets only once.
    /// </summary>
    private void Updatematch()
    {
        if (isstart)
        {
            Init();
            isrunning = true;
            isstart = false;
            isrestart = false;
        }
        if (isrestart)
        {
            Reinit();
            isrunning = true;
            isstart = false;
            isrestart = false;
        }
        if (isrunning)
        {
            // The timer resets to 0 rather than subtracting 1, so at 30 fps an item spawns roughly
            // every 31 frames.
            detime += Time.deltaTime;
            if (detime > 1)
            {
                Updatefly();
                detime = 0;
            }
            InputAnalysis();
        }

    }


    private void OnGUI()
    {
    }
}
