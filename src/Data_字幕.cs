/*
 * Pops a caption sprite in by shrinking it with growing speed until it locks at scale 1.5, then
 * jitters it around its start point and plays one random warning sound. Lifetime drains at six per
 * real second and ignores game speed, so from 2 fading starts after 1/6 s and the object is
 * destroyed after 1/3 s.
 */
using System.Collections.Generic;
using UnityEngine;

public class Data_字幕 : MonoBehaviour
{
    public Sprite 图像;
    public SpriteRenderer 字幕;
    public Vector3 初始位置;
    public bool 警告音;
    public List<AudioClip> 音效_警告音 = new List<AudioClip>();
    public float 生命周期 = 2;
    private float 加速度;
    // Start is called before the first frame update
    void Start()
    {
        初始位置 = this.transform.position;
        字幕.sprite = 图像;
    }

    // Update is called once per frame
    void Update()
    {
        加速度 += 4 * Time.deltaTime;
        transform.localScale -= new Vector3(1,1,1)* Time.deltaTime * 10 * 加速度;
        if (transform.localScale.x < 1.5f)
        {
            transform.localScale = new Vector3 (1.5f, 1.5f, 1.5f);
            transform.position = 初始位置 + new Vector3(Random.Range(-0.05f, 0.05f), Random.Range(-0.05f, 0.05f), 0);
            if (警告音)
            {
                警告音 = false;
                // The flag is cleared just above, so this plays only once.
                输出.输出_音效(音效_警告音[Random.Range(0, 音效_警告音.Count)]);
            }
        }
        生命周期 -= Time.deltaTime * 6;
        if (生命周期 <= 1)
        {
            字幕.color = new Color(字幕.color.r, 字幕.color.g, 字幕.color.b, 生命周期);
        }
        if (生命周期 <= 0)
        {
            Destroy(this.gameObject);
        }
    }
}
