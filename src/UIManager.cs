/*
 * Holds the main UI parts and hands each money change on to the money text.
 */
using UnityEngine;

public class UIManager : MonoBehaviour
{
    public MoneyText moneyText;
    public MainUI mainUI;
    public RectTransform combineMagicUI;

    public void OnMoneyChange(int _money)
    {
        moneyText.OnMoneyChange(_money);
    }
}
