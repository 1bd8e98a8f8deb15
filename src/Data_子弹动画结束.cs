using UnityEngine;

public class Data_子弹动画结束 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void 动画结束()
    {
        // SendMessage goes only to the parent object; an animation event on this child forwards it
        // there, and it needs a receiver.
        transform.parent.SendMessage("动画结束");
    }
    public void 动画开始()
    {
        transform.parent.SendMessage("动画开始");
    }
}
