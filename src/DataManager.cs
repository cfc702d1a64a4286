/*
 * Holds the player's money, owned magics and their levels in a single instance, made on the first
 * read of Instance. It is a plain class, not a component, so it needs no scene.
 */
using System.Collections.Generic;

public class DataManager
{
    private static DataManager instance;
    public static DataManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new DataManager();
            }
            return instance;
        }
    }

    public int Money;
    public Dictionary<int, MagicContentInfo> magicDic = new Dictionary<int, MagicContentInfo>(); // owned magics by id
    public Dictionary<int, int> magicScoreDic = new Dictionary<int, int>(); // each owned magic's level
}
