using UnityEngine;
using Spine.Unity;

public class SpineText : MonoBehaviour {
    public SkeletonAnimation a;
    public SkeletonDataAsset[] My;
    float FFFtIME = 1;
    // Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        //正向播放
        FFFtIME -= Time.deltaTime;
        // This fires once after one second, then again every 100 seconds.
        if (FFFtIME < 0)
        {
            Spine.TrackEntry track = a.state.SetAnimation(0, "Cow-chew", true);
            // These TrackEntry fields are extensions to the Spine runtime used here. They carry
            // the follow-up animation name and the owning object to the completion callback.
            track.NextAniamtionName = "as";//存储需要循环播放的动画  为下一个动画
            track.AnimationObject = gameObject;//存储当前物体  用于后面的进行循环播放 寻找物体
            track.CompleteGameObject += HandleTrackEntryDelegate;//回调函数
            FFFtIME = 100;
        }
    }


    void HandleTrackEntryDelegate(GameObject a, string Index)
    {
    }
}
