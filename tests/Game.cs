using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using jalvoLia;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the example as a user would: a seeded PlayerPrefs file, typed commands, and what each
/// command printed.
/// </summary>
public class Game
{
    public readonly string PrefsFile = Path.GetTempFileName();

    public Game(params string[] prefs)
    {
        File.WriteAllLines(PrefsFile, prefs);
    }

    /// <summary>
    /// A timestamp the given seconds ago, as GameGlobalData keeps OfflineTimeRecord.
    /// </summary>
    public static string SecondsAgo(int seconds)
    {
        return (GameGlobalData.GetTimestamp() - seconds * 1000L).ToString();
    }

    public string Prefs { get { return File.ReadAllText(PrefsFile); } }

    /// <summary>
    /// Starts the example in its own process; item 0 is what the start printed, item i what the
    /// i-th command printed.
    /// </summary>
    public List<string> Run(bool adsReady, params string[] commands)
    {
        var info = new ProcessStartInfo("dotnet")
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            UseShellExecute = false,
        };
        foreach (string arg in new[] { Path.Combine(AppContext.BaseDirectory, "Example.dll"), "--prefs", PrefsFile, "--ads", adsReady ? "ready" : "none" })
        {
            info.ArgumentList.Add(arg);
        }
        using (Process process = Process.Start(info))
        {
            process.StandardInput.Write(string.Join("\n", commands) + "\nquit\n");
            process.StandardInput.Close();
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return Split(output);
        }
    }

    /// <summary>
    /// The same inside this process, for state that only the round would set: before runs first.
    /// </summary>
    public List<string> RunHere(bool adsReady, Action before, params object[] commands)
    {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            before();
            Program.Start(PrefsFile, adsReady);
            foreach (object command in commands)
            {
                if (command is Action) ((Action)command)();
                else
                {
                    Console.WriteLine("> " + command);
                    Program.Execute((string)command);
                }
            }
        }
        finally
        {
            // Leaves the main screen as a round would, so its offline timer stops before the
            // next start in this process.
            ApplicationFacade.Instance.SendNotification("MAIN_HIDE");
            Console.SetOut(console);
        }
        return Split(output.ToString());
    }

    private static List<string> Split(string output)
    {
        var parts = new List<string>(("\n" + output).Split("\n> "));
        return parts.ConvertAll(part => part.Substring(part.IndexOf('\n') + 1));
    }
}
