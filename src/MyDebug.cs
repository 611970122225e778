using System.Collections.Generic;
using UnityEngine;

class MyDebug : MonoBehaviour
{
    //先来根据需求定义一些属性
    public Rect rect = new Rect(0, 0, 100, 100);//日志窗口
    private float nowTime = 0.0f;

    public float IntervalSize = 16; //文字间距
    public float ClearTime = 5.0f; //文字持续5秒后消失

    /// <summary>
    /// Static, so every MyDebug instance shares these lists and clears them.
    /// </summary>
    static List<string> messages = new List<string>(); //文字内容
    static List<string> names = new List<string>(); //文字姓名框

    //更新
    void Update()
    {
        //如果计时小于设定值，则累加时间
        if (nowTime < ClearTime)
        {
            // Every ClearTime seconds, e.g. 5, the shared lists are emptied and the timer
            // restarts.
            nowTime += Time.deltaTime;
        }
        else
        {
            //当大于设定值时，清空所有信息
            messages.Clear();
            names.Clear();
            nowTime = 0.0f;
        }
    }

    /// <summary>
    /// Called by the engine; each kept line is drawn in rect, IntervalSize pixels apart.
    /// </summary>
    void OnGUI()
    {
        for (int i = 0; i < names.Count; i++)
        {
            GUI.Label(new Rect(rect.x, rect.y + i * IntervalSize, rect.width, IntervalSize), names[i] + ": " + messages[i]);
        }
    }

    static public void Add(string name, string message)
    {
        names.Add(name);
        messages.Add(message);
    }
}
