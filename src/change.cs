using UnityEngine;
using UnityEngine.SceneManagement;
// 场景跳转实现
public class change : MonoBehaviour
{
    /// <summary>
    /// framecount counts the frames and decides when the scene loads.
    /// </summary>
    private int framecount;
    // Start is called before the first frame update
    void Start()
    {
        framecount = 0;
    }

    // Update is called once per frame
    void Update()
    {
        framecount++;
        // Only the first Update loads the scene; after that framecount is past 1 and nothing
        // happens.
        if ( framecount == 1)
        {
            SceneManager.LoadScene("main");
        }
    }
}
