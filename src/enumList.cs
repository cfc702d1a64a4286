// 各ファイルに書いていると探すのが面倒なのでここにenum型を記述

// マジックの種類
public enum MagicType
{
    /// <summary>
    /// eFire has value 0 and ePlus value 10, the last of eleven members.
    /// </summary>
    eFire,
    eIce,
    ePoison,
    eLightning,
    eLight,
    eBlood,
    eDark,
    eNature,
    eRock,
    eHeart,
    ePlus
}

// ゲームの状態
public enum GameState
{
    eStandBy,
    eGame,
    eRest,
    eGameOver,
    eResult,
}

// ゲーム進行は詠唱チェックを行うので、その結果
public enum CheckState
{
    eBad,
    eGood,
    eExcellent,
    ePerfect,
    /// <summary>
    /// eNone comes after ePerfect, so it has the highest underlying value, not the lowest.
    /// </summary>
    eNone,
}
