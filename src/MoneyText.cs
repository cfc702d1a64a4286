/*
 * Shows the player's money as text, saves each new amount to DataManager, and plays a particle
 * effect whose emission rate grows with the amount.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoneyText : MonoBehaviour
{
    public ParticleSystem moneyParticleSystem;

    public Text moneyText;
    
    int curMoney;

    private void Awake()
    {
        curMoney = DataManager.Instance.Money;

        moneyText.text = curMoney.ToString();
    }

    public void OnMoneyChange(int _money)
    {
        moneyText.text = _money.ToString();
        curMoney = _money;
        DataManager.Instance.Money = curMoney;

        var emission = moneyParticleSystem.emission;
        // The rate is clamped between 10 and 50, so 5 money gives 10 per second and 300 gives 50.
        emission.rateOverTime = new ParticleSystem.MinMaxCurve(Mathf.Clamp(curMoney, 10, 50));
        moneyParticleSystem.Play();
    }
}
