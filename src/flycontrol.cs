/*
 * Moves a UI object in a straight line from start to end at a fixed speed and hides it once it
 * comes close to end. Start sets the position, the unit direction and the child sizes, and shows
 * either the image or a signed number depending on type; Init re-runs it so the object can be
 * launched again with new fields. Catchobj applies the same type to a circlefly target: divide,
 * subtract or add.
 */
using UnityEngine;
using UnityEngine.UI;

/** 
     * 外部小球组件
     * 从起点飞向终点，到达终点附近时隐藏
     * 碰撞效果
     * -boom 球变小
     * -cut 积累减少
     * -add 球变大
     */
public class flycontrol : MonoBehaviour
{
    // Start is called before the first frame update
    public Vector2 start; // 起点和重点判断方向 - 自定义传入
    public Vector2 end;
    public float size; // 小球的大小
    public float speed; // 移动速度
    public int type; // 0 代表boom，1代表减，其他代表加
    public int snum; 
    private Vector3 tmpend;
    // 工作主线
    public bool working;

    private Vector3 vspeed;
    public  Image iimage;
    public Sprite boomsprite;

    private int shortside;
    private int height;
    private int width;
    /// <summary>
    /// Caches the screen size in pixels; shortside takes the shorter side.
    /// </summary>
    private void Getscreenwh()
    {
        this.width = Screen.width;
        this.height = Screen.height;
        if (this.height < this.width)
        {
            this.shortside = this.height;
        }
        else
        {
            this.shortside = this.width;
        }
    }
    void Start()
    {

        /**
         * 获取宽度（window）
         */
        Getscreenwh();
        Vector3 vstart = new Vector3(start.x, start.y, this.transform.position.z);
        this.transform.position = vstart;
        tmpend = new Vector3(end.x, end.y, this.transform.position.z);
        float magnitude = (tmpend - vstart).magnitude;
        // vspeed is a unit vector, so the distance moved per second equals speed.
        vspeed = (tmpend - vstart) / magnitude;

        // Sizes follow screen width with integer division; width 1050 gives 150 for the object,
        // 105 for imageback and 70 for the image or text.
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.width / 7, this.width / 7);
        GameObject osize = this.transform.Find("imageback").gameObject;
        RectTransform component = osize.GetComponent<RectTransform>();
        component.sizeDelta = new Vector2(this.width/10, this.width/10);

        // Children named imagepic, imageback and text must exist, since Find's results are used
        // without checks.
        if (type == 0)
        {
            Transform tpic = this.transform.Find("imagepic");
            GameObject gpic = tpic.gameObject;

            gpic.GetComponent<RectTransform>().sizeDelta = new Vector2(this.width / 15, this.width / 15);
            Image image = tpic.GetComponent<Image>();
            image.sprite = boomsprite;
            gpic.SetActive(true);
            Transform tstr = this.transform.Find("text");
            GameObject gstr = tstr.gameObject;
            gstr.SetActive(false);
        }
        else if ( type == 1 )
        {
            Transform tstr = this.transform.Find("text");
            GameObject gstr = tstr.gameObject;
            gstr.GetComponent<RectTransform>().sizeDelta = new Vector2(this.width / 15, this.width / 15);
            Text tt = tstr.GetComponent<Text>();
            tt.text = "-" + snum.ToString();
            gstr.SetActive(true);
            Transform tpic = this.transform.Find("imagepic");
            GameObject gpic = tpic.gameObject;
            gpic.SetActive(false);
        }
        else
        {
            Transform tstr = this.transform.Find("text");
            GameObject gstr = tstr.gameObject;
            gstr.GetComponent<RectTransform>().sizeDelta = new Vector2(this.width / 15, this.width / 15);
            Text tt = tstr.GetComponent<Text>();
            tt.text = "+" + snum.ToString();
            gstr.SetActive(true);
            Transform tpic = this.transform.Find("imagepic");
            GameObject gpic = tpic.gameObject;
            gpic.SetActive(false);

        }

        working = false;
    }
    void Update()
    {
        Vector3 vstart = this.transform.position;
        float magnitude = (tmpend - vstart).magnitude;
        float radius = this.GetComponent<RectTransform>().sizeDelta.x/2;
        // The object stops and hides once it is within half its own width of end; until then it
        // moves each frame by speed times deltaTime.
        if (magnitude < radius )
        {
            this.gameObject.SetActive(false);
        }
        else
        {
            transform.Translate(vspeed * speed * Time.deltaTime);
        }
    }

    /// <summary>
    /// Besides position and sizes, re-running Start also resets working to false.
    /// </summary>
    public void Init(){Start();}
    public void Setwork(bool iwork) { working = iwork;}


    // 当碰撞时产生如下变化
    // boom - 球变小
    // cut - 积累减少
    // add - 球变大
    public void Catchobj(GameObject iobj)
    {
        circlefly ics = iobj.GetComponent<circlefly>();
        // Example with snum 3: type 0 divides the target's value by 3, type 1 subtracts 3000, and
        // any other type adds 3000.
        if (type == 0)
        {
            ics.Boom(snum);
        }else if (type == 1)
        {
            ics.Cut(snum);
        }
        else{
            ics.Add(snum);
        }
    }
}
