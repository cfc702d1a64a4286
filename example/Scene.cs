/*
 * Builds the whole playable scene in code and hands back the parts the driver works with. Every
 * scene object hangs under a root that stays inactive while components are added and their fields
 * filled, and is switched on only at the end. Prefab templates sit under a second root that is
 * never switched on. Magics go into GameManager.magicList at their type's number, and one
 * MagicContent is made per slot of that list, so scroll i and magic slot i share an index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// Lays out the game's scene in code, as the scene file would: the objects, their components and
// the fields the inspector would set, with blank placeholder sprites and sounds. Everything is
// built under an inactive root, which is then enabled, so that every script wakes with its fields
// set, managers first.
public class Scene
{
    /// <summary>
    /// Handles for Program, which reads and drives these after Lay returns; Lay fills each one.
    /// </summary>
    public GameManager gameManager;
    public UIManager uiManager;
    public MagicContentScrollView scrollView;
    public ScoreText scoreText;
    public RatePopup ratePopup;
    public MoneyParticleCreator moneyParticleCreator;
    public ParticleObjectCreator particleObjectCreator;
    public GoToStart goToStart;

    // each Magic class at its MagicType, with the particle children its OnOwnScoreChange reaches
    static readonly (MagicType type, Type magic, int particles)[] magics =
    {
        (MagicType.eFire, typeof(Fire), 7), (MagicType.eIce, typeof(Ice), 14), (MagicType.ePoison, typeof(Poison), 8),
        (MagicType.eLightning, typeof(Lightning), 7), (MagicType.eLight, typeof(Holy), 16), (MagicType.eDark, typeof(Dark), 14),
        (MagicType.eNature, typeof(Nature), 16), (MagicType.eRock, typeof(Rock), 16), (MagicType.eHeart, typeof(Heart), 8),
    };

    public static Scene Lay()
    {
        var scene = new Scene();
        Transform root = Rect("Scene", null);
        // Inactive, so no component added below it wakes before its fields are set.
        root.gameObject.SetActive(false);
        Transform prefabs = Rect("Prefabs", null);
        // The prefab root is outside the scene root and never enabled, so the MoneyParticle and
        // ParticleObject templates under it stay dormant when the scene root is switched on.
        prefabs.gameObject.SetActive(false);

        GameManager gameManager = scene.gameManager = Add<GameManager>("GameManager", root);
        // One null slot per MagicType member; a type with no row in magics keeps its null, which
        // GameManager.SetMagic and Program's Screen both skip.
        gameManager.magicList = new List<Magic>(new Magic[Enum.GetValues(typeof(MagicType)).Length]);
        foreach (var entry in magics)
        {
            // AddComponent with the row's Type makes that exact subclass; the object is named
            // after the class, and that name is what Program's Screen prints.
            var magic = (Magic)Rect(entry.magic.Name, gameManager.transform).gameObject.AddComponent(entry.magic);
            magic.particleList = new List<ParticleSystem>();
            for (int i = 0; i < entry.particles; i++)
            {
                magic.particleList.Add(Particle("Particle_" + i, magic.transform));
            }
            // The slot is the type's numeric value, the same cast GameManager.SetMagic uses to
            // find it.
            gameManager.magicList[(int)entry.type] = magic;
        }

        AudioManager audioManager = Add<AudioManager>("AudioManager", root);
        audioManager.effectSource = audioManager.gameObject.AddComponent<AudioSource>();
        // AudioManager.PlayEffect matches clips by name, so these four names are the only sounds
        // it can play.
        audioManager.effectClips = Array.ConvertAll(new[] { "Touch_0", "Touch_1", "Touch_5", "button" }, clip => new AudioClip { name = clip });

        UIManager uiManager = scene.uiManager = Add<UIManager>("UIManager", root);
        uiManager.moneyText = Add<MoneyText>("MoneyText", uiManager.transform);
        uiManager.moneyText.moneyText = uiManager.moneyText.gameObject.AddComponent<Text>();
        uiManager.moneyText.moneyParticleSystem = uiManager.moneyText.gameObject.AddComponent<ParticleSystem>();
        uiManager.moneyText.GetComponent<RectTransform>().anchoredPosition = new Vector2(300, 600);
        uiManager.mainUI = Add<MainUI>("MainUI", uiManager.transform);
        MagicContentScrollView scrollView = scene.scrollView = Add<MagicContentScrollView>("MagicContentScrollView", uiManager.mainUI.transform);
        scrollView.uiManager = uiManager;
        uiManager.mainUI.magicContentScrollView = scrollView;
        scrollView.magicContentList = new List<MagicContent>();
        // One blank sprite per magic slot, shared by every MagicContent; ConvertAll uses the null
        // array only for its length.
        Sprite[] magicSprites = Array.ConvertAll(new Sprite[gameManager.magicList.Count], sprite => Blank());
        // One scroll per magic slot, so MagicContentScrollView.Start can give scroll i the type
        // (MagicType)i, and Program's scroll command accepts 0 up to that count minus one.
        for (int i = 0; i < gameManager.magicList.Count; i++)
        {
            MagicContent content = Add<MagicContent>("MagicContent_" + i, scrollView.transform);
            content.ownTransform = content.GetComponent<RectTransform>();
            content.gameObject.AddComponent<Image>();
            content.ownButton = content.gameObject.AddComponent<Button>();
            content.ownLevelText = Add<Text>("LevelText", content.transform);
            content.popup = Rect("Popup", content.transform);
            content.scrollSprites = new[] { Blank(), Blank(), Blank() };
            content.magicSprites = magicSprites;
            // Two images here and two on the MagicPopup, whose Init copies them index by index.
            content.magicImages = new[] { Add<Image>("MagicImage_0", content.transform), Add<Image>("MagicImage_1", content.transform) };
            content.lockImage = Add<Image>("LockImage", content.transform);
            scrollView.magicContentList.Add(content);
        }
        MagicPopup magicPopup = uiManager.mainUI.magicPopup = Add<MagicPopup>("MagicPopup", uiManager.mainUI.transform);
        magicPopup.ownTransform = magicPopup.GetComponent<RectTransform>();
        magicPopup.magicImages = new[] { Add<Image>("MagicImage_0", magicPopup.transform), Add<Image>("MagicImage_1", magicPopup.transform) };
        // The magic popup and the combine UI both start hidden; Screen lists each one as open only
        // while it is active.
        magicPopup.gameObject.SetActive(false);
        uiManager.combineMagicUI = Rect("CombineMagicUI", uiManager.transform);
        uiManager.combineMagicUI.gameObject.SetActive(false);

        InGameUI inGameUI = Add<InGameUI>("InGameUI", root);
        // One ScoreText is both InGameUI's field and the handle Screen reads its text from.
        ScoreText scoreText = scene.scoreText = inGameUI.scoreText = Add<ScoreText>("ScoreText", inGameUI.transform);
        scoreText.ownTransform = scoreText.GetComponent<RectTransform>();
        scoreText.ownText = scoreText.gameObject.AddComponent<Text>();
        inGameUI.checkStateText = Add<Text>("CheckStateText", inGameUI.transform);

        RatePopup ratePopup = scene.ratePopup = Add<RatePopup>("RatePopup", root);
        ratePopup.ownTransform = ratePopup.GetComponent<RectTransform>();
        ratePopup.foregroundImage = Add<Image>("Foreground", ratePopup.transform);
        ratePopup.starImage = Add<Image>("Star", ratePopup.transform);
        ratePopup.rateText = Add<Text>("RateText", ratePopup.transform);
        ratePopup.yesButton = Add<Image>("YesButton", ratePopup.transform).gameObject.AddComponent<Button>();
        ratePopup.noButton = Add<Image>("NoButton", ratePopup.transform).gameObject.AddComponent<Button>();
        ratePopup.yesButtonText = Add<Text>("Text", ratePopup.yesButton.transform);
        ratePopup.noButtonText = Add<Text>("Text", ratePopup.noButton.transform);
        // Hidden until the rate command; Program passes yes and no to it only while it is active.
        ratePopup.gameObject.SetActive(false);

        MoneyParticleCreator moneyParticleCreator = scene.moneyParticleCreator = Add<MoneyParticleCreator>("MoneyParticleCreator", root);
        moneyParticleCreator.prMoneyParticle = Add<MoneyParticle>("MoneyParticle", prefabs);
        moneyParticleCreator.prMoneyParticle.ownTransform = moneyParticleCreator.prMoneyParticle.transform;
        moneyParticleCreator.prMoneyParticle.ownParticleSystem = moneyParticleCreator.prMoneyParticle.gameObject.AddComponent<ParticleSystem>();
        moneyParticleCreator.uiManager = uiManager;
        moneyParticleCreator.moneyParticleTransform = moneyParticleCreator.transform;

        ParticleObjectCreator particleObjectCreator = scene.particleObjectCreator = Add<ParticleObjectCreator>("ParticleObjectCreator", root);
        ParticleObject particleObject = particleObjectCreator.prParticleObject = Add<ParticleObject>("ParticleObject", prefabs);
        particleObject.ownTransform = particleObject.transform;
        particleObject.ownParticleSystemList = new List<ParticleSystem> { Add<ParticleSystem>("Spark", particleObject.transform), Add<ParticleSystem>("Smoke", particleObject.transform) };
        particleObjectCreator.particleParentTransform = particleObjectCreator.transform;

        scene.goToStart = Add<GoToStart>("GoToStart", root);
        // Hidden until Program's home command switches it on.
        scene.goToStart.gameObject.SetActive(false);

        // Switched on last, so each component's Awake, such as the one setting
        // AudioManager.Instance or GameManager.Instance, runs with every reference above already
        // in place.
        root.gameObject.SetActive(true);
        return scene;
    }

    static RectTransform Rect(string name, Transform parent)
    {
        // The RectTransform is given at creation, so the cast below holds; a null parent leaves
        // the object at the top level.
        var gameObject = new GameObject(name, typeof(RectTransform));
        gameObject.transform.SetParent(parent);
        return (RectTransform)gameObject.transform;
    }

    static T Add<T>(string name, Transform parent) where T : Component
    {
        return Rect(name, parent).gameObject.AddComponent<T>();
    }

    // a particle system whose effect grows with the score
    static ParticleSystem Particle(string name, Transform parent)
    {
        ParticleSystem particle = Add<ParticleSystem>(name, parent);
        ParticleIncrease increase = particle.gameObject.AddComponent<ParticleIncrease>();
        increase.ownParticleSystem = particle;
        increase.ownParticleIncreaseType = new[] { ParticleIncreaseType.eRateOverTime, ParticleIncreaseType.eMaxParticles };
        increase.floatValue = new[] { 1f };
        increase.intValue = new[] { 2 };
        return particle;
    }

    // blank placeholder art
    static Sprite Blank()
    {
        // A 64 by 64 texture at 100 pixels per unit, which the stub's Sprite.Create turns into
        // bounds with extents of 0.32 by 0.32.
        return Sprite.Create(new Texture2D(64, 64, TextureFormat.ARGB32, false), 100);
    }
}
