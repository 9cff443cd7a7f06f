/*
 * Pooled particle effect that plays in bursts: after a random 5 to 23 seconds it plays for 4
 * seconds, then waits 20 to 29 seconds and repeats, all chained through Timer.
 */
using UnityEngine;

public class Effect_Sleep : EffectBase {

    ParticleSystem particle;

    public override void InitData(Vector3 _pos)
    {
        base.InitData(_pos);
        particle = transform.GetChild(0).GetComponent<ParticleSystem>();
        particle.Stop();
        Timer.AddDelayFunc(UnityEngine.Random.Range(5, 24), () =>
            {
                PlayerEffect();
            });

    }

    void PlayerEffect() {
        // Unity's null check is also true for a destroyed component, so the chain stops once the
        // particle object is destroyed.
        if (particle == null)
            return;
        particle.Play();
        Timer.AddDelayFunc(4,()=> {
            if (particle == null)
                return;
            particle.Stop();
            Timer.AddDelayFunc(UnityEngine.Random.Range(20, 30), () =>
            {
                PlayerEffect();
            });
        });
    }


    public override void OnDesEffect()
    {
        base.OnDesEffect();
        mSimplePool.DesGo<Effect_Sleep>(this);
    }
}
