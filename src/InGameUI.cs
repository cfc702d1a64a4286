/*
 * Fades the score text in while the game is played and out on stand-by or rest, reacting to state
 * events from the GameManager singleton, which it subscribes to on wake.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class InGameUI : MonoBehaviour
{
    public ScoreText scoreText;
    public Text checkStateText;

    private void Awake ()
    {
        // GameManager.Instance must already be set when this Awake runs, or this line throws.
        GameManager.Instance.onScoreChange += OnScoreChange;
        GameManager.Instance.onGameStateChange += OnGameStateChange;
    }

    void OnEnable ()
    {
        scoreText.gameObject.SetActive (true);
    }

    void OnGameStateChange (GameState _gameState)
    {
        // Any state not listed leaves the text's current fade untouched.
        switch (_gameState) {
            case GameState.eStandBy:
                scoreText.ownText.DOFade (0, 0.5f).SetEase (Ease.InOutQuad);
                break;

            case GameState.eGame:
                scoreText.ownText.DOFade (1, 0.5f).SetEase (Ease.InOutQuad);
                break;

            case GameState.eRest:
                scoreText.ownText.DOFade (0, 0.5f).SetEase (Ease.InOutQuad);
                break;
        }
    }

    void OnScoreChange (int _score)
    {
    }
}
