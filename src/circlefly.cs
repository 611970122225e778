/*
 * Scales the object by the square root of an accumulated value; collisions change that value
 * through Add, Cut and Boom.
 */
using UnityEngine;

/** 
 * 球体大小控制
 * 球体大小为积累值的平方根，积累值最小为10000
 */
public class circlefly : MonoBehaviour
{
    // Start is called before the first frame update
    public Vector3 startp;
    public int level;

    public Color icolor;
    public float startsize;
    // 球体大小经过积累的值
    public float curvalue; 
    void Start()
    {
        
    }
    // Update is called once per frame
    void Update()
    {
        float newvalue = Mathf.Sqrt(curvalue);
        transform.localScale = new Vector3(newvalue, newvalue, 1);
    }
    public void Add(){ curvalue += 1000;}
    public void Cut() {
        curvalue -= 1000;
        if (curvalue < 10000) { curvalue = 10000; }
    }
    public void Add(int num) { curvalue += 1000 * num; }
    public void Cut(int num) {
        curvalue -= 1000 * num;
        if (curvalue < 10000) { curvalue = 10000; }
    }
    public void Boom(int num) {
        // Cut and Boom clamp at 10000 (scale 100), while Add has no cap. Example: 30000 with
        // Boom(2) gives 15000, and Boom(4) gives 7500, which is raised to 10000.
        curvalue = curvalue / num;
        if (curvalue < 10000) { curvalue = 10000; }
    }
}
