// Starts the game's scene and runs the commands typed on standard input; see README.md.
using System;

public static class Program
{
    public static void Main(string[] args)
    {
        int height = Array.IndexOf(args, "--height");
        int fullScreen = Array.IndexOf(args, "--fullscreen");
        Scene.Build(height < 0 ? 2000 : int.Parse(args[height + 1]), fullScreen < 0 ? 0 : int.Parse(args[fullScreen + 1]));
        Console.Write(Scene.Show());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (Console.IsInputRedirected)
            {
                Console.WriteLine("> " + line);
            }
            // The engine logs an exception and goes on with the next frame.
            try
            {
                Console.Write(Scene.Do(line) + "\n" + Scene.Show());
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception: " + e.Message);
            }
        }
    }
}
