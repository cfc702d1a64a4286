/*
 * A pooled money effect. Init stores the creator it belongs to. Activate places the effect, tweens
 * it over 0.5 s to the money text, refreshes the money display straight away and plays the
 * particles. When the tween completes, it hands the effect back through the creator.
 */
using UnityEngine;
using DG.Tweening;

public class MoneyParticle : MonoBehaviour {

    public Transform ownTransform;
    public ParticleSystem ownParticleSystem;

    private MoneyParticleCreator moneyParticleCreator;

    public void Init(MoneyParticleCreator _creator)
    {
        moneyParticleCreator = _creator;
    }
    
    public void Activate(UIManager _uiMgr, Vector2 _pos, Color _color)
    {
        ownTransform.position = _pos;
        // Keeps the local x and y from the placement but zeroes the local z.
        ownTransform.localPosition = new Vector3(ownTransform.localPosition.x, ownTransform.localPosition.y, 0);
        ownTransform.DOMove(_uiMgr.moneyText.GetComponent<RectTransform>().position, 0.5f).SetEase(Ease.InOutQuad).OnComplete
            (() => 
            {
                Deactivate();
            });
        _uiMgr.OnMoneyChange(DataManager.Instance.Money);

        ownParticleSystem.Play();
    }

    public void Deactivate()
    {
        moneyParticleCreator.Deactivate(this);
    }
}
