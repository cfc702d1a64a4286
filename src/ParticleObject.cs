/*
 * Pooled effect built from several particle systems and owned by a ParticleObjectCreator. Create
 * records the creator and stops every system. Activate moves the object to a point and plays them
 * all. Deactivate stops them, returns the object to the creator's queue and hides it.
 */
using System.Collections.Generic;
using UnityEngine;

public class ParticleObject : MonoBehaviour {

    public ParticleObjectCreator creator;
    public List<ParticleSystem> ownParticleSystemList;
    public Transform ownTransform;

	public virtual ParticleObject Create(ParticleObjectCreator _creator)
    {
        creator = _creator;
        for(int i = 0; i < ownParticleSystemList.Count; i++)
        {
            ownParticleSystemList[i].Stop();
        }

        return this;
    }

    public virtual ParticleObject Activate(Vector2 _pos)
    {
        // The two-argument Vector3 constructor sets z to 0.
        ownTransform.position = new Vector3(_pos.x, _pos.y);
        for (int i = 0; i < ownParticleSystemList.Count; i++)
        {
            ownParticleSystemList[i].Play();
        }

        return this;
    }

    public virtual ParticleObject Deactivate()
    {
        for (int i = 0; i < ownParticleSystemList.Count; i++)
        {
            ownParticleSystemList[i].Stop();
        }
        // Only an object listed as active is requeued, so a second Deactivate cannot queue it
        // twice.
        if(creator.particleObjectList.Contains(this))
        {
            creator.particleObjectList.Remove(this);
            creator.particleObjectQueue.Enqueue(this);
        }
        
        gameObject.SetActive(false);

        return this;
    }
}
