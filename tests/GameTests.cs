using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    [Theory]
    [InlineData(MagicType.eFire, 2, 30, 3, 25, "Touch_0")]
    [InlineData(MagicType.eIce, 2, 50, 9, 45, "Touch_1")]
    [InlineData(MagicType.ePoison, 1, 45, 4, 40, "Touch_0")]
    [InlineData(MagicType.eLightning, 1, 60, 5, 55, "Touch_5")]
    [InlineData(MagicType.eLight, 3, 50, 11, 45, "Touch_5")]
    [InlineData(MagicType.eDark, 1, 35, 4, 30, "Touch_0")]
    [InlineData(MagicType.eNature, 1, 25, 3, 20, "Touch_1")]
    [InlineData(MagicType.eRock, 2, 20, 4, 15, "Touch_1")]
    [InlineData(MagicType.eHeart, 2, 20, 3, 15, "Touch_0")]
    public void AChosenMagicShowsItsFirstEffectsAndLightsTheTierItsScoreReaches(MagicType type, int firstEffects, int score, int tier, int tierBase, string sound)
    {
        GameManager gameManager = Scene.Lay().gameManager;
        Magic magic = gameManager.magicList[(int)type];
        gameManager.SetMagic(new MagicContentInfo((int)type, 100, type), false);
        Assert.True(magic.gameObject.activeSelf);
        Assert.Equal(Enumerable.Range(0, firstEffects), Enumerable.Range(0, magic.particleList.Count).Where(i => magic.particleList[i].gameObject.activeSelf));

        string log = Log.Of(() => { gameManager.OnTouch(); gameManager.Score = score; });
        Assert.Equal(GameState.eGame, gameManager.CurGameState);
        Assert.Contains("Sound: " + sound + " (volume 1)", log);
        ParticleSystem lit = magic.particleList[tier];
        Assert.True(lit.gameObject.activeSelf && lit.isPlaying);
        Assert.Equal(1 + score - tierBase, lit.emission.rateOverTime.constant);
        Assert.Equal(1 + (score - tierBase) * 2, lit.main.maxParticles);
    }

    [Fact]
    public void IncreaseGrowsEachKindOfValueWithTheScore()
    {
        ParticleSystem Increase(int score, int startValue, float[] floats, int[] ints, params ParticleIncreaseType[] types)
        {
            var particle = new GameObject("particle", typeof(ParticleSystem), typeof(ParticleIncrease)).GetComponent<ParticleSystem>();
            ParticleIncrease increase = particle.GetComponent<ParticleIncrease>();
            increase.ownParticleSystem = particle;
            increase.startValue = startValue;
            increase.floatValue = floats;
            increase.intValue = ints;
            increase.ownParticleIncreaseType = types;
            increase.Increase(score);
            return particle;
        }
        float[] noFloats = new float[0];
        int[] noInts = new int[0];
        Assert.Equal(15, Increase(4, 2, new[] { 3f }, noInts, ParticleIncreaseType.eRateOverTime).emission.rateOverTime.constant);
        Assert.Equal(200, Increase(100, 2, new[] { 3f }, noInts, ParticleIncreaseType.eRateOverTime).emission.rateOverTime.constant);
        Assert.Equal(0, Increase(10, 2, new[] { -1f }, noInts, ParticleIncreaseType.eRateOverTime).emission.rateOverTime.constant);
        Assert.Equal(7, Increase(3, 0, new[] { 0.4f }, new[] { 2 }, ParticleIncreaseType.eMaxParticles).main.maxParticles);
        Assert.Equal(2, Increase(3, 0, new[] { 0.4f }, noInts, ParticleIncreaseType.eMaxParticles).main.maxParticles);
        ParticleSystem.MinMaxCurve lifetime = Increase(2, 0, new[] { 0.5f, 1f }, noInts, ParticleIncreaseType.eStartLifeTime).main.startLifetime;
        Assert.Equal((2f, 3f), (lifetime.constantMin, lifetime.constantMax));
        Assert.Equal(2, Increase(4, 0, new[] { 0.25f }, noInts, ParticleIncreaseType.eStartSize).main.startSize.constant);
        ParticleSystem.MinMaxCurve size = Increase(2, 0, new[] { 0.5f, 1f }, noInts, ParticleIncreaseType.eStartSizeMinMax).main.startSize;
        Assert.Equal((2f, 3f), (size.constantMin, size.constantMax));
        ParticleSystem.Burst burst = Increase(2, 0, noFloats, new[] { 1, 3 }, ParticleIncreaseType.eBurstMinMax).emission.GetBurst(0);
        Assert.Equal((3, 7), (burst.minCount, burst.maxCount));
        ParticleSystem stopped = Increase(4, 2, new[] { 3f }, noInts, ParticleIncreaseType.eNone, ParticleIncreaseType.eRateOverTime);
        Assert.Equal(new ParticleSystem.MinMaxCurve(10f), stopped.emission.rateOverTime);
    }

    [Fact]
    public void ClearHidesEveryEffectButTheFirst()
    {
        GameManager gameManager = Scene.Lay().gameManager;
        gameManager.SetMagic(new MagicContentInfo(0, 100, MagicType.eFire), false);
        gameManager.Score = 10;
        Magic fire = gameManager.magicList[0];
        Assert.Equal(3, fire.particleList.Count(particle => particle.gameObject.activeSelf));
        fire.Clear();
        Assert.Equal(new[] { fire.particleList[0] }, fire.particleList.Where(particle => particle.gameObject.activeSelf));
    }

    [Fact]
    public void ScoreTextShowsEachScoreAndFadesInWhenEnabled()
    {
        Scene scene = Scene.Lay();
        Text text = scene.scoreText.ownText;
        Assert.Equal(new Color(200 / 255f, 200 / 255f, 200 / 255f, 0), text.color);
        Engine.Step(0.25f);
        Assert.Equal(0.5f, text.color.a, 3);
        Engine.Step(0.25f);
        Assert.Equal(1, text.color.a);
        scene.gameManager.Score = 12;
        Assert.Equal("12", text.text);
        scene.gameManager.Score = 13;
        Assert.Equal("13", text.text);
    }

    [Fact]
    public void InGameUIFadesTheScoreOutInStandByAndRestAndInDuringPlay()
    {
        Scene scene = Scene.Lay();
        Engine.Step(0.5f);
        Text text = scene.scoreText.ownText;
        var alphas = new List<float>();
        foreach (GameState state in new[] { GameState.eStandBy, GameState.eGame, GameState.eRest, GameState.eGameOver })
        {
            scene.gameManager.CurGameState = state;
            Engine.Step(0.25f);
            alphas.Add(text.color.a);
            Engine.Step(0.25f);
            alphas.Add(text.color.a);
        }
        Assert.Equal(new[] { 0.5f, 0, 0.5f, 1, 0.5f, 0, 0, 0 }, alphas);
    }

    [Fact]
    public void ScrollMenuHasAScrollPerMagicTypeWithItsSpritesAndLevelOrLock()
    {
        DataManager.Instance.magicDic[1] = new MagicContentInfo(1, 100, MagicType.eIce);
        DataManager.Instance.magicScoreDic[1] = 4;
        DataManager.Instance.magicDic[2] = new MagicContentInfo(2, 100, MagicType.ePoison);
        try
        {
            Scene scene = Scene.Lay();
            MagicContent content = scene.scrollView.magicContentList[3];
            content.Init(scene.uiManager, 3, 100, MagicType.eFire, MagicType.eIce);
            Assert.Equal(new[] { content.magicSprites[0], content.magicSprites[1] }, content.magicImages.Select(image => image.sprite));
            Assert.All(content.magicImages, image => Assert.True(image.gameObject.activeSelf));
            Assert.Equal(new Vector2(32, 32), content.magicImages[0].GetComponent<RectTransform>().sizeDelta);
            Assert.Equal(new[] { (-16.0, 6.4), (16.0, 6.4) }, content.magicImages.Select(image => image.GetComponent<RectTransform>().anchoredPosition).Select(p => (System.Math.Round(p.x, 3), System.Math.Round(p.y, 3))));

            Engine.Step(0.1f);
            List<MagicContent> contents = scene.scrollView.magicContentList;
            Assert.Equal(11, contents.Count);
            for (int i = 0; i < contents.Count; i++)
            {
                Assert.Equal(i, contents[i].magicContentInfo.id);
                Assert.Equal(new[] { (MagicType)i }, contents[i].magicContentInfo.magicTypes);
                Assert.Same(contents[i].magicSprites[i], contents[i].magicImages[0].sprite);
                Assert.Equal(new Vector2(64, 64), contents[i].magicImages[0].GetComponent<RectTransform>().sizeDelta);
                Assert.False(contents[i].magicImages[1].gameObject.activeSelf);
            }
            Assert.Equal(new[] { "", "Lv. 4", "Lv. 0", "" }, new[] { 0, 1, 2, 10 }.Select(i => contents[i].ownLevelText.text));
            Assert.Equal(new[] { true, false, false, false }, new[] { 0, 1, 2, 10 }.Select(i => contents[i].lockImage.gameObject.activeSelf));
        }
        finally
        {
            DataManager.Instance.magicDic.Clear();
            DataManager.Instance.magicScoreDic.Clear();
        }
    }

    [Fact]
    public void TheTargetedScrollSparklesAndPreviewsItsMagicWhileTheOthersDim()
    {
        DataManager.Instance.magicDic[1] = new MagicContentInfo(1, 100, MagicType.eIce);
        try
        {
            Scene scene = Scene.Lay();
            Engine.Step(0.1f);
            List<MagicContent> contents = scene.scrollView.magicContentList;
            List<Magic> magics = scene.gameManager.magicList;
            Assert.Equal(new[] { magics[0] }, scene.gameManager.curMagicList);
            Assert.Equal(0.2f, contents[0].ownButton.image.color.a); // a locked magic is previewed dimmed

            scene.scrollView.SetTarget(1);
            Assert.Equal(new[] { magics[1] }, magics.Where(magic => magic != null && magic.gameObject.activeSelf));
            Assert.Equal(new[] { 0.2f, 1, 0.2f }, contents.Take(3).Select(content => content.ownButton.image.color.a));
            Assert.Same(contents[0].scrollSprites[0], contents[0].ownButton.image.sprite);
            var sparkle = new List<Sprite> { contents[1].ownButton.image.sprite };
            for (int i = 0; i < 3; i++)
            {
                Engine.Step(0.1f);
                sparkle.Add(contents[1].ownButton.image.sprite);
            }
            Assert.Equal(contents[1].scrollSprites.Append(contents[1].scrollSprites[0]), sparkle);

            scene.scrollView.SetTarget(10);
            Assert.Empty(scene.gameManager.curMagicList);
            Assert.DoesNotContain(magics, magic => magic != null && magic.gameObject.activeSelf);
            Engine.Step(0.1f);
            Assert.Same(contents[1].scrollSprites[0], contents[1].ownButton.image.sprite);
        }
        finally
        {
            DataManager.Instance.magicDic.Clear();
        }
    }

    [Fact]
    public void ATapOnTheTargetedScrollCastsOwnedMagicOrOpensAPopup()
    {
        DataManager.Instance.magicDic[1] = new MagicContentInfo(1, 100, MagicType.eIce);
        try
        {
            Scene scene = Scene.Lay();
            Engine.Step(0.1f);
            List<MagicContent> contents = scene.scrollView.magicContentList;
            MagicPopup popup = scene.uiManager.mainUI.magicPopup;
            contents[3].OnMagicButtonClick();
            Assert.False(popup.gameObject.activeSelf);
            Assert.Equal(new[] { scene.gameManager.magicList[0] }, scene.gameManager.curMagicList);

            scene.scrollView.SetTarget(1);
            scene.gameManager.SetMagic(null, false);
            contents[1].OnMagicButtonClick();
            Assert.Equal(new[] { scene.gameManager.magicList[1] }, scene.gameManager.curMagicList);

            scene.scrollView.SetTarget(3);
            contents[3].OnMagicButtonClick();
            Assert.True(popup.gameObject.activeSelf);
            Assert.Same(contents[3].magicSprites[3], popup.magicImages[0].sprite);
            Assert.False(popup.magicImages[1].gameObject.activeSelf);
            Assert.Equal(0, popup.ownTransform.localScale.x);
            Engine.Step(0.5f);
            Assert.Equal(1, popup.ownTransform.localScale.x);

            scene.scrollView.SetTarget(10);
            contents[10].OnMagicButtonClick();
            Assert.True(scene.uiManager.combineMagicUI.gameObject.activeSelf);
        }
        finally
        {
            DataManager.Instance.magicDic.Clear();
        }
    }

    [Fact]
    public void MoneyTextShowsTheMoneyAndAChangeStoresItAndSetsItsParticles()
    {
        DataManager.Instance.Money = 7;
        try
        {
            UIManager uiManager = Scene.Lay().uiManager;
            MoneyText moneyText = uiManager.moneyText;
            Assert.Equal("7", moneyText.moneyText.text);
            var rates = new List<float>();
            foreach (int money in new[] { 30, 3, 80 })
            {
                uiManager.OnMoneyChange(money);
                rates.Add(moneyText.moneyParticleSystem.emission.rateOverTime.constant);
            }
            Assert.Equal(new[] { 30f, 10, 50 }, rates);
            Assert.Equal("80", moneyText.moneyText.text);
            Assert.Equal(80, DataManager.Instance.Money);
            Assert.True(moneyText.moneyParticleSystem.isPlaying);
        }
        finally
        {
            DataManager.Instance.Money = 0;
        }
    }

    [Fact]
    public void AMoneyParticleFliesToTheMoneyTextAndGoesBackToThePool()
    {
        Scene scene = Scene.Lay();
        MoneyParticleCreator creator = scene.moneyParticleCreator;
        Assert.Equal(10, creator.moneyParticleQueue.Count);
        MoneyParticle first = creator.moneyParticleQueue.Peek();
        Assert.Equal("MoneyParticle_0", first.name);
        Assert.Same(creator.transform, first.transform.parent);
        Assert.False(first.gameObject.activeSelf);

        DataManager.Instance.Money = 25;
        try
        {
            creator.Activate(new Vector2(10, 20), new Color(1, 1, 1, 1));
            Assert.Equal("25", scene.uiManager.moneyText.moneyText.text);
        }
        finally
        {
            DataManager.Instance.Money = 0;
        }
        Assert.True(first.gameObject.activeSelf && first.ownParticleSystem.isPlaying);
        Assert.Equal(new Vector3(10, 20, 0), first.ownTransform.position);
        Assert.Equal(9, creator.moneyParticleQueue.Count);

        Engine.Step(0.5f);
        Assert.Equal(scene.uiManager.moneyText.transform.position, first.ownTransform.position);
        Assert.Empty(creator.moneyParticleList);
        Assert.Equal(9, creator.moneyParticleQueue.Count);
        Assert.True(first.gameObject.activeSelf);
        Engine.Step(2f);
        Assert.False(first.gameObject.activeSelf);
        Assert.Equal(10, creator.moneyParticleQueue.Count);

        for (int i = 0; i < 11; i++)
        {
            creator.Activate(new Vector2(0, 0), new Color(1, 1, 1, 1));
        }
        Assert.Empty(creator.moneyParticleQueue);
        Assert.Equal(10, creator.moneyParticleList.Count);

        // A landed coin waits out its 2 s before it can fly again, so no pending hide cuts a new flight.
        Engine.Step(0.5f);
        creator.Activate(new Vector2(0, 0), new Color(1, 1, 1, 1));
        Assert.Empty(creator.moneyParticleList);
        Engine.Step(2f);
        creator.Activate(new Vector2(0, 0), new Color(1, 1, 1, 1));
        Engine.Step(0.25f);
        Assert.True(creator.moneyParticleList[0].gameObject.activeSelf);
    }

    [Fact]
    public void RatePopupOpensWithAFadeAndItsButtonsRateOrClose()
    {
        RatePopup popup = Scene.Lay().ratePopup;
        popup.gameObject.SetActive(true);
        Assert.Equal((0f, 0f), (popup.ownTransform.localScale.x, popup.foregroundImage.color.a));
        Engine.Step(0.5f);
        Assert.Equal((1f, 1f), (popup.ownTransform.localScale.x, popup.foregroundImage.color.a));
        Assert.Equal(0, popup.starImage.color.a);
        Engine.Step(0.2f);
        Assert.All(new Graphic[] { popup.starImage, popup.rateText, popup.yesButton.image, popup.noButton.image, popup.yesButtonText, popup.noButtonText }, graphic => Assert.Equal(1, graphic.color.a));

        string yes = Log.Of(() => popup.OnYesButtonClick());
        Assert.Equal("Sound: button (volume 1)\nOpenURL: https://play.google.com/store/apps/details?id=YOUR_PACKAGE_NAME\n", yes.Replace("\r", ""));
        Engine.Step(0.1f);
        Assert.Equal(1.1f, popup.yesButton.transform.localScale.x, 3);
        Engine.Step(0.1f);
        Assert.Equal(1, popup.yesButton.transform.localScale.x, 3);
        Assert.True(popup.gameObject.activeSelf);

        Assert.Equal("Sound: button (volume 1)\n", Log.Of(() => popup.OnNoButtonClick()).Replace("\r", ""));
        Engine.Step(0.1f);
        Assert.True(popup.gameObject.activeSelf);
        Engine.Step(0.1f);
        Assert.False(popup.gameObject.activeSelf);
        Assert.False(popup.foregroundImage.raycastTarget);
    }

    [Fact]
    public void EnablingGoToStartLoadsSceneOne()
    {
        GoToStart goToStart = Scene.Lay().goToStart;
        Assert.Equal("LoadScene: 1\n", Log.Of(() => goToStart.gameObject.SetActive(true)).Replace("\r", ""));
        Assert.Equal(1, SceneManager.loadedSceneIndex);
    }
}
