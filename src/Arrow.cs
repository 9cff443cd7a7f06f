/*
 * Tilts this object with DOTween whenever its trigger touches another collider: it eases back to
 * zero rotation, or, once isStart is set, first kicks to a random angle.
 */
using UnityEngine;
using DG.Tweening;

public class Arrow : MonoBehaviour {

    public bool isStart = false;
    Tweener t1;
	//自身碰撞到其他物体调用
	void OnTriggerEnter2D(Collider2D other)  
    {
        if (!isStart)
        {
            transform.DORotate(Vector3.zero, 1);
        }
        else
        {
            // Stops the pending return tween so it cannot fight the new kick.
            if (t1 != null)
            {
                t1.Kill(false);
            }
            // Random.Range with ints excludes the top, so the kick is 20 to 39 degrees about Z.
            transform.DORotate(Vector3.forward * Random.Range(20, 40), 0.5f).OnComplete(() =>
            {
                t1 = transform.DORotate(Vector3.zero, 1);
            });
        }

    }


}
