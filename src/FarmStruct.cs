/*
 * Holds an int key array, filled by MyClass.returnStruct as grid id then unique id, plus a
 * listener Transform.
 */
using UnityEngine;

public struct FarmStruct
{
    public int[] KeyValue;
    public Transform CurrentListener;

    public FarmStruct(int[] _keyValue, Transform _CurrentListener)
    {
        KeyValue = _keyValue;
        CurrentListener = _CurrentListener;
    }
}
