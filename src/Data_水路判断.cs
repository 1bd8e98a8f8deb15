using UnityEngine;

public class Data_水路判断 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Only objects with a unit component are flagged; the flag follows trigger enter and exit.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        Data_单位主属性 单位情报 = collision.GetComponent<Data_单位主属性>();
        if(单位情报 != null)
        {
            单位情报.判断_在水中 = true;
        }
    }
    /// <summary>
    /// Overlapping water triggers would clear the flag on the first exit.
    /// </summary>
    private void OnTriggerExit2D(Collider2D collision)
    {
        Data_单位主属性 单位情报 = collision.GetComponent<Data_单位主属性>();
        if (单位情报 != null)
        {
            单位情报.判断_在水中 = false;
        }
    }
}
