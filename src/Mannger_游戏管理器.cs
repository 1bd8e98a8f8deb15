using System.Collections.Generic;
using UnityEngine;

public class Mannger_游戏管理器 : MonoBehaviour
{
    public static Mannger_游戏管理器 GetMannger;
    // Every motion is multiplied by the game speed.
    public float 游戏属性_游戏速度 = 1;
    // One unit set per lane, keyed by the lane's number.
    public Dictionary<int, List<Data_单位主属性>> 单位集 = new Dictionary<int, List<Data_单位主属性>>();
    public List<AudioClip> 音效_水花 = new List<AudioClip>();
    public GameObject 特效_水花;
    private void Awake()
    {
        GetMannger = this;
    }
    public void 单位集_添加(int 行, Data_单位主属性 单位)
    {
        if (!单位集.ContainsKey(行))
        {
            单位集[行] = new List<Data_单位主属性>();
        }
        单位集[行].Add(单位);
    }
}
