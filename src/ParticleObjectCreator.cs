/*
 * Keeps a pool of fifteen ParticleObjects. Awake builds them, stopped, under
 * particleParentTransform and queues them. Create takes one from the queue, shows it at the given
 * point and lists it as active until its Deactivate returns it.
 */
using System.Collections.Generic;
using UnityEngine;

public class ParticleObjectCreator : MonoBehaviour {

    public ParticleObject prParticleObject;
    public Transform particleParentTransform;

    public List<ParticleObject> particleObjectList;
    public Queue<ParticleObject> particleObjectQueue;

    private void Awake()
    {
        
        particleObjectQueue = new Queue<ParticleObject>();
        particleObjectList = new List<ParticleObject>();

        for(int i = 0; i < 15; i++)
        {
            ParticleObject temp = Instantiate(prParticleObject);
            temp.Create(this);
            temp.GetComponent<Transform>().SetParent(particleParentTransform);
            particleObjectQueue.Enqueue(temp);
        }
        
    }

    public void Create(Vector2 _pos)
    {
        // With the queue empty the request is dropped, and the pool stays at fifteen.
        if (particleObjectQueue.Count <= 0)
        {
            return;
        }

        ParticleObject particle = particleObjectQueue.Dequeue();
        particle.gameObject.SetActive(true);
        particle.Activate(_pos);
        particleObjectList.Add(particle);
    }
}
