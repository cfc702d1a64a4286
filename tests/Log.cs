using System;
using System.IO;
using Xunit;

// The engine stand-in and the game's managers are static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Log
{
    // What the code under test printed (Debug.Log and Debug.LogError) while it ran.
    public static string Of(Action action)
    {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }
}
