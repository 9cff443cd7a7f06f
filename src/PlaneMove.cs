using DG.Tweening;
using UnityEngine;

/// <summary>
/// 脚本作用：
/// 让物体朝目标点加速移动的类
/// </summary>
public class PlaneMove : MonoBehaviour
{
    public Transform point;
    private Vector3 dir;
    public float speed;
    public ParticleSystem myPar;

    // Use this for initialization
    void Start()
    {
        dir = point.position - transform.GetChild(0).position;
        speed = 0;
    }

    // Update is called once per frame
    void Update()
    {

        transform.Translate(dir * Time.deltaTime * speed);
        // Speed grows by 1 per second. Translate uses local space, so the object's rotation bends
        // the path.
        speed += Time.deltaTime;

    }
}
