using UnityEngine;

public static class 输出
{
    public static AudioSource 音效源;
    public static void 输出_音效(AudioClip 音效)
    {
        // One source plays every effect; it is made on first use and kept across scene loads.
        if (音效源 == null)
        {
            音效源 = new GameObject("输出_音效").AddComponent<AudioSource>();
            Object.DontDestroyOnLoad(音效源);
        }
        音效源.PlayOneShot(音效);
    }
}
