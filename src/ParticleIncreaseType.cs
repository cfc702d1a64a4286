/*
 * Lists particle-system settings that can be picked for an increase, plus eNone.
 */
using UnityEngine;

public enum ParticleIncreaseType
{
    eNone,
    eRateOverTime,
    eMaxParticles,
    eStartLifeTime,
    eStartSize,
    eStartSizeMinMax,
    eBurstMinMax
}
