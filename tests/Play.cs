using System;
using System.Globalization;
using System.IO;
using Xunit;

// The scripts keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
    // From the splash through a new game's intro into the office, which loads at the end.
    public const string ToOffice = "wait 2.1\npress New\nwait 6\nclick\npress Play\nwait 0.1\n";

    // Plays the commands as typed into the player, in a fresh save folder unless one is given,
    // and returns what was printed.
    public static string Run(string commands, string dir = null)
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", dir ?? Folder());
        var console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try { Player.Run(new StringReader(commands)); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    public static string Folder() => Directory.CreateTempSubdirectory().FullName;

    // A save as the game writes it: the clock and the stats (approval, score, health, stress, day).
    public static string Save(DateTime time, params float[] stats)
    {
        string dir = Folder();
        File.WriteAllText(Path.Combine(dir, "CurrentTime"), time.ToBinary().ToString());
        File.WriteAllLines(Path.Combine(dir, "Stats"), Array.ConvertAll(stats, s => s.ToString(CultureInfo.InvariantCulture)));
        return dir;
    }

    public static string[] Stats(string dir) => File.ReadAllLines(Path.Combine(dir, "Stats"));
}
