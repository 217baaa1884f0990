// Plays the engine's part: boots the game, shows the title, then plays each command-line token
// (a config key name, key:CODE, click:PATH, type:PATH=TEXT, paste=TEXT) and shows the screen.
using System;

public static class Program
{
    public static void Main(string[] args)
    {
        Host host = Host.boot();
        host.frames(20);
        host.print();
        foreach (string token in args)
        {
            Console.WriteLine("> " + token);
            host.play(token);
            host.print();
        }
    }
}
