/*
 * Wires the share button to Shareclick, which currently only writes a log line.
 */
using Facebook.Unity;
using UnityEngine;
using UnityEngine.UI;

public class sharefacebook : MonoBehaviour
{
    public Button ibutton;
    public GameObject ishare;

    void Start()
    {
        ibutton.onClick.AddListener(Shareclick);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Shareclick()
    {
        Debug.Log("shareclick");
    }
}
