/*
 * Keeps one background music player alive across scene loads and picks its track every frame from
 * the active scene's name. Volume is read again from the saved 音乐量 setting (default 0.5) each
 * frame, so changes apply at once. Each group of scenes maps to a menu, day, night, backyard or
 * outskirts track. In battle scenes 胜利 stops the music, and in night scenes Boss战 switches to the
 * boss track. Scenes not named here keep whatever is already playing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Data_音乐播放器 : MonoBehaviour
{
    public AudioSource Data_Audio;
    public static Data_音乐播放器 Getmannger;
    public AudioClip 音乐_主菜单;
    public AudioClip 音乐_前院白天;
    public AudioClip 音乐_前院黑夜;
    public AudioClip 音乐_后院白天;
    public AudioClip 音乐_郊外白天;
    public AudioClip 音乐_郊外黑夜;
    public AudioClip 音乐_Boss;
    public bool Boss战;
    public bool 胜利;
    private void Awake()
    {
        // The static is set only while no live player holds it, so a duplicate that removes itself
        // in Start leaves it on the kept player.
        if (Getmannger == null)
        {
            Getmannger = this;
        }
        DontDestroyOnLoad(this);
        // Update uses this source every frame, so the object must carry an AudioSource.
        Data_Audio = transform.GetComponent<AudioSource>();
    }
    private void Start()
    {
        // When another object tagged 音乐播放器 already exists, this one removes itself, so the
        // player's object must carry that tag.
        if(GameObject.FindGameObjectsWithTag("音乐播放器").Length > 1)
        {
            Destroy(this.gameObject);
        }
    }
    // Update is called once per frame
    void Update()
    {
        Data_Audio.volume = PlayerPrefs.GetFloat("音乐量",0.5f);
        // The groups name different scenes, so at most one branch acts in a frame.
        if (SceneManager.GetActiveScene().name == "场景_主界面" 
            || SceneManager.GetActiveScene().name == "场景_图鉴" 
            || SceneManager.GetActiveScene().name == "场景_无尽模式"
            || SceneManager.GetActiveScene().name == "场景_测试关卡选择"
            || SceneManager.GetActiveScene().name == "场景_挑战关卡选择"
            )
        {
            // Comparing first keeps the track from restarting every frame; Play runs only when the
            // clip changes.
            if (Data_Audio.clip != 音乐_主菜单)
            {
                Data_Audio.clip = 音乐_主菜单;
                Data_Audio.Play();
            }
        }
        if (SceneManager.GetActiveScene().name == "场景_PVP_前院白天"
            || SceneManager.GetActiveScene().name == "场景_关卡_前院白天"
            || SceneManager.GetActiveScene().name == "场景_挑战_黄金时间"
            || SceneManager.GetActiveScene().name == "场景_沙盒"
            || SceneManager.GetActiveScene().name == "场景_无尽_前院白天"
            || SceneManager.GetActiveScene().name == "场景_挑战_随机大作战"
            )
        {
            // On victory the target stays null, so the source stops and any set clip is cleared;
            // later frames then match null and do nothing.
            AudioClip 目标音乐 = null;
            if (胜利)
            {
                Data_Audio.Stop();
            }
            else
            {
                目标音乐 = 音乐_前院白天;
            }
            // The same check replaces the menu track when a battle scene opens.
            if (Data_Audio.clip != 目标音乐)
            {
                Data_Audio.clip = 目标音乐;
                Data_Audio.Play();
            }
        }
        if (SceneManager.GetActiveScene().name == "场景_关卡_前院黑夜"
            || SceneManager.GetActiveScene().name == "场景_关卡_最终之战"
            || SceneManager.GetActiveScene().name == "场景_挑战_蘑菇派对"
            )
        {
            AudioClip 目标音乐 = null;
            if (胜利)
            {
                Data_Audio.Stop();
            }
            else if(Boss战)
            {
                目标音乐 = 音乐_Boss;
            }
            else
            {
                目标音乐 = 音乐_前院黑夜;
            }
            if (Data_Audio.clip != 目标音乐)
            {
                Data_Audio.clip = 目标音乐;
                Data_Audio.Play();
            }
        }
        if (SceneManager.GetActiveScene().name == "场景_关卡_后院白天"
            || SceneManager.GetActiveScene().name == "场景_沙盒_后院"
            )
        {
            AudioClip 目标音乐 = null;
            if (胜利)
            {
                Data_Audio.Stop();
            }
            else
            {
                目标音乐 = 音乐_后院白天;
            }
            if (Data_Audio.clip != 目标音乐)
            {
                Data_Audio.clip = 目标音乐;
                Data_Audio.Play();
            }
        }
        if (SceneManager.GetActiveScene().name == "场景_关卡_郊外白天"
            || SceneManager.GetActiveScene().name == "场景_挑战_病毒性扩散"
            )
        {
            AudioClip 目标音乐 = null;
            if (胜利)
            {
                Data_Audio.Stop();
            }
            else
            {
                目标音乐 = 音乐_郊外白天;
            }
            if (Data_Audio.clip != 目标音乐)
            {
                Data_Audio.clip = 目标音乐;
                Data_Audio.Play();
            }
        }
        if (SceneManager.GetActiveScene().name == "场景_关卡_郊外黑夜"
            )
        {
            AudioClip 目标音乐 = null;
            if (胜利)
            {
                Data_Audio.Stop();
            }
            else
            {
                目标音乐 = 音乐_郊外黑夜;
            }
            if (Data_Audio.clip != 目标音乐)
            {
                Data_Audio.clip = 目标音乐;
                Data_Audio.Play();
            }
        }
    }
}
