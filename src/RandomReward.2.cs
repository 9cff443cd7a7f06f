/*
 * Controls one randomly placed reward object on the map. OnCreate picks a random product row for
 * the reward's type and terrain, shows it either as a Spine skeleton (twoChild[0]) or as an
 * animated sprite (twoChild[1]), and places it on its grid cell. Flying products drift along a
 * random heading and remove themselves once far enough away. Walking products wander between
 * neighbouring cells through a chain of TimeDelay callbacks: MoveFun picks a cell, and
 * SetAnimation tweens there and schedules the next MoveFun. Update keeps the chosen child visible
 * and clickable, and tapping leads through OnDes to a destroy animation and a pooled particle
 * burst; ResetVariable runs before each destruction so no delay or tween outlives the object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DG.Tweening;
using Spine.Unity;
using Spine;

public class RandomReward : MonoBehaviour
{
    /// <summary>
    /// Only products listed here can walk; JudgeMove checks membership, and OnCreate also requires
    /// buildingType 1.
    /// </summary>
    int[] moveID = new int[] {
        1510025,

        1510028,
        1510029,
        1510030,
        1510032,

    };

    public GameObject shadow;

    TimeDelayData td;
    /// <summary>
    /// Seconds between movement attempts, also used when retrying a blocked or skipped move.
    /// </summary>
    float delayTime = 5;
    /// <summary>
    /// Used as the DOMove duration, so a larger value means a slower walk; OnCreate sets it from
    /// returnSpeed.
    /// </summary>
    float currendSpeed;

    DG.Tweening.Tweener myMoveTween;

    public int moveTargetID = 0;
    public int curGridID = 0;

    /// <summary>
    /// Distance from the spawn cell beyond which a flying reward may be removed; OnCreate sets it
    /// to twice the distance to the fly target.
    /// </summary>
    float lenth = 0;

    /// <summary>
    /// Copied every frame onto the skeleton's alpha while the Spine child is the shown one.
    /// </summary>
    public float colorA = 0;

    /// <summary>
    /// Index 0 holds the Spine skeleton child and index 1 the sprite child with its own Animator;
    /// tar points at whichever one OnCreate chose.
    /// </summary>
    public GameObject[] twoChild;
    GameObject tar;

    bool isFly = false;
    /// <summary>
    /// Set on the first tap so that later calls to OnDes return at once.
    /// </summary>
    bool isDes = false;
    RandomStruct myReward;

    #region 字体动物动画相关
    /// <summary>
    /// Holds the SpineCycle delay so ResetVariable can detach it.
    /// </summary>
    TimeDelayData cycleTD;
    #endregion


    /// <summary>
    /// Returns the DOMove duration in seconds for a product id; ids not listed get 3 seconds.
    /// </summary>
    float returnSpeed(int animalID)
    {
        switch (animalID)
        {
            case 1510024:
                return 3f;
            case 1510025:
                return 1.5f;
            case 1510026:
                return 3f;
            case 1510027:
                return 3f;
            case 1510028:
                return 5f;
            case 1510029:
                return 3f;
            case 1510030:
                return 4f;
            case 1510032:
                return 4.5f;
            default:
                return 3f;
        }
    }

    bool JudgeMove(int id)
    {
        for (int i = 0; i < moveID.Length; i++)
        {
            if (moveID[i] == id)
            {
                return true;
            }
        }
        return false;
    }
    //get the sorder layer of building
    float GetBuildingSorderLayer(int _gridId)
    {
        // Integer division drops the last four digits, and odd ids are half a step lower: 123457
        // gives 12 - 0.5 = 11.5, while 123456 gives 12.
        return _gridId / 10000 - (_gridId % 2) * 0.5f;
    }
    void MoveFun(object curId)
    {
        // In friend mode no step is taken and the same cell is retried after delayTime, so
        // wandering resumes once the mode changes.
        if (GameData.curPlayerModel == PlayerModel.FirendModel)
        {
            td = TimeDelay.Delay(delayTime, MoveFun, curGridID);
            return;
        }


        moveTargetID = (int)curId;
        curGridID = (int)curId;
        List<int> nextGrid = new List<int>();

        // Values run from 0 to 99, so about half of the attempts try to move and the rest wait
        // another delayTime.
        int gailv = UnityEngine.Random.Range(0, 100);

        if (gailv < 50)
        {
            int[] nei = new int[4];
            nei = ComUtil.GetCalculateGrid(MapBase.GetGridPosById(curGridID), 1, 1);

            for (int i = 0; i < nei.Length; i++)
            {
                // A neighbour qualifies only if it is a known cell whose terrain type is not 1,
                // whose terrain attribute is 1, that holds no building and that is not the current
                // cell.
                if (GameData.gridItemInfo.ContainsKey(nei[i]) && GameData.gridItemInfo[nei[i]].GetTerrainType() !=1 && GameData.gridItemInfo[nei[i]].GetTerrainAttribute()==1 && !GameData.gridItemInfo[nei[i]].GetBuidingAttribute() && nei[i]!=curGridID)
                {
                    nextGrid.Add(nei[i]);
                }
            }

            if (nextGrid.Count > 0)
            {
                moveTargetID = nextGrid[UnityEngine.Random.Range(0, nextGrid.Count)];

                // The resource manager can refuse the step relative to the reward's own cell; the
                // creature then stays put and tries again after delayTime.
                if (!PlayerDate.Instance.RandomResourcesInstance.JudgeCanMove(moveTargetID, myReward.mGird))
                {
                    td = TimeDelay.Delay(delayTime, MoveFun, curGridID);
                    return;
                }


                Vector3 tarPos = MapBase.GetGridPosById(moveTargetID);
                tarPos = new Vector3(tarPos.x, tarPos.y, this.transform.position.z);

                // Direction is judged from the current world position, and z was kept above so the
                // tween changes only x and y.
                bool isFlip = tarPos.x > this.transform.position.x;
                bool isUp = tarPos.y > this.transform.position.y;

                SetAnimation(isFlip, isUp, tarPos);
            }
        }
        else
        {
            td = TimeDelay.Delay(delayTime, MoveFun, curGridID);
        }

    }

    /// <summary>
    /// Mirrors the skeleton to match the travel direction, loops one animation while tweening to
    /// tarPos over currendSpeed seconds (idle-4 going up, idle-2 going down), then on arrival
    /// switches to idle-3 or idle-1, snaps z to the target cell's depth and schedules the next
    /// MoveFun from the new cell.
    /// </summary>
    void SetAnimation(bool isRight,bool isUp, Vector3 tarPos)
    {
        if (tar == null)
        {
            return;
        }

        if (isRight)
        {
            if (isUp)
            {
                tar.transform.localScale = Vector3.one;
            }
            else
            {
                // Right-and-down and left-and-up both mirror on x; the other two directions keep
                // the normal scale.
                tar.transform.localScale = new Vector3(-1, 1, 1);
            }
        }
        else
        {

            if (isUp)
            {
                tar.transform.localScale = new Vector3(-1, 1, 1);
            }
            else
            {
                tar.transform.localScale = Vector3.one;
            }
        }

        if (isUp)
        {
            tar.GetComponent<SkeletonAnimation>().state.SetAnimation(0, "idle-4", true);
            myMoveTween = this.transform.DOMove(tarPos, currendSpeed).SetEase(Ease.Linear).OnComplete(() =>
            {
                myMoveTween = null;
                tar.GetComponent<SkeletonAnimation>().state.SetAnimation(0, "idle-3", true);
                td = TimeDelay.Delay(delayTime, MoveFun, moveTargetID);
                // z is corrected only after arrival, so during the tween the object keeps the
                // depth of the cell it left.
                this.transform.position = new Vector3(tarPos.x, tarPos.y, GetBuildingSorderLayer(moveTargetID));
            });
        }
        else
        {
            tar.GetComponent<SkeletonAnimation>().state.SetAnimation(0, "idle-2", true); 
            myMoveTween = this.transform.DOMove(tarPos, currendSpeed).SetEase(Ease.Linear).OnComplete(() =>
            {
                 myMoveTween = null;
                tar.GetComponent<SkeletonAnimation>().state.SetAnimation(0, "idle-1", true);
                td = TimeDelay.Delay(delayTime, MoveFun, moveTargetID);
                this.transform.position = new Vector3(tarPos.x, tarPos.y, GetBuildingSorderLayer(moveTargetID));
            });
        }
    }


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Everything here runs only outside friend mode; in friend mode the shown child is hidden
        // every frame and is reactivated below once the mode changes back.
        if (GameData.curPlayerModel != PlayerModel.FirendModel)
        {
            if (tar != null)
            {
                if (tar == twoChild[0])
                {
                    tar.GetComponent<Spine.Unity.SkeletonAnimation>().skeleton.a = colorA;
                }
            }

            if (tar != null)
            {
                if (tar.GetComponent<SpriteRenderer>() != null)
                {
                    if (tar.GetComponent<SpriteRenderer>().sprite != null && tar.GetComponent<BoxCollider2D>()==null)
                    {
                        tar.AddComponent<BoxCollider2D>();
                        // The sprite rect is in pixels; adding 0.2 and scaling by 0.01 turns a
                        // 100×50 sprite into a collider of 1.002×0.502 units. It is added only
                        // once, after a sprite is assigned.
                        tar.GetComponent<BoxCollider2D>().size = new Vector2(tar.GetComponent<SpriteRenderer>().sprite.rect.width + 0.2f, tar.GetComponent<SpriteRenderer>().sprite.rect.height + 0.2f) * 0.01f;
                    }
                }
                else
                {
                    // A skeleton child has no SpriteRenderer, so it gets a collider of default
                    // size.
                    if(tar.GetComponent<BoxCollider2D>() == null)
                    {
                        tar.AddComponent<BoxCollider2D>();
                    }
                }
            }
            if (tar != null)
            {
                if (tar.activeSelf == false)
                {
                    tar.SetActive(true);
                    if (tar == twoChild[1])
                    {
                        tar.SetActive(true);
                        // Fires the trigger named after the current sprite again after
                        // reactivation.
                        tar.GetComponent<Animator>().SetTrigger(tar.GetComponent<SpriteRenderer>().sprite.name + "");
                    }
                }
            }

            if (isFly)
            {
                // Removal needs both conditions: farther than lenth from the spawn cell and more
                // than 10 units from the main camera.
                if (Vector2.Distance(MapBase.GetGridPosById(myReward.mGird), this.transform.position) > lenth && Vector2.Distance(AppMgr.Instance.mainCamera.transform.position, this.transform.position) > 10.0f)
                {
                    PlayerDate.Instance.RandomResourcesInstance.DestroyRandomReward(myReward.mGird,null);
                    ResetVariable();
                    GameObject.Destroy(this.gameObject);
                }
                // Moves along its own up axis at one unit per second, so the heading is the
                // rotation OnCreate gave it.
                this.transform.Translate(Vector3.up * Time.deltaTime, Space.Self);
            }
        }
        else 
        {
            if (tar != null)
            {
                tar.SetActive(false);
            }
        }


    }

    /// <summary>
    /// Prepares the object for a new reward: both children hidden, flags cleared, pending callbacks
    /// cancelled, and any rotation from a flight reset.
    /// </summary>
    void InitVariable()
    {
        twoChild[0].SetActive(false);
        twoChild[1].SetActive(false);
        tar = null;
        isFly = false;
        isDes = false;
        ResetVariable();
        this.transform.eulerAngles = Vector3.zero;
    }

    /// <summary>
    /// Detaches both delay chains and kills the move tween without completing it, so its OnComplete
    /// does not run and cannot schedule another MoveFun.
    /// </summary>
    void ResetVariable()
    {
        if (td != null)
        {
            TimeDelay.DetachTimeDelay(td);
        }

        if (cycleTD != null)
        {
            TimeDelay.DetachTimeDelay(cycleTD);
        }

        if (myMoveTween != null)
        {
            myMoveTween.Kill(false);
            myMoveTween = null;
        }
    }






    #region 字体动物动画
    /// <summary>
    /// Schedules itself again 5 to 9 seconds later (integer Range excludes 10) before queuing
    /// whichever of idle-1 and idle-2 is not current, so the skeleton keeps alternating until
    /// cycleTD is detached.
    /// </summary>
    public void SpineCycle(object o = null)
    {
        int a = UnityEngine.Random.Range(5, 10);
        cycleTD = TimeDelay.Delay(a * 1.0f, SpineCycle,false);
        if (twoChild[0].GetComponent<SkeletonAnimation>().AnimationName == "idle-" + 2)
        {
            twoChild[0].GetComponent<SkeletonAnimation>().AnimationState.AddAnimation(0, "idle-" + 1, true, 0);
        }
        else
        {
            twoChild[0].GetComponent<SkeletonAnimation>().AnimationState.AddAnimation(0, "idle-" + 2, true, 0);
        }
    }
    #endregion

    public void OnCreate(RandomStruct poolMgr, Transform preParent)
    {
        InitVariable();
        myReward = poolMgr;
        int daylightType = 0;
        // A terrain type above 1 selects the second set of product rows (daylightType 1),
        // otherwise the first.
        if (GameData.GetRandomRewardTerrType(myReward.mGird) > 1)
        {
            daylightType = 1;
        }
        else
        {
            daylightType = 0;
        }
        List<randomReward> words = TableMgr.Instance.GetProductinSourcesInfoById(poolMgr.tpye, daylightType);

        int ranA = UnityEngine.Random.Range(0, words.Count);
        if (words[ranA].SpineUse == 0)
        {
            SkeletonDataAsset skeletonDataA = Resources.Load<SkeletonDataAsset>("Comm/RandomReward/" + words[ranA].productName);
            SkeletonAnimation skeletonA = twoChild[0].GetComponent<SkeletonAnimation>();
            skeletonA.skeletonDataAsset = skeletonDataA;

            // Integer Range excludes the upper bound, so this is idle-1 or idle-2; type 3 always
            // starts on idle-1.
            string aniName = "idle-"+ UnityEngine.Random.Range(1, 3);
            if (myReward.tpye == 3)
            {
                aniName = "idle-" + 1;
            }
            if (myReward.tpye == 2)
            {
                // Type 2 skeletons are initialised without an animation, and OnDes later plays
                // working on them.
                skeletonA.Initialize(false);
            }
            else
            {
                skeletonA.Initialize(true);
                skeletonA.state.SetAnimation(0, aniName, true);
                
                if (words[ranA].productId == 150019)
                {
                    SpineCycle();
                }


            }
            tar = twoChild[0];
            twoChild[1].SetActive(false);
        }
        else if(words[ranA].SpineUse == 1)
        {
            twoChild[1].GetComponent<SpriteRenderer>().sprite = ComUtil.GetSpriteForGameFile_AtlasBySpriteName(words[ranA].productId+"");
            tar = twoChild[1];
            twoChild[0].SetActive(false);
            twoChild[1].GetComponent<Animator>().SetTrigger(words[ranA].productId + "");
        }

        if (tar != null)
        {
            tar.SetActive(true);
        }
        // Placed at the cell first. Products other than 150023 then take their z from the cell's
        // depth, while 150023 keeps this z, draws its sprite at sorting order 105 and shows the
        // shadow.
        this.transform.position = MapBase.GetGridPosById(myReward.mGird);

        if (words[ranA].productId != 150023)
        {
            twoChild[1].GetComponent<SpriteRenderer>().sortingOrder = 0;
            shadow.SetActive(false);
            this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, GetBuildingSorderLayer(myReward.mGird));
        }
        else
        {
            twoChild[1].GetComponent<SpriteRenderer>().sortingOrder = 105;
            twoChild[1].GetComponent<Animator>().SetTrigger(words[ranA].productId + "");
            shadow.SetActive(true);
        }

        this.transform.SetParent(preParent);

        if (words[ranA].fly == 1)
        {
            isFly = true;
            // Integer Range excludes the upper bound, so the target lies 0 or 1 unit below the
            // camera and between 2 units left and 1 unit right of it.
            Vector3 flyTarget = Camera.main.transform.position + Vector3.up * UnityEngine.Random.Range(-1, 1) + Vector3.right * UnityEngine.Random.Range(-2, 2);
            Vector3 disTar = new Vector3(flyTarget.x - this.transform.position.x, flyTarget.y - this.transform.position.y, 0);
            // Doubled so the reward has to fly past the target before Update can remove it.
            lenth = Vector2.Distance(flyTarget, this.transform.position) * 2;
            // Vector3.Angle is unsigned, so the sign is chosen here: a target on the right needs a
            // negative z turn of the up axis, and one on the left a positive turn.
            if (flyTarget.x > this.transform.position.x)
            {
                this.transform.eulerAngles = new Vector3(0, 0, -Vector3.Angle(Vector3.up, disTar));
            }
            else
            {
                this.transform.eulerAngles = new Vector3(0, 0, Vector3.Angle(Vector3.up, disTar));
            }

            // Puts the flying reward on the BuildingEffect sorting layer through the child's
            // MeshRenderer.
            tar.GetComponent<MeshRenderer>().sortingLayerName = "BuildingEffect";
        }
        else
        {
            if (words[ranA].buildingType == 1 && JudgeMove(words[ranA].productId))
            {
                currendSpeed = returnSpeed(words[ranA].productId);
                moveTargetID = myReward.mGird;
                curGridID = myReward.mGird;

                // The first move attempt comes delayTime seconds after creation.
                td = TimeDelay.Delay(delayTime, MoveFun, myReward.mGird);
            }
        }
    }

    public void OnDes()
    {
        if (isDes == false)
        {
            SoundMgr.Instance.PlayOneShot("tapanimal");
        }
        else
        {
            return;
        }
        isDes = true;
        // Type 2 with the skeleton shown plays working once and waits 0.25 s in delayShow before
        // the destroy trigger and particles; other rewards get both at once.
        if (myReward.tpye == 2 && twoChild[0].activeSelf==true)//说明是骨骼动画
        {
            twoChild[0].GetComponent<SkeletonAnimation>().state.SetAnimation(0, "working", false);
            Invoke("delayShow", 0.25f);
        }
        else
        {
            PlayAnima();
            rewardPrefab a = EntranceSceneCtrl.Instance.simplePool.GetGo<rewardPrefab>();
            a.PlayFun(tar.transform.position);
        }
    }

    /// <summary>
    /// Stops the flight so Update no longer moves or removes the object, and disables the sprite
    /// child's Animator before the root Animator plays Des.
    /// </summary>
    void PlayAnima()
    {
        isFly = false;
        if (twoChild[1].activeSelf)
        {
            twoChild[1].GetComponent<Animator>().enabled = false;
        }
        this.GetComponent<Animator>().SetTrigger("Des");
    }

    void delayShow()
    {
        this.GetComponent<Animator>().SetTrigger("Des");
        rewardPrefab a = EntranceSceneCtrl.Instance.simplePool.GetGo<rewardPrefab>();
        a.PlayFun(tar.transform.position);
    }

    /// <summary>
    /// Passes the current position to DestroyRandomReward, while the fly-away removal in Update
    /// passes null.
    /// </summary>
    public void eventDes()
    {
        PlayerDate.Instance.RandomResourcesInstance.DestroyRandomReward(myReward.mGird, this.transform.position);
        ResetVariable();
        GameObject.Destroy(this.gameObject);
    }
    /// <summary>
    /// Destroys the object and its pending callbacks without calling the resource manager.
    /// </summary>
    public void DestroyWithoutAnimation() 
    {
        ResetVariable();
        GameObject.Destroy(this.gameObject);
    }
}
