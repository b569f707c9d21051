/*
 * Console front end for one screen. It checks the single screen argument, builds that screen,
 * lists its buttons and prints the starting state. After that it reads commands until input ends
 * or a line reads "quit", echoing each command with the changes Host returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Runs one screen: dotnet run --project example -- SCREEN, then one command a line on standard input.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        // Exit code 1 for a wrong argument count or an unknown screen.
        if (args.Length != 1 || !Host.Screens.ContainsKey(args[0]))
        {
            Console.WriteLine("usage: dotnet run --project example -- SCREEN, where SCREEN is one of: {0}", string.Join(", ", Host.Screens.Keys));
            return 1;
        }

        Host.Build(args[0]);
        Console.WriteLine("buttons: {0}", string.Join(", ", Host.ButtonNames()));
        // This first report lists every non-empty starting text, because Build left the text
        // snapshot empty.
        Print(Host.Run("wait 2"));

        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            // Blank lines are skipped without an echo.
            if (line.Trim().Length == 0) continue;
            Console.WriteLine("> {0}", line.Trim());
            try
            {
                Print(Host.Run(line));
            }
            catch (Exception exception)
            {
                // A failing command, such as an unknown object name, prints its message and the
                // loop goes on.
                Console.WriteLine("error: {0}", exception.Message);
            }
        }
        return 0;
    }

    private static void Print(IEnumerable<string> lines)
    {
        foreach (var line in lines) Console.WriteLine("  {0}", line);
    }
}
