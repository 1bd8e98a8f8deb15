// The start: does the part that Unity would do. It builds a scene from the scripts of src/ on the
// stand-in in stubs/, runs frames and prints what each script did. The tests build theirs with 示例 too.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// 场景 clears the world first, so this run starts with no objects and no saved prefs.
示例.场景("场景_关卡_前院白天");
// The manager's Awake stores itself in GetMannger while 场景 adds it, so the reference is already
// set here.
var UI = Mannger_UI管理器.GetMannger;

// Height 2 and falling from the sky; like every 拾取物, it comes to rest at y 0.
var 天降 = 示例.拾取物<Data_阳光>(2, true);
天降.阵营 = 1;
// 3 seconds is 150 frames of 0.02 s, which is enough to land; nothing is counted before the click.
示例.运行(3);
Console.WriteLine($"阳光 天降 阵营1: 落在 {天降.transform.position} 等待点击, 资源_阳光={UI.资源_阳光}");
天降.拾取阳光();
// The position returned is the one from before the frame that removed the sun, so it is near the
// box rather than on it.
var (帧数, 位置) = 示例.运行到移除(天降);
Console.WriteLine($"  点击后 资源_阳光={UI.资源_阳光}, 飞到 {位置} (阳光框) 后移除, {帧数} 帧");
// Thrown from height 1 rather than dropped from the sky, and on side 2, so nobody has to click it.
var 抛出 = 示例.拾取物<Data_阳光>(1);
抛出.阵营 = 2;
(帧数, 位置) = 示例.运行到移除(抛出);
Console.WriteLine($"阳光 抛出 阵营2: 落地自拾, 资源_阳光2={UI.资源_阳光2}, 飞到 {位置} (阳光框2) 后移除");
var 无人拾 = 示例.拾取物<Data_阳光>(0, true);
// 12.8 s is 640 frames with nobody clicking; the core's alpha shows how far it has faded.
示例.运行(12.8f);
Console.Write($"阳光 无人点击: 12.8 秒时透明度 {无人拾.阳光内核.color.a:0.00}");
(帧数, _) = 示例.运行到移除(无人拾);
// Frames times 帧 gives seconds; for example, 42 frames × 0.02 = 0.84 s.
Console.WriteLine($", 再过 {帧数 * 示例.帧:0.0} 秒移除");

(帧数, 位置) = 示例.运行到移除(示例.拾取物<Data_脑子>(1));
Console.WriteLine($"脑子 抛出: 落地自拾, 资源_阳光2={UI.资源_阳光2}, 飞到 {位置} 后移除");

// It starts at scale 3 (see 字幕), so the printed scale shows how far it shrank.
var 字幕 = 示例.字幕();
(帧数, _) = 示例.运行到移除(字幕);
Console.WriteLine($"字幕: 缩到 {字幕.transform.localScale.x}, 警告音 {字幕.音效_警告音[0].plays} 次, {帧数 * 示例.帧:0.00} 秒后淡出移除");

// It lands on ground at y -2, away from any water box.
var 地面 = 示例.掉落物(new Vector3(-2, -2, 0));
var 弹起 = 示例.弹起速度(地面);
Console.WriteLine($"掉落物 地面: 弹起 {弹起[0]}, {弹起[1]}, 落地共 {地面.落地次数} 次, 排序 {地面.图像.GetComponent<SpriteRenderer>().sortingOrder}, 淡出后移除");
// A 10 × 1 water box centred on (0, -1); the next drop lands right at its centre.
示例.水路(new Vector3(0, -1, 0));
示例.运行到移除(示例.掉落物(new Vector3(0, -1, 0)));
// The splash template made in 场景 also carries the tag 水花, and objects are kept in creation order,
// so Last picks the newest copy.
var 水花 = GameObject.FindGameObjectsWithTag("水花").Last();
Console.WriteLine($"掉落物 水路: 水花音效 {Mannger_游戏管理器.GetMannger.音效_水花[0].plays} 次, {水花.name} 在 {水花.transform.position} 尺寸 {水花.transform.localScale.x:0.0}, 掉落物已移除");

var 单位 = 示例.单位();
var 行 = new GameObject("行").AddComponent<Data_行单位集主属性>();
行.序号 = 2;
var 水 = new GameObject("水路判断").AddComponent<Data_水路判断>();
// Nothing here detects contacts, so the trigger messages are sent by hand with the unit's
// collider, as a contact would send them.
行.SendMessage("OnTriggerEnter2D", 单位.GetComponent<Collider2D>());
水.SendMessage("OnTriggerEnter2D", 单位.GetComponent<Collider2D>());
Console.Write($"单位: 进入行2 与水路: 判断_行={单位.判断_行}, 行2单位数={Mannger_游戏管理器.GetMannger.单位集[2].Count}, 判断_在水中={单位.判断_在水中}");
// The exit goes only to the water box, so 判断_行 keeps its value.
水.SendMessage("OnTriggerExit2D", 单位.GetComponent<Collider2D>());
Console.WriteLine($"; 离开水路: 判断_在水中={单位.判断_在水中}");

var 主人 = new GameObject("主人");
var 随从 = new GameObject("随从").AddComponent<AI_空格ai>();
随从.主人 = 主人;
// Five frames with the owner alive, so the follower is still there.
示例.运行(0.1f);
// Destroy only queues the owner; it is removed at the end of the next frame, and the follower goes
// in a later one.
UnityEngine.Object.Destroy(主人);
(帧数, _) = 示例.运行到移除(随从);
Console.WriteLine($"AI_空格ai: 主人移除后 {帧数} 帧随之移除");

var 子弹 = new GameObject("子弹").AddComponent<子弹>();
var 动画 = new GameObject("子弹动画").AddComponent<Data_子弹动画结束>();
// Parented to the bullet, which is where the animation script forwards its two calls.
动画.transform.parent = 子弹.transform;
// Called directly, as animation events would call them.
动画.动画开始();
动画.动画结束();
Console.WriteLine($"子弹动画: 子弹收到 {string.Join(", ", 子弹.收到)}");

var 音乐 = Data_音乐播放器.Getmannger;
// 场景 cleared the prefs, so this sets the volume before the player's frames run; without it the
// tests expect 0.5.
PlayerPrefs.SetFloat("音乐量", 0.8f);
示例.运行(0.1f);
Console.WriteLine($"音乐: {SceneManager.GetActiveScene().name} 放 {音乐.Data_Audio.clip.name}, 音量 {音乐.Data_Audio.volume}");
// Every root object that was not kept is removed; the music player survives, while both managers
// go.
SceneManager.LoadScene("场景_关卡_前院黑夜");
音乐.Boss战 = true;
示例.运行(0.1f);
Console.Write($"  {SceneManager.GetActiveScene().name} Boss战: 放 {音乐.Data_Audio.clip.name}");
音乐.胜利 = true;
示例.运行(0.1f);
Console.WriteLine($"; 胜利: 播放中={音乐.Data_Audio.isPlaying}");
SceneManager.LoadScene("场景_主界面");
// A second player, as the new scene would bring; during the frames it destroys itself and the
// first one stays.
示例.音乐播放器();
示例.运行(0.1f);
Console.WriteLine($"  {SceneManager.GetActiveScene().name}: 新播放器自毁, 剩 {GameObject.FindGameObjectsWithTag("音乐播放器").Length} 个, 原播放器放 {音乐.Data_Audio.clip.name}");

/// <summary>
/// Builds objects the way a loaded level holds them and drives frames of fixed length; the Program
/// and the tests both use it.
/// </summary>
public static class 示例
{
    /// <summary>
    /// Seconds per frame, so 50 frames make one second.
    /// </summary>
    public const float 帧 = 0.02f;

    // A level as it loads: the camera, the two managers with the counters' boxes, the music player.
    public static void 场景(string 名称)
    {
        // Reset comes first, so each call starts with no objects, kept ones included, and no saved
        // prefs.
        Engine.Reset();
        SceneManager.LoadScene(名称);
        // The tag lets Camera.main find it; from the origin, screen (100, 550) maps to (1 - 4, 5.5
        // - 3) = (-3, 2.5) and (700, 550) to (3, 2.5).
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        var 游戏 = new GameObject("游戏管理器").AddComponent<Mannger_游戏管理器>();
        游戏.音效_水花.Add(new AudioClip { name = "水花" });
        // A live template object in the scene; copies made from it keep the tag.
        游戏.特效_水花 = new GameObject("水花") { tag = "水花" };
        var UI = new GameObject("UI管理器").AddComponent<Mannger_UI管理器>();
        UI.UI_阳光框 = 物体("阳光框", new Vector3(100, 550, 0));
        UI.UI_阳光框2 = 物体("阳光框2", new Vector3(700, 550, 0));
        音乐播放器();
    }
    public static Data_音乐播放器 音乐播放器()
    {
        var 物 = new GameObject("音乐播放器") { tag = "音乐播放器" };
        // The AudioSource goes on first, so it is already on the object when AddComponent runs the
        // player's Awake.
        物.AddComponent<AudioSource>();
        var 播放器 = 物.AddComponent<Data_音乐播放器>();
        // Each public AudioClip field gets a clip named after that field, so clip.name shows which
        // field the player chose; this happens after Awake but before the first frame's Start.
        foreach (var 字段 in typeof(Data_音乐播放器).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
        {
            字段.SetValue(播放器, new AudioClip { name = 字段.Name });
        }
        return 播放器;
    }
    public static GameObject 物体(string 名称, Vector3 位置, Transform 父 = null)
    {
        var 物 = new GameObject(名称);
        // The parent is set before the position, so the position given is a world position.
        物.transform.parent = 父;
        物.transform.position = 位置;
        return 物;
    }
    static SpriteRenderer 图(Transform 父, Vector3 位置) => 物体("图", 位置, 父).AddComponent<SpriteRenderer>();

    // Sun and brain carry the same fields, so one builder serves both; each lands at y 0.
    public static T 拾取物<T>(float 高度, bool 从天而降 = false) where T : MonoBehaviour, new()
    {
        // dynamic because T is only known to be a MonoBehaviour; each field is bound at run time,
        // so a type lacking one of them throws.
        dynamic 物 = 物体(typeof(T).Name, new Vector3(0, 高度, 0)).AddComponent<T>();
        物.从天而降 = 从天而降;
        物.阳光值 = 25;
        物.尺寸 = 1f;
        物.音效_拾取.Add(new AudioClip { name = "拾取" });
        // Glow and core are child images at the object's own spot, so they move with it.
        物.光芒 = 图(物.transform, 物.transform.position);
        物.阳光内核 = 图(物.transform, 物.transform.position);
        return 物;
    }
    public static Data_字幕 字幕()
    {
        var 字幕 = 物体("字幕", new Vector3(0, 1, 0)).AddComponent<Data_字幕>();
        字幕.transform.localScale = new Vector3(3, 3, 3);
        字幕.字幕 = 字幕.gameObject.AddComponent<SpriteRenderer>();
        字幕.图像 = new Sprite();
        字幕.警告音 = true;
        字幕.音效_警告音.Add(new AudioClip { name = "警告音" });
        return 字幕;
    }
    // Its image starts half a unit above the landing spot.
    public static Data_掉落物主属性 掉落物(Vector3 位置)
    {
        var 物 = 物体("掉落物", 位置).AddComponent<Data_掉落物主属性>();
        // A child image, so it moves with the drop, placed 0.5 above the drop's own spot.
        物.图像 = 图(物.transform, 位置 + new Vector3(0, 0.5f, 0)).transform;
        物.尺寸 = 1;
        // The landing height is the drop's starting y.
        物.Y落点 = 位置.y;
        物.Y厚度 = 0.2f;
        return 物;
    }
    public static void 水路(Vector3 位置)
    {
        var 水路 = 物体("水路", 位置).AddComponent<Collider2D>();
        水路.gameObject.tag = "水路";
        // Centred on the given position, the box reaches 5 units to either side and 0.5 up and
        // down.
        水路.size = new Vector2(10, 1);
    }
    public static Data_单位主属性 单位()
    {
        var 单位 = new GameObject("单位").AddComponent<Data_单位主属性>();
        // The collider is what the trigger messages pass; it shares the object with the unit data.
        单位.gameObject.AddComponent<Collider2D>();
        return 单位;
    }

    // Runs the drop until it is removed; gives the speed it has after each landing.
    public static List<float> 弹起速度(Data_掉落物主属性 物)
    {
        var 速度 = new List<float>();
        int 次数 = 0;
        运行到移除(物, () =>
        {
            // A rise in the landing count since the previous frame means a landing just happened,
            // so Y速度 now holds the bounce speed; two landings in one frame are recorded once.
            if (物.落地次数 > 次数) 速度.Add(物.Y速度);
            次数 = 物.落地次数;
        });
        return 速度;
    }
    public static void 运行(float 秒)
    {
        // Rounded because 秒 / 帧 in floats need not come out whole; 0.1 gives 5 frames and 12.8
        // gives 640.
        for (int i = 0; i < Math.Round(秒 / 帧); i++) Engine.Frame(帧);
    }
    // Frames until the object is removed (at most a minute), and where it was last; 每帧 runs
    // after each frame.
    public static (int, Vector3) 运行到移除(Component 物, Action 每帧 = null)
    {
        int 帧数 = 0;
        var 位置 = 物.transform.position;
        // 物 is a UnityEngine object, so != null follows the destroyed-equals-null rule; 3000
        // frames is the one-minute cap.
        for (; 物 != null && 帧数 < 3000; 帧数++)
        {
            // Read before the frame, so after the frame that removes the object, 位置 still holds
            // where it last was.
            位置 = 物.transform.position;
            Engine.Frame(帧);
            每帧?.Invoke();
        }
        // The count includes the frame that removed the object.
        return (帧数, 位置);
    }
}

// Stands for the game's bullet script: it receives what its animation child forwards.
public class 子弹 : MonoBehaviour
{
    /// <summary>
    /// Names of the messages received, in order; the private methods are reached because message
    /// calls find non-public methods.
    /// </summary>
    public List<string> 收到 = new List<string>();
    void 动画开始() { 收到.Add("动画开始"); }
    void 动画结束() { 收到.Add("动画结束"); }
}
