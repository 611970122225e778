using UnityEngine;
using UnityEngine.SceneManagement;
// 场景跳转实现
public class change : MonoBehaviour
{
    /// <summary>
    /// a is the frame counter that decides when the scene loads.
    /// </summary>
    private int a;
    // Start is called before the first frame update
    void Start()
    {
        a = 0;
    }

    // Update is called once per frame
    void Update()
    {
        a++;
        // Only the first Update loads the scene; after that a is past 1 and nothing happens.
        if ( a == 1)
        {
            SceneManager.LoadScene("main");
        }
    }
}
