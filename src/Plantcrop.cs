/*
 * A pooled floating crop icon. The pool calls OnCreate once to hand over the SimplePool and OnUse
 * to show the object. MoveToTagert then displays a sprite above a world position, plays a
 * rise-then-shrink tween, and returns the object to that pool one second later.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Plantcrop : MonoBehaviour, IEventListener, IPool
{
    private SimplePool mSimplePool;
    private void Awake()
    {
    }

    public int EventProority
    {
        get { return 0; }
    }

    public bool HandleEvent(int id, object param1 = null, object param2 = null)
    {
        return false;
    }

    public void OnCreate(SimplePool poolMgr, PrefabPool pool)
    {
        this.mSimplePool = poolMgr;
    }

    public void OnDes()
    { }
    public void OnUse()
    {
                this.gameObject.SetActive(true);
    }

    public void MoveToTagert(Vector3 Parent, Sprite _Sprite)
    {
        Sequence sequence = DOTween.Sequence();
        // Base scale is 0.005 × 0.8 = 0.004. The tween grows it to 0.006 and then shrinks it to
        // zero.
        this.transform.localScale = Vector3.one * 0.005f * 0.8f;
        // Detaching makes local coordinates equal world ones, so the DOLocalMoveY targets below,
        // built from position.y, land where they are computed.
        this.transform.SetParent(null);
        this.transform.position = Parent + new Vector3(0f, 0.5f, 0);
        this.transform.Find("Image").GetComponent<Image>().sprite = _Sprite;
        this.transform.Find("Image").GetComponent<Image>().color = Color.white;
        this.transform.Find("Image").GetComponent<Image>().SetNativeSize();
        sequence.Append(this.transform.DOLocalMoveY(this.transform.position.y + 0.1f, 0.3f));
        sequence.Join(this.transform.DOScale(Vector3.one * 1.2f * 0.005f, 0.3f));
        sequence.Append(this.transform.DOLocalMoveY(this.transform.position.y - 0.5f, 1));
        sequence.Join(this.transform.Find("Image").GetComponent<Image>().DOColor(new Color(1, 1, 1, 0.6f), 0));
        sequence.Join(this.transform.DOScale(Vector3.one * 0 * 0.005f, 1));

        // OnCreate must have run first, since DesGameObject hands the object back through
        // mSimplePool.
        Invoke("DesGameObject", 1f);
    }

    private void DesGameObject()
    {
        mSimplePool.DesGo(this);
    }

}
