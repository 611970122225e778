/*
 * Drives the restart button from a saved count of remaining plays, read and written through the
 * playnum on ishare. Each frame, the button shows the count, or, once the count reaches zero and
 * ads are supported, an image plus the share object. A click with plays left spends one, saves it,
 * hides the win/loss texts and this object, and starts a 3-second countdown labelled "restart".
 * With no plays left, a click shows an ad if one is ready and otherwise grants one play.
 */
using UnityEngine;
using UnityEngine.UI;
using Facebook.Unity;

public class restart : MonoBehaviour
{
    public Button ibutton;
    public GameObject ishare;
    //吧里面的share
    public Sprite isprite;

    public int numtoplay;

    public GameObject iobj;
    public GameObject wait;
    public GameObject icavas;
    public GameObject ishareobj;

    public int finnum;

    int width;
    int height;
    int shortside;

    // Use this for initialization
    void Start()
    {
        Getscreenwh();
        ibutton.onClick.AddListener(Restartclick);
        Readnumtoplay();
    }
    /// <summary>
    /// shortside sizes the button's text and image in Update.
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
    public void Readnumtoplay()
    {
        jsonobj jobj;
        playnum inum = ishare.GetComponent<playnum>();
        // An empty save file falls back to finnum.
        if (inum.readrealfile(out jobj))
        {
            numtoplay = jobj.playnum;
        }
        else
        {
            numtoplay = finnum;
        }
    }
    public void Writenumtoplay()
    {
        jsonobj jobj;
        playnum inum = ishare.GetComponent<playnum>();
        // The record is read first so the share and comment flags are kept when only the count
        // changes.
        inum.readrealfile(out jobj);
        jobj.playnum = numtoplay;
        inum.writerealfile(jobj);
    }
    public void Setnumtoplay(int num)
    {
        numtoplay = num;
        Writenumtoplay();
    }

    // Update is called once per frame
    void Update()
    {
        if (numtoplay > 0)
        {
            GameObject igobj = ibutton.transform.Find("Text").gameObject;
            Text ili = igobj.GetComponent<Text>();
            igobj.GetComponent<RectTransform>().sizeDelta = new Vector2(shortside / 8, shortside / 8);
            ili.text = numtoplay.ToString();
            igobj.SetActive(true);
            GameObject iimgobj = ibutton.transform.Find("Image").gameObject;
            iimgobj.SetActive(false);
        }
        else
        {
            showads sd = iobj.GetComponent<showads>();
            if (sd.isSupported)
            {
                GameObject iimgobj = ibutton.transform.Find("Image").gameObject;
                iimgobj.SetActive(true);
                iimgobj.GetComponent<RectTransform>().sizeDelta = new Vector2(shortside / 8, shortside / 8);
                GameObject igobj = ibutton.transform.Find("Text").gameObject;
                igobj.SetActive(false);
                ishareobj.SetActive(true);
            }
        }
    }
    public void Restartclick()
    {
        if (numtoplay > 0)
        {
            GameObject left = icavas.transform.Find("leftwinloss").gameObject;
            left.SetActive(false);
            GameObject right = icavas.transform.Find("rightwinloss").gameObject;
            right.SetActive(false);
            // GameObject.Find returns only active objects and matches by name, so this hides the
            // first active object with this object's name.
            GameObject igobj = GameObject.Find(gameObject.name);
            igobj.SetActive(false);
            numtoplay--;
            Writenumtoplay();
            wait.SetActive(true);
            ishareobj.SetActive(false);
            wait.GetComponent<waiteffect>().doingstart(3, "restart");
        }
        else
        {
            showads sd = iobj.GetComponent<showads>();
            if (sd.IsReady())
            {
                sd.Show();
            }
            else
            {
                // Setnumtoplay also saves, so the granted play persists.
                Setnumtoplay(1);
            }
        }
    }
}
