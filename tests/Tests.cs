// One class, so the tests run one at a time on the stand-in's static scene; each starts a fresh one.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class Tests
{
    /// <summary>
    /// The two boxes in world units: 场景 puts them at screen (100, 550) and (700, 550), which the
    /// camera maps to (-3, 2.5) and (3, 2.5).
    /// </summary>
    static readonly Vector3 阳光框 = new Vector3(-3, 2.5f, 0), 阳光框2 = new Vector3(3, 2.5f, 0);
    Mannger_UI管理器 UI => Mannger_UI管理器.GetMannger;

    /// <summary>
    /// xUnit makes a new instance for each test, so every test starts from a freshly reset level.
    /// </summary>
    public Tests() => 示例.场景("场景_关卡_前院白天");

    // Sun

    [Fact]
    public void 阳光_天降落地后等待点击_点击计入阵营1并飞向阳光框后移除()
    {
        var 阳光 = 示例.拾取物<Data_阳光>(1, true);
        阳光.阵营 = 1;
        示例.运行(3);
        // An exact 0: the sun must stop on y 0, not pass below it.
        Assert.Equal(0, 阳光.transform.position.y);
        Assert.Equal((0, 0), (UI.资源_阳光, UI.资源_阳光2));
        阳光.拾取阳光();
        var (_, 位置) = 示例.运行到移除(阳光);
        Assert.Equal((25, 0), (UI.资源_阳光, UI.资源_阳光2));
        // The position comes from before the removing frame, so it lies 0.9 to 1.2 units short of
        // the box, not on it.
        Assert.InRange(Vector3.Distance(位置, 阳光框), 0.9f, 1.2f);
        Assert.True(阳光 == null);
    }

    [Fact]
    public void 阳光_抛出的其他阵营落地自拾_计入阳光2并飞向阳光框2()
    {
        var 阳光 = 示例.拾取物<Data_阳光>(1);
        阳光.阵营 = 2;
        var (_, 位置) = 示例.运行到移除(阳光);
        Assert.Equal((0, 25), (UI.资源_阳光, UI.资源_阳光2));
        Assert.InRange(Vector3.Distance(位置, 阳光框2), 0.9f, 1.2f);
        // Exactly one pickup sound, even though the sun picks itself up.
        Assert.Equal(1, 阳光.音效_拾取[0].plays);
    }

    [Fact]
    public void 阳光_拾取两次只计一次()
    {
        var 阳光 = 示例.拾取物<Data_阳光>(0, true);
        阳光.阵营 = 1;
        阳光.拾取阳光();
        // The second click must add nothing and play no second sound.
        阳光.拾取阳光();
        Assert.Equal(25, UI.资源_阳光);
        Assert.Equal(1, 阳光.音效_拾取[0].plays);
    }

    [Fact]
    public void 阳光_无人点击时淡出_约13秒后移除()
    {
        var 阳光 = 示例.拾取物<Data_阳光>(0, true);
        // 12.5 s is 625 frames; with alpha between 0.2 and 0.3 and removal 0.8 to 0.9 s later, the
        // sun lasts about 13.3 to 13.4 s.
        示例.运行(12.5f);
        Assert.InRange(阳光.光芒.color.a, 0.2f, 0.3f);
        var (帧数, _) = 示例.运行到移除(阳光);
        Assert.InRange(帧数 * 示例.帧, 0.8f, 0.9f);
        Assert.Equal(0, UI.资源_阳光);
    }

    [Fact]
    public void 阳光_游戏速度缩放运动()
    {
        Mannger_游戏管理器.GetMannger.游戏属性_游戏速度 = 2;
        var 阳光 = 示例.拾取物<Data_阳光>(3, true);
        示例.运行(0.5f);
        // At speed 2, half a second takes the sun from y 3 to y 2, checked to 3 decimals.
        Assert.Equal(2, 阳光.transform.position.y, 3);
    }

    [Fact]
    public void 脑子_抛出后落地自拾_计入阳光2并移除()
    {
        // No 阵营 is set, yet the brain still counts toward 资源_阳光2.
        var 脑子 = 示例.拾取物<Data_脑子>(1);
        var (_, 位置) = 示例.运行到移除(脑子);
        Assert.Equal((0, 25), (UI.资源_阳光, UI.资源_阳光2));
        Assert.InRange(Vector3.Distance(位置, 阳光框2), 0.9f, 1.2f);
    }

    [Fact]
    public void 字幕_缩到1点5_警告音一次_约三分之一秒后移除()
    {
        var 字幕 = 示例.字幕();
        var (帧数, _) = 示例.运行到移除(字幕);
        Assert.Equal(1.5f, 字幕.transform.localScale.x);
        Assert.Equal(1, 字幕.音效_警告音[0].plays);
        // 16 to 18 frames of 0.02 s.
        Assert.InRange(帧数 * 示例.帧, 0.32f, 0.36f);
    }

    // Debris

    [Fact]
    public void 掉落物_旋转时图像仍竖直起落_地面弹起3再1点5_排序随高度_淡出后移除()
    {
        var 掉落物 = 示例.掉落物(new Vector3(0, -2, 0));
        示例.运行(0.3f);
        // After 15 frames the image sits straight above the drop, its x equal to 3 places, even
        // though the drop turns.
        Assert.Equal(掉落物.transform.position.x, 掉落物.图像.position.x, 3);
        var 弹起 = 示例.弹起速度(掉落物);
        // The first two bounces leave the ground at exactly 3, then 1.5.
        Assert.Equal(new[] { 3f, 1.5f }, 弹起.Take(2));
        Assert.Equal(300, 掉落物.图像.GetComponent<SpriteRenderer>().sortingOrder);
        Assert.True(掉落物 == null);
        // Landing on ground plays no splash sound.
        Assert.Equal(0, Mannger_游戏管理器.GetMannger.音效_水花[0].plays);
    }

    [Fact]
    public void 掉落物_落在水路_水花音效与特效后移除()
    {
        示例.水路(new Vector3(0, -1, 0));
        var 掉落物 = 示例.掉落物(new Vector3(0, -1, 0));
        var 弹起 = 示例.弹起速度(掉落物);
        // On water the drop does not bounce at all.
        Assert.Empty(弹起);
        Assert.Equal(1, Mannger_游戏管理器.GetMannger.音效_水花[0].plays);
        // The template made in 场景 is also tagged 水花, so Last is needed to get the newest copy.
        var 水花 = GameObject.FindGameObjectsWithTag("水花").Last();
        Assert.Equal("水花(Clone)", 水花.name);
        Assert.Equal(-1.25f, 水花.transform.position.y, 3);
        Assert.Equal(0.6f, 水花.transform.localScale.x, 3);
    }

    // Triggers

    [Fact]
    public void 水路判断_进入置位_离开清除_无单位的碰撞体不变()
    {
        var 水 = new GameObject("水").AddComponent<Data_水路判断>();
        var 单位 = 示例.单位();
        水.SendMessage("OnTriggerEnter2D", 单位.GetComponent<Collider2D>());
        Assert.True(单位.判断_在水中);
        // A collider on an object without unit data leaves the flag as it was.
        水.SendMessage("OnTriggerEnter2D", new GameObject().AddComponent<Collider2D>());
        Assert.True(单位.判断_在水中);
        水.SendMessage("OnTriggerExit2D", 单位.GetComponent<Collider2D>());
        Assert.False(单位.判断_在水中);
    }

    [Fact]
    public void 行单位集_进入的单位加入该行并记下行号()
    {
        var 行 = new GameObject("行").AddComponent<Data_行单位集主属性>();
        行.序号 = 2;
        var 单位 = 示例.单位();
        行.SendMessage("OnTriggerEnter2D", 单位.GetComponent<Collider2D>());
        Assert.Equal(2, 单位.判断_行);
        // The lane's set holds exactly this one unit.
        Assert.Equal(new[] { 单位 }, Mannger_游戏管理器.GetMannger.单位集[2]);
    }

    [Fact]
    public void AI_主人移除后随之移除_未设主人的立即移除()
    {
        var 主人 = new GameObject("主人");
        var 随从 = new GameObject("随从").AddComponent<AI_空格ai>();
        随从.主人 = 主人;
        var 无主 = new GameObject("无主").AddComponent<AI_空格ai>();
        示例.运行(0.1f);
        // Five frames are enough for the follower without an owner to be gone.
        Assert.True(无主 == null);
        Assert.False(随从 == null);
        Object.Destroy(主人);
        // Destroy only queues the owner, which goes at the end of the first frame; the second
        // frame lets the follower go too, 2 frames = 0.04 s.
        示例.运行(0.04f);
        Assert.True(随从 == null);
    }

    [Fact]
    public void 子弹动画_开始与结束转给父物体()
    {
        var 子弹 = new GameObject("子弹").AddComponent<子弹>();
        // The animation object must be a child, since its calls are forwarded to the parent.
        var 动画 = 示例.物体("动画", new Vector3(), 子弹.transform).AddComponent<Data_子弹动画结束>();
        动画.动画开始();
        动画.动画结束();
        Assert.Equal(new[] { "动画开始", "动画结束" }, 子弹.收到);
    }

    // Music

    [Fact]
    public void 音乐_放场景的曲子_音量取自设置()
    {
        PlayerPrefs.SetFloat("音乐量", 0.8f);
        示例.运行(0.1f);
        var 音源 = Data_音乐播放器.Getmannger.Data_Audio;
        Assert.Equal(("音乐_前院白天", true, 0.8f), (音源.clip.name, 音源.isPlaying, 音源.volume));
    }

    /// <summary>
    /// Each scene name maps to its own tune; only the main menu keeps playing after victory.
    /// </summary>
    [Theory]
    [InlineData("场景_主界面", "音乐_主菜单", true)]
    [InlineData("场景_关卡_前院白天", "音乐_前院白天", false)]
    [InlineData("场景_关卡_前院黑夜", "音乐_前院黑夜", false)]
    [InlineData("场景_关卡_后院白天", "音乐_后院白天", false)]
    [InlineData("场景_关卡_郊外白天", "音乐_郊外白天", false)]
    [InlineData("场景_关卡_郊外黑夜", "音乐_郊外黑夜", false)]
    public void 音乐_每组场景放各自的曲子一次_胜利后关卡静音(string 场景, string 曲子, bool 胜利后仍放)
    {
        示例.场景(场景);
        示例.运行(0.1f);
        var 音源 = Data_音乐播放器.Getmannger.Data_Audio;
        // plays of 1 means the tune started once over 5 frames; 0.5 is the volume when no 音乐量 pref
        // is saved.
        Assert.Equal((曲子, 1, 0.5f), (音源.clip.name, 音源.clip.plays, 音源.volume));
        Data_音乐播放器.Getmannger.胜利 = true;
        示例.运行(0.1f);
        Assert.Equal(胜利后仍放, 音源.isPlaying);
    }

    [Fact]
    public void 音乐_黑夜Boss战放Boss曲()
    {
        示例.场景("场景_关卡_最终之战");
        Data_音乐播放器.Getmannger.Boss战 = true;
        示例.运行(0.1f);
        Assert.Equal("音乐_Boss", Data_音乐播放器.Getmannger.Data_Audio.clip.name);
    }

    [Fact]
    public void 音乐_第二个播放器自毁_第一个跨场景留下且仍是Getmannger()
    {
        var 第一个 = Data_音乐播放器.Getmannger;
        示例.运行(0.1f);
        SceneManager.LoadScene("场景_主界面");
        // LoadScene destroyed the UI manager, so its static reference now compares equal to null.
        Assert.True(Mannger_UI管理器.GetMannger == null);
        示例.音乐播放器();
        示例.运行(0.1f);
        // Only the first player's object is left under the tag.
        Assert.Equal(new[] { 第一个.gameObject }, GameObject.FindGameObjectsWithTag("音乐播放器"));
        Assert.Equal("音乐_主菜单", 第一个.Data_Audio.clip.name);
        Assert.Same(第一个, Data_音乐播放器.Getmannger);
    }
}
