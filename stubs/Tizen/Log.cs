// Stand-in for the Tizen platform log: each message is one line on standard error.
using System;

namespace Tizen;

/// <summary>
/// Writes a line with the level and the tag to standard error.
/// </summary>
public static class Log
{
    public static void Debug(string tag, string message) => Write("D", tag, message);

    public static void Warn(string tag, string message) => Write("W", tag, message);

    public static void Error(string tag, string message) => Write("E", tag, message);

    private static void Write(string level, string tag, string message)
    {
        Console.Error.WriteLine(level + "/" + tag + ": " + message);
    }
}
