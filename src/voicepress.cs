using UnityEngine;

/// <summary>
/// Tap sounds through this object's AudioSource: clips[0] for the upper player (1), clips[1] for
/// the lower one (2).
/// </summary>
public class voicepress : MonoBehaviour
{
    public AudioClip[] clips;

    // 随机播放一个
    public void PlaySting()
    {
        PlaySting(Random.Range(1, clips.Length + 1));
    }
    public void PlaySting(int num)
    {
        AudioSource source = GetComponent<AudioSource>();
        source.PlayOneShot(clips[num - 1]);
    }
}
