/*
 * Shows the current score as UI text, updated through GameManager's onScoreChange event, and fades
 * the text in each time it is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ScoreText : MonoBehaviour
{
    public RectTransform ownTransform;
    public Text ownText;

    private void Awake()
    {
        // Subscribing in Awake requires GameManager.Instance to exist before this object wakes.
        GameManager.Instance.onScoreChange += OnScoreChange;
    }
    private void OnEnable()
    {
        // Alpha starts at 0 so DOFade can raise it to 1 on each enable.
        ownText.color = new Color32( 200, 200, 200, 0);
        ownText.DOFade(1.0f, 0.5f);
    }

    void OnScoreChange( int _score )
    {
        ownText.text = _score.ToString();
    }

}
