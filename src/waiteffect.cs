using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The countdown on the wait object: shows the number on its text, one a second, then hides the
/// wait object and tells playcontr to start ("start") or restart ("restart") the match.
/// </summary>
public class waiteffect : MonoBehaviour
{
    public GameObject igame;
    int count;
    float passtime;
    string what;

    public void doingstart(int num, string iwhat)
    {
        count = num;
        what = iwhat;
        passtime = 0;
        GetComponent<Text>().text = count.ToString();
    }
    // Update is called once per frame
    void Update()
    {
        if (count <= 0)
        {
            return;
        }
        passtime += Time.deltaTime;
        if (passtime < 1)
        {
            return;
        }
        passtime = 0;
        count--;
        GetComponent<Text>().text = count.ToString();
        if (count > 0)
        {
            return;
        }
        gameObject.SetActive(false);
        playcontr icontr = igame.GetComponent<playcontr>();
        if (what == "restart")
        {
            icontr.Setrestart(true);
        }
        else if (what == "start")
        {
            icontr.Setstart(true);
        }
    }
}
