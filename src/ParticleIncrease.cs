/*
 * Adjusts one particle system's emission and main settings from a score, using data set on the
 * component. ownParticleIncreaseType lists which properties to change, and startValue, floatValue
 * and intValue hold the per-score factors. Optimize cuts the system to one particle and sets
 * isOptimized so callers can skip repeating it.
 */
using UnityEngine;

public class ParticleIncrease : MonoBehaviour {

    public ParticleSystem ownParticleSystem;

    public ParticleIncreaseType[] ownParticleIncreaseType;
    public int startValue;
    public float[] floatValue;
    public int[] intValue;
    
    public bool isOptimized;
    
	public void Optimize()
    {
        isOptimized = true;

        // The module structs write straight through to the particle system, so they need no
        // assigning back.
        var main = ownParticleSystem.main;
        ParticleSystem.EmissionModule emit = ownParticleSystem.emission;
        main.maxParticles = 1;
        // Only a system that already emits over time is set to one per second, and a zero rate
        // stays zero.
        if (emit.rateOverTime.constant > 0)
        {
            emit.rateOverTime = 1;
        }
    }

    public void Increase(int _score)
    {
        var main = ownParticleSystem.main;
        ParticleSystem.EmissionModule emit = ownParticleSystem.emission;
        ParticleSystem.MinMaxCurve startSize = main.startSize;

        int length = ownParticleIncreaseType.Length;
        for (int i = 0; i < length; i++)
        {
            switch (ownParticleIncreaseType[i])
            {
                case ParticleIncreaseType.eNone:
                    // eNone ends the whole loop, so any types listed after it are ignored.
                    return;

                case ParticleIncreaseType.eRateOverTime:
                    // With startValue 2, factor 0.5 and score 10, the rate is 1+2+5 = 8 per
                    // second, held within 0..200.
                    emit.rateOverTime = Mathf.Clamp(1 + startValue + _score * floatValue[0], 0, 200);
                    break;
                case ParticleIncreaseType.eMaxParticles:
                    if (intValue.Length != 0)
                    {
                        // intValue takes precedence over floatValue; score 4 with intValue[0] = 3
                        // gives 13 particles.
                        main.maxParticles = 1 + (_score * intValue[0]);
                    }
                    else if (floatValue.Length != 0)
                    {
                        main.maxParticles = 1 + Mathf.RoundToInt(_score * floatValue[0]);
                    }
                    break;
                case ParticleIncreaseType.eStartLifeTime:
                    main.startLifetime = new ParticleSystem.MinMaxCurve(1 + _score * floatValue[0], 1 + _score * floatValue[1]);
                    break;
                case ParticleIncreaseType.eStartSize:
                    startSize.constant = 1 + _score * floatValue[0];
                    main.startSize = startSize;
                    break;
                case ParticleIncreaseType.eStartSizeMinMax:
                    startSize.constantMin = 1 + _score * floatValue[0];
                    startSize.constantMax = 1 + _score * floatValue[1];
                    main.startSize = startSize;
                    break;
                case ParticleIncreaseType.eBurstMinMax:
                    ParticleSystem.Burst[] arrBurst = new ParticleSystem.Burst[1];
                    if (intValue.Length != 0)
                    {
                        // Each count is 1 plus score times its factor. Convert.ToInt16 throws
                        // OverflowException above 32767, and an empty intValue sets no burst.
                        arrBurst[0].minCount = System.Convert.ToInt16(1 + _score * intValue[0]);
                        arrBurst[0].maxCount = System.Convert.ToInt16(1 + _score * intValue[1]);
                        emit.SetBursts(arrBurst);
                    }
                    break;
            }
        }
    }
}
