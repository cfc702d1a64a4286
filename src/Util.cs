/*
 * Holds shared static helpers, here a coin-flip boolean.
 */
using UnityEngine;

public static class Util 
{
    public static bool GetRandomBool()
    {
        // The integer Range excludes 2, so 0 and 1 are equally likely.
        int randomValue = UnityEngine.Random.Range(0, 2);
        bool result = false;
        if( randomValue == 0)
        {
            result = true;
        }
        else
        {
            result = false;
        }
        return result;
    }
}
