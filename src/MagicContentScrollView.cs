using System.Collections.Generic;
using UnityEngine;

public class MagicContentScrollView : MonoBehaviour
{
    public UIManager uiManager;
    public List<MagicContent> magicContentList;
    public int targetIndex;

    private void Start()
    {
        for (int i = 0; i < magicContentList.Count; i++) // one scroll per MagicType, in the enum's order (ePlus last)
        {
            magicContentList[i].Init(uiManager, i, 100, (MagicType)i);
            magicContentList[i].UnTargeting();
        }
        magicContentList[targetIndex].Targeting();
    }

    public void SetTarget(int _index) // the scroll moves its target to scroll _index
    {
        magicContentList[targetIndex].UnTargeting();
        targetIndex = _index;
        magicContentList[targetIndex].Targeting();
    }
}
