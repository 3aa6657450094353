/*
 * Each test runs the example as a dotnet process with given arguments and click gaps and checks
 * its printout: an optional log line, then each object's on or off state and the flag.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

public class MinigameTests
{
    // Runs the built example as its users do and returns what it prints.
    private static string Play(string args, string clicks)
    {
        ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "example.dll") + " " + args)
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        using Process example = Process.Start(start);
        // Closing input after writing the clicks ends the example's read loop, so it plays its
        // final frames and exits.
        example.StandardInput.Write(clicks);
        example.StandardInput.Close();
        string output = example.StandardOutput.ReadToEnd();
        example.WaitForExit();
        return output;
    }

    [Fact]
    public void FourClicksTakeOutTheScrewsAndTheCover()
    {
        Assert.Equal("hoorayyyy\nMinigame off\nPlaque off\nScrewdriver on\nScrew1 off\nScrew2 off\nScrew3 off\nScrew4 off\n"
            + "Trigger0 off\nTrigger1 on\nNewPlaque off\nhasRemovedPlaque True\n", Play("screwdriver", "0\n2\n2\n2\n"));
    }

    [Fact]
    public void WithTheCoverOffFourClicksPutANewOneOn()
    {
        // With no clicks at all, the plaque and all four screws are expected to print as off once
        // the cover counts as removed.
        Assert.Contains("Plaque off\nScrewdriver on\nScrew1 off\nScrew2 off\nScrew3 off\nScrew4 off\n", Play("screwdriver removed", ""));
        Assert.Equal("hoorayyyy\nMinigame off\nPlaque on\nScrewdriver on\nScrew1 on\nScrew2 on\nScrew3 on\nScrew4 on\n"
            + "Trigger0 on\nTrigger1 off\nNewPlaque on\nhasRemovedPlaque False\n", Play("screwdriver removed", "0\n2\n2\n2\n"));
    }

    [Fact]
    public void WithoutAScrewdriverTheFirstClickEndsTheMinigame()
    {
        Assert.Equal("woooowwww\nMinigame off\nPlaque on\nScrewdriver off\nScrew1 on\nScrew2 on\nScrew3 on\nScrew4 on\n"
            + "Trigger0 on\nTrigger1 on\nNewPlaque off\nhasRemovedPlaque False\n", Play("", "0\n2\n"));
    }

    [Fact]
    public void AClickDuringTheHandAnimationCountsForNothing()
    {
        // The second click comes 0.5 s after the first, inside the 1.5 s hand wait, so Screw2 is
        // still expected to be in.
        Assert.Contains("Screw1 off\nScrew2 on\n", Play("screwdriver", "0\n0.5\n"));
        Assert.StartsWith("woooowwww\nMinigame off\nPlaque on\nScrewdriver off\nScrew1 on\nScrew2 on\n", Play("", "0\n0.5\n"));
    }
}
