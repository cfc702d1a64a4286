/*
 * A rating popup that animates itself in whenever it is enabled and responds to two buttons.
 * OnEnable resets every graphic to transparent and collapses the panel's width, then fades in a
 * dark backdrop while stretching the panel back out over half a second. Only when that stretch
 * completes does UIAction fade in the star, text and buttons. Yes pulses its button, plays a sound
 * and opens the store page, while No pulses and then deactivates the panel object.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class RatePopup : MonoBehaviour
{
    public Image foregroundImage;
    public RectTransform ownTransform;
    public Image starImage;
    public Text rateText;
    public Button yesButton;
    public Button noButton;
    public Text yesButtonText;
    public Text noButtonText;

    private void OnEnable()
    {
        // The backdrop catches clicks so controls behind the popup cannot be pressed while it
        // shows.
        foregroundImage.raycastTarget = true;
        foregroundImage.color = new Color(0.0f, 0.0f, 0.0f, 0.0f);
        starImage.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
        rateText.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
        yesButton.image.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
        noButton.image.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
        yesButtonText.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
        noButtonText.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);

        // Zero X scale gives DOScaleX something to grow from; the button scales are reset in case
        // a pulse was interrupted.
        ownTransform.localScale = new Vector3(0.0f, 1.0f, 1.0f);
        yesButton.GetComponent<RectTransform>().localScale = Vector3.one;
        noButton.GetComponent<RectTransform>().localScale = Vector3.one;

        foregroundImage.DOFade(1.0f, 0.5f).SetEase(Ease.InExpo);
        ownTransform.DOScaleX(1.0f, 0.5f).SetEase(Ease.InExpo).OnComplete(() =>
        {
            UIAction();
        });
    }

    private void UIAction()
    {
        // animation
        starImage.DOFade(1.0f, 0.2f).SetEase(Ease.InExpo);
        rateText.DOFade(1.0f, 0.2f).SetEase(Ease.InExpo);
        yesButton.image.DOFade(1.0f, 0.2f).SetEase(Ease.InExpo);
        noButton.image.DOFade(1.0f, 0.2f).SetEase(Ease.InExpo);
        yesButtonText.DOFade(1.0f, 0.2f).SetEase(Ease.InExpo);
        noButtonText.DOFade(1.0f, 0.2f).SetEase(Ease.InExpo);
    }

    private void OnDisable()
    {
        foregroundImage.color = new Color(0.0f, 0.0f, 0.0f, 0.0f);
        // Stops the hidden backdrop from swallowing input.
        foregroundImage.raycastTarget = false;
    }

    public void OnYesButtonClick()
    {
        // animation
        yesButton.GetComponent<RectTransform>().DOScale(1.1f, 0.1f).SetEase(Ease.InExpo).SetLoops(2, LoopType.Yoyo);

        // sound
        AudioManager.Instance.PlayEffect("button", 1f);

        // rating open
        Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_PACKAGE_NAME");
    }

    public void OnNoButtonClick()
    {
        // animation
        noButton.GetComponent<RectTransform>().DOScale(1.1f, 0.1f).SetEase(Ease.InExpo).SetLoops(2, LoopType.Yoyo).OnComplete(() =>
        {
            // Hiding waits until the pulse has finished.
            ownTransform.gameObject.SetActive(false);
        });

        // sound
        AudioManager.Instance.PlayEffect("button", 1f);
    }
}
