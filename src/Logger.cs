/*
 * Static logging entry points that other classes call with a message; info first checks the
 * isDebugMode flag.
 */
using UnityEngine;

public class Logger
{
	public const string PREFIX_INFO			= "[PERCENT] I : ";
	public const string PREFIX_ERROR		= "[PERCENT] E : ";
	
	public static bool isDebugMode			= true;

	
	public static void info(string message)
	{
		if(isDebugMode)
		{
			Debug.Log(PREFIX_INFO + message);
		}
	}
	
	public static void error(string message)
	{
		Debug.LogError(PREFIX_ERROR + message);
	}

}
