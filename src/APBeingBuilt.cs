/*
 * Implements IMode with empty callbacks, and IsLoginDatatOk always returns true, so this mode adds
 * no behaviour.
 */
using UnityEngine;

public class APBeingBuilt : MonoBehaviour, IMode {

	public void OnInitData (object obj)
    {

    }
    public void OnSave()
    {
    }
    public void OnClear()
    {
    }
    public void OnLogin()
    {
    }
    public bool IsLoginDatatOk
    {
        get
        {
            return true;
        }
    }
}
