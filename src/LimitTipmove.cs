/*
 * Moves a tip marker to a target world position once PlantingfieldUICtrl.instance.KeyMount holds
 * more than 6 entries, and keeps its anchored x between 203 and 897.
 */
using UnityEngine;

public class LimitTipmove : MonoBehaviour {

    private RectTransform SelfPostion;
	// Use this for initialization
	void Start () {
        SelfPostion = GetComponent<RectTransform>();

    }
	
	public void UpdateSelfPostion (Vector3 TagertPostion) {

        if (PlantingfieldUICtrl.instance.KeyMount.Count >6)
        {

            transform.position = TagertPostion - new Vector3(0, 0, TagertPostion.z);
            // Fetched here as well in case this method runs before Start.
            if (SelfPostion == null)
            {
                SelfPostion = GetComponent<RectTransform>();
            }
            // After the move, an x of 150 becomes 203 and an x of 950 becomes 897; y is left
            // unchanged.
            if (SelfPostion.anchoredPosition.x < 203)
            {
                SelfPostion.anchoredPosition = new Vector2(203, SelfPostion.anchoredPosition.y);
            }else if (SelfPostion.anchoredPosition.x>897)
            {
                SelfPostion.anchoredPosition = new Vector2(897, SelfPostion.anchoredPosition.y);
            }

        }
    }
}
