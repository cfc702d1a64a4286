/*
 * Pools ten MoneyParticle instances. Awake builds them inactive under moneyParticleTransform and
 * queues them. Activate moves one from the queue to the active list. Deactivate returns it to the
 * queue only after a 2-second delay, during which it stays visible.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MoneyParticleCreator : MonoBehaviour {

    public MoneyParticle prMoneyParticle;
    public UIManager uiManager;
    public Transform moneyParticleTransform;

    public Queue<MoneyParticle> moneyParticleQueue;
    public List<MoneyParticle> moneyParticleList;
    
    private void Awake()
    {
        moneyParticleQueue = new Queue<MoneyParticle>();
        moneyParticleList = new List<MoneyParticle>();

        for (int i = 0; i < 10; i++)
        {
            MoneyParticle temp = Instantiate(prMoneyParticle);
            temp.name = "MoneyParticle_" + i;
            temp.Init(this);
            temp.GetComponent<Transform>().SetParent(moneyParticleTransform);
            temp.gameObject.SetActive(false);
            moneyParticleQueue.Enqueue(temp);
        }
    }

    public void Activate(Vector2 _pos, Color _col)
    {
        // When all ten are out or still waiting on their delayed return, the request is dropped
        // and the pool does not grow.
        if(moneyParticleQueue.Count <= 0)
        {
            return;
        }
            
        MoneyParticle particle = moneyParticleQueue.Dequeue();
        particle.gameObject.SetActive(true);
        particle.Activate(uiManager, _pos,_col);
        moneyParticleList.Add(particle);
    }

    public void Deactivate(MoneyParticle _moneyParticle)
    {
        // Removing from the list at once means a repeated Deactivate for the same particle finds
        // nothing, so it is queued at most once per activation.
        if (moneyParticleList.Contains(_moneyParticle))
        {
            // The coroutine is started by its method name, so renaming DeactivateParticle would
            // stop this call from finding it.
            StartCoroutine("DeactivateParticle", _moneyParticle);

            moneyParticleList.Remove(_moneyParticle);
        }
    }

    IEnumerator DeactivateParticle(MoneyParticle _particle)
    {
        yield return new WaitForSeconds(2.0f);
        _particle.gameObject.SetActive(false);
        moneyParticleQueue.Enqueue(_particle);
    }
}
