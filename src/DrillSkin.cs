/*
 * Controls one drill skin: shows or hides its object, switches a Fewer particle object on and off,
 * and sets the spark emission rate to 150 or 0. Initialize caches both emission modules and must
 * run before any sparkle call.
 */
using UnityEngine;
using QuadaNia;
using QuadaNia.Actions;

public class DrillSkin : MonoBehaviour
{
    [SerializeField]
    private ParticleSystem sparkParticle;
    [SerializeField]
    private ParticleSystem fewerParticle;
    ParticleSystem.EmissionModule sparkEmitter;
    ParticleSystem.EmissionModule fewerEmitter;

    public void Initialize()
    {
        sparkEmitter = sparkParticle.emission;
        fewerEmitter = fewerParticle.emission;
    }

    public void SetActive()
    {
        gameObject.SetActive(true);
    }

    public void Deactive()
    {
        gameObject.SetActive(false);
    }

    public void ActivateFewer()
    {
        fewerParticle.gameObject.SetActive(true);
    }

    public void SetActiveSparkle(bool isActive)
    {
        // The rate is written through the cached module, which drives sparkParticle.
        sparkEmitter.rateOverTime = isActive?150:0;
    }

    public void ActivateSparkle()
    {
        sparkEmitter.rateOverTime = 150;
    }

    public void DeactivateFewer()
    {
        fewerParticle.gameObject.SetActive(false);
    }

    public void DeactivateSparkle()
    {
        sparkEmitter.rateOverTime = 0;
    }
}
