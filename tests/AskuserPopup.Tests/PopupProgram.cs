using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using Xunit;

namespace AskuserPopup.Tests;

/// <summary>
/// Starts the built program with a request as arguments, types the input lines, and waits for it to end
/// by itself: its input stays open, so only the program's own Exit ends it.
/// </summary>
internal static class PopupProgram
{
    public static (string Output, string Log) Run(string[] arguments, params string[] inputLines)
    {
        ProcessStartInfo start = new ProcessStartInfo("dotnet")
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true
        };
        start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "AskuserPopup.dll"));
        foreach (string argument in arguments)
        {
            start.ArgumentList.Add(argument);
        }

        using Process process = Process.Start(start);
        Task<string> output = process.StandardOutput.ReadToEndAsync();
        Task<string> log = process.StandardError.ReadToEndAsync();
        foreach (string line in inputLines)
        {
            process.StandardInput.WriteLine(line);
        }
        process.StandardInput.Flush();

        bool ended = process.WaitForExit(20000);
        if (!ended)
            process.Kill();
        Assert.True(ended, "the program did not end by itself:" + Environment.NewLine + output.Result);
        return (output.Result, log.Result);
    }
}
