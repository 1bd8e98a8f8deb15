using UnityEngine;

public class Mannger_UI管理器 : MonoBehaviour
{
    public static Mannger_UI管理器 GetMannger;
    // The counters of side 1 and side 2.
    public int 资源_阳光;
    public int 资源_阳光2;
    // The counters' boxes; their position is a screen point.
    public GameObject UI_阳光框;
    public GameObject UI_阳光框2;
    private void Awake()
    {
        GetMannger = this;
    }
}
