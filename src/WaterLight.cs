/*
 * Rescales each frame with the main camera's orthographic size; size 3.5 gives scale 1, and size 7
 * gives 2.
 */
using UnityEngine;

public class WaterLight : MonoBehaviour
{

    void Start()
    {
    
    }

    void Update()
    {
        //解决相机近大远小效果导致波光不能覆盖全屏
        if (AppMgr.Instance.mainCamera != null)
        {
            transform.localScale = Vector3.one * AppMgr.Instance.mainCamera.orthographicSize / 3.5f;
        }
    }
}
