using UnityEngine;

public class press : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }
    public void getclick()
    {
    }
    // Update is called once per frame
    void Update()
    {
    }
}
