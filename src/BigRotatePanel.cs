/*
 * Spins this transform eight full turns, which is the -2880 degrees, onto one of twelve 30-degree
 * board sectors picked by m_iID, and returns the eased tween.
 */
using UnityEngine;
using DG.Tweening;

public class BigRotatePanel : MonoBehaviour {


    public AnimationCurve myCurve;

    int[] leftBoard = new int[]
    {
        -15,15,45,75,105,135,165,195,225,255,285,315
    };

    int[] rightBoard = new int[]{
        15,45,75,105,135,165,195,225,255,285,315,345
    };

    Tweener[] Current = new Tweener[2];
    public Tweener PlayAnimation(int Index, int m_iID)
    {
        switch (Index)
        {
            case 0:
                // Lands at a random point at least 5 degrees inside the sector. For m_iID 0 the
                // random int is in [-10, 10), plus 15.
                Current[Index]= transform.DORotate(new Vector3(0, 0, -2880 + Random.Range(leftBoard[m_iID]+5, rightBoard[m_iID]-5) + 15), 5).SetEase(myCurve);
              return Current[Index];
            case 1:
                // Lands on the sector centre, tilted 90 degrees on Y, and each sibling starts 0.3
                // s after the one before.
                Current[Index]= transform.DORotate(new Vector3(0, 90, -2880 + (rightBoard[m_iID] + leftBoard[m_iID]) / 2), 8).SetEase(myCurve).SetDelay(transform.GetSiblingIndex() * 0.3f) ;
               return Current[Index];
        }
        return null;
    }
}
