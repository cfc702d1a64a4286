/*
 * Holds the main screen's scroll view and magic popup for other scripts to reach.
 */
using UnityEngine;

public class MainUI : MonoBehaviour
{
    public MagicContentScrollView magicContentScrollView;
    public MagicPopup magicPopup;
}
