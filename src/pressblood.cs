/*
 * Keeps a slider that drains every frame and is refilled by presses from the touch handler,
 * starting at 0.5.
 */
using UnityEngine;
using UnityEngine.UI;
public class pressblood : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        Slider slider = GetComponent<Slider>();
        slider.value = 0.5f;
    }

    // Update is called once per frame
    void Update()
    {
        Slider slider = GetComponent<Slider>();
        // Multiplying by 0.95 each frame turns 0.5 into about 0.107 after 30 frames.
        slider.value = slider.value * 19 / 20;
    }
    public void Init(float fvalue)
    {
        Slider slider = GetComponent<Slider>();
        slider.value = fvalue;
    }
    /// <summary>
    /// Low values get a fixed boost, middle values double, and high values fill. For example, 0.2
    /// becomes 0.5, 0.4 becomes 0.8, and 0.6 becomes 1.
    /// </summary>
    public void Press()
    {
        Slider slider = GetComponent<Slider>();
        if (slider.value < 0.3)
        {
            slider.value += 0.3f;
        }
        else if (slider.value < 0.5)
        {
            slider.value = slider.value * 2;
        }
        else
        {
            slider.value = 1;
        }
    }
}
