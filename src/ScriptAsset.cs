/*
 * Asset that stores a file name together with raw bytes.
 */
using UnityEngine;

public class ScriptAsset : ScriptableObject
{
    public string fileName;
    public byte[] data;
}
