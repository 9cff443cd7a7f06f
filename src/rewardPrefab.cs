/*
 * Pooled particle effect shown where a reward is collected. PlayFun moves it to the given
 * position, waits 0.3 s, plays myPar, and 1.2 s later hands itself back to the scene's simple
 * pool. OnUse and OnDes switch the GameObject on and off for the pool.
 */
using System.Collections.Generic;
using UnityEngine;

public class rewardPrefab : MonoBehaviour, IPool
{

    public ParticleSystem myPar;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    System.Collections.IEnumerator desParticle()
    {
        yield return new WaitForSeconds(1.2f);
        EntranceSceneCtrl.Instance.simplePool.DesGo<rewardPrefab>(this.GetComponent<rewardPrefab>());
    }
    System.Collections.IEnumerator playeParticle()
    {
        yield return new WaitForSeconds(0.3f);
        myPar.Play();
        StartCoroutine(desParticle());
    }
    /// <summary>
    /// Does nothing when myPar is unset, including not starting the return to the pool.
    /// </summary>
    public void PlayFun(Vector3 pos )
    {
        if (myPar != null)
        {
            this.transform.position = pos;
            StartCoroutine(playeParticle());
        }
    }

    #region implemented abstract members of IPool
    public void OnCreate(SimplePool poolMgr, PrefabPool pool)
    {
    }

    public void OnUse()
    {
        this.gameObject.SetActive(true);
    }

    public void OnDes()
    {
        this.gameObject.SetActive(false);
    }
    #endregion
}
