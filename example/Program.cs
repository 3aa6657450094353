// Plays the engine's part: builds the minigame's scene, plays frames of 1/60 s and feeds the clicks.
// Arguments: screwdriver, removed. Each line of standard input is one click, made that many seconds
// of game time after the one before (an empty line: at once).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

MinigameManager manager = new GameObject("MinigameManager").AddComponent<MinigameManager>();
manager.hasScrewdriver = args.Contains("screwdriver");
manager.hasRemovedPlaque = args.Contains("removed");
manager.triggers = new[] { new GameObject("Trigger0"), new GameObject("Trigger1") };
manager.newPlaque = new GameObject("NewPlaque");
manager.newPlaque.SetActive(false);
manager.minigame = new GameObject("Minigame");
CatRemovePlaque minigame = manager.minigame.AddComponent<CatRemovePlaque>();
minigame.screws = Enumerable.Range(1, 4).Select(i => new GameObject("Screw" + i)).ToArray();
minigame.plaque = new GameObject("Plaque");
minigame.screwDriver = new GameObject("Screwdriver");
minigame.anim_hand = new GameObject("Hand").AddComponent<Animator>();

string line;
while ((line = Console.ReadLine()) != null)
{
    double seconds = line.Trim() == "" ? 0 : double.Parse(line, CultureInfo.InvariantCulture);
    for (int frame = 1; frame < Math.Round(seconds * 60); frame++)
    {
        Engine.Frame(1 / 60f, false);
    }
    Engine.Frame(1 / 60f, true);
}
// Plays on for the last waits: 1.5 s for the hand, then 2 s before the minigame closes.
for (int frame = 0; frame < 4 * 60; frame++)
{
    Engine.Frame(1 / 60f, false);
}

foreach (GameObject g in new[] { manager.minigame, minigame.plaque, minigame.screwDriver }
    .Concat(minigame.screws).Concat(manager.triggers).Append(manager.newPlaque))
{
    Console.WriteLine(g.name + (g.activeSelf ? " on" : " off"));
}
Console.WriteLine("hasRemovedPlaque " + manager.hasRemovedPlaque);
