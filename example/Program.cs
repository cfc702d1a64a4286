using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

// The start: plays the engine's part. It lays out the scene, steps frames, and passes each typed
// command, one a line, to the handler the scene wires it to; after each it lets half a second of
// frames pass and prints one line of what the screen shows.
public static class Program
{
    const float Frame = 0.1f;
    const string Usage = "commands: scroll N (0-10), click, touch, rate, yes, no, home, wait S";

    public static void Main()
    {
        // the player's save: Fire is owned, at level 0
        DataManager.Instance.magicDic[0] = new MagicContentInfo(0, 100, MagicType.eFire);
        DataManager.Instance.magicScoreDic[0] = 0;
        Run(Console.In);
    }

    public static void Run(TextReader input)
    {
        Scene scene = Scene.Lay();
        Pass(Frame);
        Console.WriteLine(Screen(scene));
        string line;
        while ((line = input.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            string command = words.Length == 1 ? words[0] : null;
            string number = words.Length == 2 ? words[1] : null;
            float seconds = 0.5f;
            MagicContentScrollView scrollView = scene.scrollView;
            bool rateOpen = scene.ratePopup.gameObject.activeSelf; // its buttons are on screen
            if (words[0] == "scroll" && int.TryParse(number, out int index) && index >= 0 && index < scrollView.magicContentList.Count)
                scrollView.SetTarget(index);
            else if (command == "click")
                scrollView.magicContentList[scrollView.targetIndex].OnMagicButtonClick();
            else if (command == "touch")
                scene.gameManager.OnTouch();
            else if (command == "rate")
                scene.ratePopup.gameObject.SetActive(true);
            else if (command == "yes" && rateOpen)
                scene.ratePopup.OnYesButtonClick();
            else if (command == "no" && rateOpen)
                scene.ratePopup.OnNoButtonClick();
            else if (command == "home")
                scene.goToStart.gameObject.SetActive(true);
            else if (!(words[0] == "wait" && float.TryParse(number, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) && seconds >= 0))
            {
                Console.WriteLine(Usage);
                continue;
            }
            Pass(seconds);
            Console.WriteLine(Screen(scene));
        }
    }

    static void Pass(float seconds)
    {
        for (int frames = (int)Math.Round(seconds / Frame); frames > 0; frames--)
        {
            Engine.Step(Frame);
        }
    }

    // score text, money text, game state, the magics shown with their active effects and those
    // effects' emission rate in all, the targeted scroll with its level or lock, the open popups
    // and the scene loaded
    static string Screen(Scene scene)
    {
        var parts = new List<string> { "score " + (scene.scoreText.ownText.text ?? "-"), "money " + scene.uiManager.moneyText.moneyText.text, scene.gameManager.CurGameState.ToString() };
        foreach (Magic magic in scene.gameManager.magicList)
        {
            if (magic != null && magic.gameObject.activeSelf)
            {
                List<ParticleSystem> shown = magic.particleList.FindAll(particle => particle.gameObject.activeSelf);
                float rate = 0;
                shown.ForEach(particle => rate += particle.emission.rateOverTime.constant);
                parts.Add(magic.name + " " + shown.Count + "/" + magic.particleList.Count + " effects, rate " + rate.ToString(CultureInfo.InvariantCulture));
            }
        }
        MagicContent target = scene.scrollView.magicContentList[scene.scrollView.targetIndex];
        parts.Add("scroll " + target.magicContentInfo.id + " " + target.magicContentInfo.magicTypes[0] + (target.lockImage.gameObject.activeSelf ? " locked" : " " + target.ownLevelText.text).TrimEnd());
        var popups = new List<string>();
        if (scene.ratePopup.gameObject.activeSelf) popups.Add("rate");
        if (scene.uiManager.mainUI.magicPopup.gameObject.activeSelf) popups.Add("magic");
        if (scene.uiManager.combineMagicUI.gameObject.activeSelf) popups.Add("combine");
        parts.Add("popups: " + (popups.Count == 0 ? "none" : string.Join(", ", popups)));
        if (SceneManager.loadedSceneIndex >= 0) parts.Add("scene " + SceneManager.loadedSceneIndex);
        return string.Join(" | ", parts);
    }
}
