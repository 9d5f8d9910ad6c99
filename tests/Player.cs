using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Player
{
    /// <summary>
    /// Runs the start in a process of its own, so that each run begins with a fresh engine, and types the
    /// lines. Returns what was printed, cut after each status line: [0] is the boot, [n] the n-th line.
    /// </summary>
    public static List<string[]> Play(params string[] lines)
    {
        var start = new ProcessStartInfo("dotnet", typeof(Program).Assembly.Location) { RedirectStandardInput = true, RedirectStandardOutput = true };
        using var process = Process.Start(start);
        foreach (var line in lines) process.StandardInput.WriteLine(line);
        process.StandardInput.Close();
        var steps = new List<string[]>();
        var step = new List<string>();
        for (string line; (line = process.StandardOutput.ReadLine()) != null; )
        {
            step.Add(line);
            if (line.Contains(" | volume ")) { steps.Add(step.ToArray()); step.Clear(); }
        }
        if (step.Count > 0) steps.Add(step.ToArray());
        return steps;
    }

    /// <summary>As Play, once the menu is up: [0] is the boot.</summary>
    public static List<string[]> InMenu(params string[] lines)
    {
        var steps = Play(lines.Prepend("frames 10").ToArray());
        steps.RemoveAt(0);
        return steps;
    }

    /// <summary>A part of a step's status line: by position (1 lists the active canvas children) or by the name before its value.</summary>
    public static string Get(this string[] step, object part)
    {
        var parts = step[^1].Split(" | ");
        return part is int i ? parts[i] : parts.First(p => p.StartsWith(part + " ")).Substring(part.ToString().Length + 1);
    }
}
