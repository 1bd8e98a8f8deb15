/*
 * Holds a unit's state as plain fields: an in-water flag and a lane number.
 */
using UnityEngine;

public class Data_单位主属性 : MonoBehaviour
{
    public bool 判断_在水中;
    public int 判断_行;
}
