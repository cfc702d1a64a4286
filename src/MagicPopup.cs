/*
 * Shows a MagicContent's magic images on a popup and opens it by tweening its width from zero to
 * full over half a second. Init needs the content to have at least as many images as the popup.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class MagicPopup : MonoBehaviour
{
    public RectTransform ownTransform;
    public Image[] magicImages;

    MagicContent magicContent;

    public void Init(MagicContent _magicContent)
    {
        magicContent = _magicContent;
        for (int i = 0; i < magicImages.Length; i++) // the content's magic sprites on the popup's images
        {
            magicImages[i].sprite = magicContent.magicImages[i].sprite;
            magicImages[i].gameObject.SetActive(magicContent.magicImages[i].gameObject.activeSelf);
        }
    }

    public void Activate()
    {
        ownTransform.localScale = new Vector3(0.0f, 1.0f, 1.0f);
        ownTransform.DOScaleX(1.0f, 0.5f).SetEase(Ease.InExpo);
    }
}
