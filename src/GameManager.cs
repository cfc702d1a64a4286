/*
 * Keeps the game state and score, announces each change through its two callbacks, and pushes
 * every new score to each magic in play. SetMagic chooses which of the scene's magics are in play.
 * OnTouch starts a game from standby once one is, then counts each touch as a point.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager Instance;

    public System.Action<int> onScoreChange;
    public System.Action<GameState> onGameStateChange;

    public List<Magic> magicList; // scene's magics indexed by MagicType (eBlood and ePlus stay empty)
    public List<Magic> curMagicList = new List<Magic>(); // magics in play

    private GameState curGameState;
    public GameState CurGameState
    {
        get { return curGameState; }
        set
        {
            curGameState = value;
            if (onGameStateChange != null)
            {
                onGameStateChange(value);
            }
        }
    }

    private int score;
    public int Score
    {
        get { return score; }
        set
        {
            // The field is set before anyone is told, so a listener or magic reading Score sees
            // the new value.
            score = value;
            if (onScoreChange != null)
            {
                onScoreChange(value);
            }
            for (int i = 0; i < curMagicList.Count; i++)
            {
                curMagicList[i].OwnScore = value;
            }
        }
    }

    private void Awake()
    {
        Instance = this;
    }

    // every caller passes false as _option; it has no behaviour of its own
    public void SetMagic(MagicContentInfo _info, bool _option)
    {
        for (int i = 0; i < magicList.Count; i++)
        {
            if (magicList[i] != null)
            {
                magicList[i].gameObject.SetActive(false);
            }
        }
        // Cleared before the null check, so SetMagic(null, ...) leaves nothing in play and OnTouch
        // cannot start a game.
        curMagicList.Clear();

        if (_info == null)
        {
            return;
        }

        for (int i = 0; i < _info.magicTypes.Length; i++)
        {
            Magic magic = magicList[(int)_info.magicTypes[i]];
            if (magic != null)
            {
                magic.info = _info;
                magic.gameObject.SetActive(true);
                curMagicList.Add(magic);
            }
        }
    }

    public void OnTouch() // the play area's button
    {
        if (CurGameState == GameState.eStandBy && curMagicList.Count > 0)
        {
            CurGameState = GameState.eGame;
            // Setting 0 still fires onScoreChange and resets every magic's OwnScore. From standby
            // with Fire in play, one touch gives eGame and score 0, and the next gives score 1.
            Score = 0;
        }
        else if (CurGameState == GameState.eGame)
        {
            Score++;
        }
    }
}
