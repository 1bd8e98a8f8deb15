/*
 * Animates a dropped item that flies out with random sideways speed, upward speed and spin, falls
 * under gravity, bounces twice at fixed smaller speeds and fades away. Motion, gravity and
 * lifetime scale with the game manager's game speed. When it touches the ground over a collider
 * tagged 水路, it plays a splash sound and effect and is removed at once.
 */
using System.Collections.Generic;
using UnityEngine;

public class Data_掉落物主属性 : MonoBehaviour
{
    public float 生命周期 = 3;
    public Transform 图像;
    public float 尺寸;
    public float Y落点;
    public float Y速度;
    public float Y厚度;
    public float X速度;
    public float R速度;
    public int 落地次数;
    // Start is called before the first frame update
    void Start()
    {
        Y速度 = Random.Range(3f, 5f);
        X速度 = Random.Range(-4f, 4f);
        R速度 = Random.Range(-1f, 1f);
        // Only the sign of this draw is kept; the spin speed is then redrawn as a whole number in
        // that direction.
        if(R速度 > 0)
        {
            R速度 = Random.Range(200, 400);
        }
        else
        {
            R速度 = Random.Range(-200, -400);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Lower items draw in front: root y 1 gives order 0, and y -1 gives 200.
        图像.GetComponent<SpriteRenderer>().sortingOrder = (int)(transform.position.y * -100) + 100;
        // The root moves sideways along the ground while the child image carries the height, so
        // the root stays at the landing spot. The height moves in world axes, whatever the spin.
        transform.Translate( new Vector2(X速度,0) * 尺寸 * Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏属性_游戏速度);
        图像.Translate(new Vector2(0, Y速度) * 尺寸 * Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏属性_游戏速度, Space.World);
        图像.Rotate(new Vector3(0,0,R速度) *  Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏属性_游戏速度);
        Y速度 -= 16 * Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏属性_游戏速度;
        X速度 = Mathf.Lerp(X速度, 0, Time.deltaTime * 3);
        R速度 = Mathf.Lerp(R速度, 0, Time.deltaTime * 3);
        // From 3 at 1.5 per game second, fading begins after 1.33 s and the item is gone after 2
        // s.
        生命周期 -= 1.5f * Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏属性_游戏速度;
        if(生命周期 <= 1)
        {
            图像.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 生命周期);
        }
        if(生命周期 <= 0)
        {
            Destroy(this.gameObject);
        }
        if (图像.position.y < Y落点 + Y厚度 * 尺寸)
        {
            图像.position = new Vector2(图像.position.x, Y落点 + Y厚度 * 尺寸);
            // Water is tested at the root's landing spot, not at the image.
            Collider2D[] 目标水路 = Physics2D.OverlapPointAll(transform.position);
            foreach (Collider2D 碰撞体 in 目标水路)
            {
                if (碰撞体.tag == "水路")
                {
                    List<AudioClip> 水花 = Mannger_游戏管理器.GetMannger.音效_水花;
                    if (水花.Count > 0)
                    {
                        输出.输出_音效(水花[Random.Range(0, 水花.Count)]);
                    }
                    GameObject 水花_特效 = Mannger_游戏管理器.GetMannger.特效_水花;
                    if (水花_特效 != null)
                    {
                        Instantiate(水花_特效, transform.position + new Vector3(0,-0.25f,0), Quaternion.identity).transform.localScale = new Vector2(0.6f * 尺寸,0.6f * 尺寸);
                    }
                    Destroy(this.gameObject);
                    return;
                }
            }
            // The first two landings bounce at 3 and then 1.5; later landings leave Y速度 negative,
            // so the image stays pinned to the ground.
            落地次数 += 1;
            if (落地次数 == 1)
            {
                Y速度 = 3;
            }
            if(落地次数 == 2)
            {
                Y速度 = 1.5f;
            }
        }
    }
}
