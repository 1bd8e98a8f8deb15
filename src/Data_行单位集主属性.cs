using UnityEngine;

public class Data_行单位集主属性 : MonoBehaviour
{
    public int 序号 = 1;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// The collider's object must carry a unit component; otherwise the second line throws.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Registers the unit under this lane's number and stamps the lane on it.
        Mannger_游戏管理器.GetMannger.单位集_添加(序号, collision.GetComponent<Data_单位主属性>());
        collision.gameObject.GetComponent<Data_单位主属性>().判断_行 = 序号;
    }
}
