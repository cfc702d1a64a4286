/*
 * Grows a particle effect over six score bands: 0–9, 10–24, 25–39, 40–54, 55–79 and 80–99. Each
 * call to OnOwnScoreChange plays a sound, turns on and plays that band's emitters from
 * particleList, and feeds them the score minus the band's lower edge. Once a change has arrived
 * during eGame, entering a band from 40 up also optimizes the emitters of the band below. The
 * emitters of the first two bands are never optimized here.
 */
using UnityEngine;


public class Lightning : Magic
{
    protected override void Awake()
    {
        base.Awake();
        // The object is hidden after base setup, so it waits for other code to activate it and
        // trigger OnEnable.
        gameObject.SetActive(false);
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        // particleList is indexed up to 6 below, so it must hold at least 7 entries.
        particleCount = 6;

        particleList[0].gameObject.SetActive(true);
    }

    public override void OnOwnScoreChange(int _score)
    {
        // The sound plays on every call, even for a score of 100 or more, which matches no band.
        AudioManager.Instance.PlayEffect("Touch_5", 1f);

        // The flag becomes true at the first change during eGame, and this class never resets it.
        if (!isMagicOptimize)
        {
            if (GameManager.Instance.CurGameState == GameState.eGame)
            {
                isMagicOptimize = true;
            }
        }

        if (_score < 10)
        {
            particleList[0].gameObject.SetActive(true);

            particleList[0].Play();

            particleList[0].GetComponent<ParticleIncrease>().Increase(_score);
        }
        else if (_score < 25)
        {
            particleList[1].gameObject.SetActive(true);

            particleList[1].Play();

            // 10–24 maps to 0–14, so 18 sends 8 to index 1.
            particleList[1].GetComponent<ParticleIncrease>().Increase(_score - 10);
        }
        else if (_score < 40)
        {
            // 25–39 adds index 2 without optimizing, so indices 0 and 1 stay as they are.
            particleList[2].gameObject.SetActive(true);

            particleList[2].Play();

            particleList[2].GetComponent<ParticleIncrease>().Increase(_score - 25);
        }
        else if (_score < 55)
        {
            // Reaching 40–54 optimizes index 2 from 25–39, and the isOptimized check keeps this to
            // a single call.
            if (isMagicOptimize)
            {
                if (particleList[2].GetComponent<ParticleIncrease>().isOptimized == false)
                {
                    particleList[2].GetComponent<ParticleIncrease>().Optimize();
                }
            }

            particleList[3].gameObject.SetActive(true);
            particleList[4].gameObject.SetActive(true);

            particleList[3].Play();
            particleList[4].Play();

            // 40–54 drives two emitters in step, so 47 sends 7 to both.
            particleList[3].GetComponent<ParticleIncrease>().Increase(_score - 40);
            particleList[4].GetComponent<ParticleIncrease>().Increase(_score - 40);
        }
        else if (_score < 80)
        {
            // Entering 55–79 optimizes both emitters of the 40–54 band.
            if (isMagicOptimize)
            {
                if (particleList[3].GetComponent<ParticleIncrease>().isOptimized == false)
                {
                    particleList[3].GetComponent<ParticleIncrease>().Optimize();
                }
                if (particleList[4].GetComponent<ParticleIncrease>().isOptimized == false)
                {
                    particleList[4].GetComponent<ParticleIncrease>().Optimize();
                }
            }

            particleList[5].gameObject.SetActive(true);
            particleList[5].Play();

            // 55–79 is 25 points wide, so 79 sends 24 to index 5.
            particleList[5].GetComponent<ParticleIncrease>().Increase(_score - 55);
        }
        else if (_score < 100)
        {
            if (isMagicOptimize)
            {
                if (particleList[5].GetComponent<ParticleIncrease>().isOptimized == false)
                {
                    particleList[5].GetComponent<ParticleIncrease>().Optimize();
                }
            }

            particleList[6].gameObject.SetActive(true);
            particleList[6].Play();

            // 80–99 maps to 0–19, so 85 gives 5.
            particleList[6].GetComponent<ParticleIncrease>().Increase(_score - 80);
        }
    }
}
