/*
 * Base for score-driven particle effects. Setting OwnScore stores the value and then calls the
 * virtual OnOwnScoreChange hook, which subclasses override to switch on and grow particle stages.
 * Awake turns every listed particle object on, and OnEnable turns them all off.
 */
using System.Collections.Generic;
using UnityEngine;

public class Magic : MonoBehaviour {

    public List<ParticleSystem> particleList;
    public MagicContentInfo info;
    public int particleCount;
    protected bool isMagicOptimize;

    private int ownScore;
    public int OwnScore
    {
        get { return ownScore; }
        set
        {
            ownScore = value;
            OnOwnScoreChange(value);
        }
    }

    protected virtual void Awake()
    {
        for (int i = 0; i < particleList.Count; i++)
        {
            particleList[i].gameObject.SetActive(true);
        }
    }

    protected virtual void OnEnable()
    {
        for (int i = 0; i < particleList.Count; i++)
        {
            particleList[i].gameObject.SetActive(false);
        }
    }

    public virtual void OnOwnScoreChange(int _ownScore)
    { }

    public void Clear()
    {
        // Starts at 1, so the first particle object keeps its current state.
        for (int i = 1; i < particleList.Count; i++)
        {
            particleList[i].gameObject.SetActive(false);
        }
    }
}
