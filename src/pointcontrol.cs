/*
 * Animates a tap ripple. Each frame the child Image grows by a fixed step from startsize toward
 * endsize and loses a fixed amount of alpha; when the next step would pass endsize, the object
 * deactivates itself. The pool reuses the object by calling OwnInit, which reruns Start to reset
 * the size, colour and steps.
 */
using UnityEngine;
using UnityEngine.UI;
public class pointcontrol : MonoBehaviour
{
    public float startsize;
    public float endsize;
    public float speed;
    public Color fromcolor;
    float addsize;
    float descalpha;
    // Use this for initialization
    void Start()
    {
        Image iimage = GetComponentInChildren<Image>();
        iimage.color = fromcolor;
        iimage.GetComponent<RectTransform>().sizeDelta = new Vector2(startsize, startsize);
        // speed is the number of frames the ripple lasts. For example, startsize 67, endsize 135
        // and speed 10 give 6.8 pixels and 0.1 alpha per frame.
        addsize = (endsize - startsize) / speed;
        descalpha = 1 / speed;
    }
    public void OwnInit()
    {
        Start();
    }
    // Update is called once per frame
    void Update()
    {
        Image iimage = GetComponentInChildren<Image>();
        Vector2 nowsize = iimage.GetComponent<RectTransform>().sizeDelta;
        if (nowsize.x + addsize > endsize)
        {
            GameObject igobj = GameObject.Find(gameObject.name);     //局部变量
            igobj.SetActive(false);
        }
        else
        {
            Vector2 newsize = new Vector2(nowsize.x + addsize, nowsize.y + addsize);
            iimage.GetComponent<RectTransform>().sizeDelta = newsize;
            float na = iimage.color.a - descalpha;
            if (na < 0)
            {
                // Clamped at 0 so alpha never goes negative.
                na = 0;
            }
            iimage.color = new Color(iimage.color.r, iimage.color.g, iimage.color.b, na);
        }
    }
}
