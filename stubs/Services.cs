// Stand-ins for outside services that are not rebuilt here.
using UnityEngine;

namespace Facebook.Unity
{
    // The Facebook SDK: the scripts only import its namespace and call nothing in it; this type
    // only makes the namespace exist.
    public static class Unused
    {
    }
}

/// <summary>
/// The ad service: ads are supported, and no ad is ever ready here, so the restart button grants
/// a play at zero instead. Show only logs.
/// </summary>
public class showads : MonoBehaviour
{
    public bool isSupported = true;

    public bool IsReady()
    {
        return false;
    }
    public void Show()
    {
        Debug.Log("ad shown");
    }
}
