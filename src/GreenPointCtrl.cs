/*
 * Each frame, rescales the active particle objects in proportion to the main camera's orthographic
 * size and keeps the canvas sorting order at 1000.
 */
using UnityEngine;

public class GreenPointCtrl : MonoBehaviour
{
    public GameObject[] threeParticleObj;
    public Canvas myCanvas;
    void Start()
    {
    }

    void Update()
    {
        for (int i = 0; i < threeParticleObj.Length; i++)
        {
            if (threeParticleObj[i].activeSelf)
            {
                // For example, an orthographic size of 7 gives a scale of 2.
                threeParticleObj[i].transform.localScale = Vector3.one * AppMgr.Instance.mainCamera.orthographicSize / 3.5f;
            }
        }
        if (myCanvas.sortingOrder != 1000) {
            myCanvas.sortingOrder = 1000;
        }
    }
}
