using UnityEngine;
using UnityEngine.UI;

public class press : MonoBehaviour
{
    public Button ibutton;
    public GameObject wait;
    // Use this for initialization
    void Start()
    {
        ibutton.onClick.AddListener(getclick);
    }
    public void getclick()
    {
        // 隐藏开始按钮，倒计时后开始
        gameObject.SetActive(false);
        wait.SetActive(true);
        wait.GetComponent<waiteffect>().doingstart(3, "start");
    }
    // Update is called once per frame
    void Update()
    {
    }
}
