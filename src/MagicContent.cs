using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class MagicContentInfo // 마법 콘텐츠 정보
{
    public int id; // 해당 마법 콘텐츠에 할당 된 마법 아이디
    public MagicType[] magicTypes; // 해당 마법 콘텐츠의 원조가 되는 마법들을 열거형 배열로 관리
    public int topScore; // 해당 마법의 최고 점수
    
    public MagicContentInfo(int _id, int _topScore, params MagicType[] _magicTypes)
    {
        id = _id;
        magicTypes = _magicTypes;
        topScore = _topScore;
    }
}

public class MagicContent : MonoBehaviour
{
    public RectTransform ownTransform; // 본인의 트랜스폼
    public MagicContentInfo magicContentInfo; // 해당 마법 콘텐츠의 정보
    public Text ownLevelText; // 본인의 레벨을 표시하는 텍스트
    public Button ownButton; // 본인의 버튼 이미지
    public RectTransform popup; // 마법 콘텐츠가 타겟일 시, 동작을 수행하는 팝업
    public Sprite[] scrollSprites; // 마법 콘텐츠가 타겟일 시, 버튼에 표시될 이미지들 (테두리 반짝임)
    public Sprite[] magicSprites; // 조합에 쓰이는 마법 이미지들
    public Image[] magicImages; // 해당 마법 콘텐츠를 표시하는 슬롯 이미지들
    public Image lockImage; // 해당 마법 콘텐츠가 잠겨있음을 표시하는 이미지

    UIManager uiManager;
    
    private void Awake()
    {
        magicContentInfo = new MagicContentInfo(-1, 100, null);
    }

    public void CheckHaving() // 보유 여부 체크
    {
        if (DataManager.Instance.magicDic.ContainsKey(magicContentInfo.id)) // 해당 마법을 가지고 있다면,
        {
            if (DataManager.Instance.magicScoreDic.ContainsKey(magicContentInfo.id)) // 만약 점수 딕셔너리에도 있다면,
            {
                ownLevelText.text = "Lv. " + DataManager.Instance.magicScoreDic[magicContentInfo.id].ToString(); // 해당 마법의 레벨을 표시해준다.
            }
            else // 점수 딕셔너리에는 없는 채로 가지고 있었다면 (중도 탈퇴 후 마법만 보유중이라면)
            {
                ownLevelText.text = "Lv. " + 0; // 0으로 초기화
            }

            lockImage.gameObject.SetActive(false); // 잠김 표시는 해제해준다.
        }
        else // 해당 마법을 가지고 있지 않다면,
        {
            ownLevelText.text = string.Empty; // 레벨 표시는 비워두고,
            if (magicContentInfo.magicTypes[0] != MagicType.ePlus) // 해당 마법이 기본 마법이 아니라면, (잠긴 스크롤이라면)
            {
                lockImage.gameObject.SetActive(true); // 잠김 표시해준다.
            }
            else // 해당 마법이 기본 마법이라면,
            {
                lockImage.gameObject.SetActive(false); // 기본마법은 잠김 표시를 제외해준다.
            }
        }
    }

    public void Init(UIManager _uiMgr, int _id, int _topScore, params MagicType[] _magicTypes) // 초기화 함수
    {
        uiManager = _uiMgr; // 전역 변수 할당
        magicContentInfo.id = _id;
        magicContentInfo.topScore = _topScore;
        magicContentInfo.magicTypes = _magicTypes;

        CheckHaving(); // 보유 여부 체크

        switch (magicContentInfo.magicTypes.Length) // 해당 콘텐츠에 할당된 마법의 개수부터 체크
        {
            case 0:
                return; // 만약 0이라면 처리 안함, 보통은 이럴일 없음.
            case 1:
                magicImages[0].sprite = magicSprites[(int)_magicTypes[0]]; // 1개 (일반 마법)이라면, 해당 마법을 세팅
                magicImages[0].SetNativeSize();
                magicImages[0].GetComponent<RectTransform>().anchoredPosition = new Vector2(0, magicSprites[(int)_magicTypes[0]].bounds.extents.y * 24f); // 이미지 자체 픽셀에 따른 크기 조절
                magicImages[1].gameObject.SetActive(false); // 두번째 슬롯은 비활성화.
                break;
            case 2:
                magicImages[0].sprite = magicSprites[(int)_magicTypes[0]]; // 2개 (조합 마법)이라면, 해당 마법들을 순서대로 동시에 세팅
                magicImages[1].sprite = magicSprites[(int)_magicTypes[1]];
                magicImages[0].SetNativeSize();
                magicImages[1].SetNativeSize();
                // 이미지 자체 픽셀에 따른 크기 조절
                magicImages[0].GetComponent<RectTransform>().anchoredPosition = new Vector2(-magicSprites[(int)_magicTypes[0]].bounds.extents.x * 50f, magicSprites[(int)_magicTypes[0]].bounds.extents.y * 20f);
                magicImages[1].GetComponent<RectTransform>().anchoredPosition = new Vector2(magicSprites[(int)_magicTypes[1]].bounds.extents.x * 50f, magicSprites[(int)_magicTypes[1]].bounds.extents.y * 20f);
                magicImages[0].GetComponent<RectTransform>().sizeDelta *= 0.5f;
                magicImages[1].GetComponent<RectTransform>().sizeDelta *= 0.5f; 
                break;
        }
    }

    public void Targeting() // 타겟팅 시
    {
        ownButton.image.color = new Color(1, 1, 1, 1); // 타겟팅 된 마법 콘텐츠는 불투명하게

        if (lockImage.gameObject.activeSelf) // 잠금 해제되어있지 않은 마법일 경우,
        {
            GameManager.Instance.SetMagic(magicContentInfo, false); // 타겟팅 한 이 마법으로 세팅
            ownButton.image.color = new Color(1, 1, 1, 0.2f); // 반투명도로
        }
        else if (DataManager.Instance.magicDic.ContainsKey(magicContentInfo.id)) // 해당 마법을 가지고 있다면,
        {
            GameManager.Instance.SetMagic(magicContentInfo, false); // 타겟팅 한 이 마법으로 세팅
        }
        else // 마법을 가지지 않은 슬롯일 경우,
        {
            GameManager.Instance.SetMagic(null, false); // 세팅된 마법을 초기화
        }

        StartCoroutine("ScrollAnimation");
    }

    public void UnTargeting() // 해제 시
    {
        ownButton.image.color = new Color(1, 1, 1, 0.2f); // 타겟팅되어있지 않으면 마법 콘텐츠는 반투명도로 온오프
        ownButton.image.sprite = scrollSprites[0]; // 반짝임 이미지 초기화
        StopCoroutine("ScrollAnimation");
    }

    IEnumerator ScrollAnimation() // 타겟팅된 마법 콘텐츠의 버튼 이미지를 테두리 반짝임
    {
        WaitForSeconds waitSec = new WaitForSeconds(.1f);
        int nowAni = 0; // 현재 반짝임 스프라이트 이미지 순서를 트래킹하는 변수
        while(true)
        {
            ownButton.image.sprite = scrollSprites[nowAni];
            yield return waitSec;
            nowAni++;
            if(nowAni>=scrollSprites.Length)
            {
                nowAni = 0; // 0번째로 되돌리기
            }
        }
    }

    public void OnMagicButtonClick() // 마법 버튼 클릭 시,
    {
        if (uiManager.mainUI.magicContentScrollView.targetIndex != uiManager.mainUI.magicContentScrollView.magicContentList.Count - 1 // 더하기 슬롯이 가운데가 아니고
            && uiManager.mainUI.magicContentScrollView.targetIndex != magicContentInfo.id) // 타겟가 아닌 슬롯이라면, 당연히 작동 되면 안됨.
        {
            return;
        }

        if (magicContentInfo.magicTypes[0] == MagicType.ePlus) // 더하기가 타겟 슬롯이라면,
        {
            uiManager.combineMagicUI.gameObject.SetActive(true); // 마법 제작 진입
        }
        else if (DataManager.Instance.magicDic.ContainsKey(magicContentInfo.id)) // 나머지 마법 슬롯을 가지고, 타겟시 버튼을 누르면 상호작용
        {
            GameManager.Instance.SetMagic(magicContentInfo, false); // 마법 시전
        }
        else
        {
            uiManager.mainUI.magicPopup.gameObject.SetActive(true); // 그 외, (일반 마법 슬롯이지만 미소유 상태일 경우 더하기처럼 팝업 표시)
            uiManager.mainUI.magicPopup.Init(this); 
            uiManager.mainUI.magicPopup.Activate();
        }
    }
}
