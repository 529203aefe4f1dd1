using System;

/// <summary>
/// The start: builds the scenes, loads the title and reads one command a line until input ends.
/// The game's own log goes to standard error.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Boot();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0) continue;
            Console.WriteLine("> " + line.Trim());
            Console.WriteLine(Commands.Run(line));
        }
    }
}
