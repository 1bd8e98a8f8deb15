using UnityEngine;

public class AI_空格ai : MonoBehaviour
{
    public GameObject 主人;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // This object dies with its owner; the check runs every frame, so removal is one frame
        // late.
        if(主人 == null)
        {
            Destroy(this.gameObject);
        }
    }
}
