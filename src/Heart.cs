/*
 * Grows a particle effect over seven score bands: 0–7, 8–14, 15–29, 30–44, 45–59, 60–84 and 85–99.
 * Each call to OnOwnScoreChange plays a sound, turns on and plays the emitters of the band holding
 * the new score, and feeds them the score minus the band's lower edge. Once a change has arrived
 * during eGame, entering 30–44 optimizes the emitters of the first two bands together. After that,
 * each higher band optimizes the emitter or emitters of the band just below it.
 */
using UnityEngine;

public class Heart : Magic
{
    protected override void Awake()
    {
        base.Awake();
        // The object hides itself after base setup, so OnEnable waits until other code activates
        // it.
        gameObject.SetActive(false);
    }

    protected override void OnEnable()
    {
        base.OnEnable();

        // particleList is indexed up to 7 below, so it must hold at least 8 entries.
        particleCount = 7;

        particleList[0].gameObject.SetActive(true);
        particleList[1].gameObject.SetActive(true);
    }

    public override void OnOwnScoreChange(int _score)
    {
        // The sound plays on every call, including scores of 100 or more, which match no band
        // below.
        AudioManager.Instance.PlayEffect("Touch_0", 1f);

        // The flag is set the first time a change arrives during eGame, and nothing in this class
        // clears it.
        if (!isMagicOptimize)
        {
            if (GameManager.Instance.CurGameState == GameState.eGame)
            {
                isMagicOptimize = true;
            }
        }

        // These bands start at 8 rather than 10: 0–7 grows two emitters by the raw score, so 5
        // gives each 5.
        if (_score < 8)
        {
            particleList[0].gameObject.SetActive(true);
            particleList[1].gameObject.SetActive(true);

            particleList[0].Play();
            particleList[1].Play();

            particleList[0].GetComponent<ParticleIncrease>().Increase(_score);
            particleList[1].GetComponent<ParticleIncrease>().Increase(_score);
        }
        else if (_score < 15)
        {
            particleList[2].gameObject.SetActive(true);

            particleList[2].Play();

            // 8–14 maps to 0–6, so 12 gives 4.
            particleList[2].GetComponent<ParticleIncrease>().Increase(_score - 8);
        }
        else if (_score < 30)
        {
            // 15–29 adds index 3 without optimizing anything, so the 0–7 and 8–14 emitters stay as
            // they are until the score reaches 30.
            particleList[3].gameObject.SetActive(true);

            particleList[3].Play();

            particleList[3].GetComponent<ParticleIncrease>().Increase(_score - 15);
        }
        else if (_score < 45)
        {
            // Reaching 30–44 optimizes indices 0, 1 and 2 in one pass, and the isOptimized check
            // skips any that are already done.
            if (isMagicOptimize)
            {
                if (particleList[0].GetComponent<ParticleIncrease>().isOptimized == false)
                {
                    particleList[0].GetComponent<ParticleIncrease>().Optimize();
                }
                if (particleList[1].GetComponent<ParticleIncrease>().isOptimized == false)
                {
                    particleList[1].GetComponent<ParticleIncrease>().Optimize();
                }
                if (particleList[2].GetComponent<ParticleIncrease>().isOptimized == false)
                {
                    particleList[2].GetComponent<ParticleIncrease>().Optimize();
                }
            }

            particleList[4].gameObject.SetActive(true);
            particleList[4].Play();
            particleList[4].GetComponent<ParticleIncrease>().Increase(_score - 30);
        }
        else if (_score < 60)
        {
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
            particleList[5].GetComponent<ParticleIncrease>().Increase(_score - 45);
        }
        else if (_score < 85)
        {
            // From 60 up, each band optimizes only the single emitter of the band before it.
            if (isMagicOptimize)
            {
                if (particleList[5].GetComponent<ParticleIncrease>().isOptimized == false)
                {
                    particleList[5].GetComponent<ParticleIncrease>().Optimize();
                }
            }

            particleList[6].gameObject.SetActive(true);
            particleList[6].Play();

            // 60–84 is 25 points wide, so 72 sends 12 to index 6.
            particleList[6].GetComponent<ParticleIncrease>().Increase(_score - 60);
        }
        else if (_score < 100)
        {
            if (isMagicOptimize)
            {
                if (particleList[6].GetComponent<ParticleIncrease>().isOptimized == false)
                {
                    particleList[6].GetComponent<ParticleIncrease>().Optimize();
                }
            }

            particleList[7].gameObject.SetActive(true);
            particleList[7].Play();

            // 85–99 maps to 0–14, so 90 gives 5.
            particleList[7].GetComponent<ParticleIncrease>().Increase(_score - 85);
        }
    }
}
