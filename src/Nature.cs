/*
 * Nature effect whose score bands light up successive groups of particle systems. Each score
 * change plays a touch sound and finds the band the score falls in. It then switches on and plays
 * that band's systems and grows them with the score. Once a change has been seen in the eGame
 * state, reaching later bands also trims older stages to one particle. Scores of 111 or more
 * change no particles.
 */
using UnityEngine;

public class Nature : Magic {

    protected override void Awake()
    {
        base.Awake();
        // Runs after the base has switched every stage on, so the effect starts hidden until
        // something enables it.
        gameObject.SetActive(false);
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        // The base has just turned every stage off, and only the first stage is shown again.
        particleList[0].gameObject.SetActive(true);
        particleCount = 8;
    }

    public override void OnOwnScoreChange(int _score)
    {
        AudioManager.Instance.PlayEffect("Touch_1");
        // The flag is latched and nothing here clears it. After the first change during eGame,
        // entering a band trims earlier stages through Optimize. Changes made before that only add
        // particles.
        if (!isMagicOptimize && GameManager.Instance.CurGameState == GameState.eGame)
        {
            isMagicOptimize = true;
        }

        // Bands are checked in rising order, so only the first match runs, and a negative score
        // lands here too. Stage 1 is switched on and played, but only stage 0 grows.
        if (_score < 10)
        {
            particleList[0].gameObject.SetActive(true);
            particleList[1].gameObject.SetActive(true);
            particleList[0].Play();
            particleList[1].Play();
            particleList[0].GetComponent<ParticleIncrease>().Increase(_score);
        }
        else if (_score < 20)
        {
            particleList[2].gameObject.SetActive(true);
            particleList[2].Play();
            // Increase gets the score relative to the band start, so score 14 passes 4.
            particleList[2].GetComponent<ParticleIncrease>().Increase(_score - 10);
        }
        else if (_score < 30)
        {
            // Trimming trails behind: reaching 20 reduces stage 0, not stage 2 from the band just
            // left. The isOptimized check limits Optimize to one call per stage.
            if (isMagicOptimize && !particleList[0].GetComponent<ParticleIncrease>().isOptimized)
            {
                particleList[0].GetComponent<ParticleIncrease>().Optimize();
            }
            particleList[3].gameObject.SetActive(true);
            particleList[4].gameObject.SetActive(true);
            particleList[3].Play();
            particleList[4].Play();
            particleList[3].GetComponent<ParticleIncrease>().Increase(_score - 20);
            particleList[4].GetComponent<ParticleIncrease>().Increase(_score - 20);
        }
        else if (_score < 40)
        {
            if (isMagicOptimize && !particleList[1].GetComponent<ParticleIncrease>().isOptimized)
            {
                particleList[1].GetComponent<ParticleIncrease>().Optimize();
            }
            particleList[5].gameObject.SetActive(true);
            particleList[5].Play();
            particleList[5].GetComponent<ParticleIncrease>().Increase(_score - 30);
        }
        else if (_score < 60)
        {
            if (isMagicOptimize && !particleList[2].GetComponent<ParticleIncrease>().isOptimized)
            {
                particleList[2].GetComponent<ParticleIncrease>().Optimize();
            }
            particleList[6].gameObject.SetActive(true);
            particleList[7].gameObject.SetActive(true);
            particleList[6].Play();
            particleList[7].Play();
            particleList[6].GetComponent<ParticleIncrease>().Increase(_score - 40);
            particleList[7].GetComponent<ParticleIncrease>().Increase(_score - 40);
        }
        else if (_score < 80)
        {
            // Both stages of the 20–29 band are trimmed, each checked on its own so an already
            // trimmed one is skipped.
            if (isMagicOptimize)
            {
                if (!particleList[3].GetComponent<ParticleIncrease>().isOptimized)
                {
                    particleList[3].GetComponent<ParticleIncrease>().Optimize();
                }
                if (!particleList[4].GetComponent<ParticleIncrease>().isOptimized)
                {
                    particleList[4].GetComponent<ParticleIncrease>().Optimize();
                }
            }
            particleList[8].gameObject.SetActive(true);
            particleList[9].gameObject.SetActive(true);
            particleList[10].gameObject.SetActive(true);
            particleList[8].Play();
            particleList[9].Play();
            particleList[10].Play();
            // All three stages share the offset from 60, so score 70 passes 10 to each.
            particleList[8].GetComponent<ParticleIncrease>().Increase(_score - 60);
            particleList[9].GetComponent<ParticleIncrease>().Increase(_score - 60);
            particleList[10].GetComponent<ParticleIncrease>().Increase(_score - 60);
        }
        else if (_score < 100)
        {
            if (isMagicOptimize && !particleList[5].GetComponent<ParticleIncrease>().isOptimized)
            {
                particleList[5].GetComponent<ParticleIncrease>().Optimize();
            }
            particleList[11].gameObject.SetActive(true);
            particleList[11].Play();
            // This band passes the full score rather than an offset from 80, so score 85 gives
            // Increase(85).
            particleList[11].GetComponent<ParticleIncrease>().Increase(_score);
        }
        else if (_score < 111)
        {
            // Stages 6 through 10 are trimmed here, and particleList needs at least 16 entries for
            // scores up to 110.
            if (isMagicOptimize)
            {
                if (!particleList[6].GetComponent<ParticleIncrease>().isOptimized)
                {
                    particleList[6].GetComponent<ParticleIncrease>().Optimize();
                }
                if (!particleList[7].GetComponent<ParticleIncrease>().isOptimized)
                {
                    particleList[7].GetComponent<ParticleIncrease>().Optimize();
                }
                if (!particleList[8].GetComponent<ParticleIncrease>().isOptimized)
                {
                    particleList[8].GetComponent<ParticleIncrease>().Optimize();
                }
                if (!particleList[9].GetComponent<ParticleIncrease>().isOptimized)
                {
                    particleList[9].GetComponent<ParticleIncrease>().Optimize();
                }
                if (!particleList[10].GetComponent<ParticleIncrease>().isOptimized)
                {
                    particleList[10].GetComponent<ParticleIncrease>().Optimize();
                }
            }
            particleList[12].gameObject.SetActive(true);
            particleList[13].gameObject.SetActive(true);
            particleList[14].gameObject.SetActive(true);
            particleList[15].gameObject.SetActive(true);
            particleList[12].Play();
            particleList[13].Play();
            particleList[14].Play();
            particleList[15].Play();
            // The full score is passed again, so score 105 gives 105 to each of stages 12–15. From
            // 111 up, every band is skipped and only the sound plays.
            particleList[12].GetComponent<ParticleIncrease>().Increase(_score);
            particleList[13].GetComponent<ParticleIncrease>().Increase(_score);
            particleList[14].GetComponent<ParticleIncrease>().Increase(_score);
            particleList[15].GetComponent<ParticleIncrease>().Increase(_score);
        }
    }
}
