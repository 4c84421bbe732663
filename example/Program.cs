// The start: loads Classic1 (or the level named on the command line), runs frames in real time,
// takes typed commands from standard input and prints the screen whenever it changes.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        Levels.Add();
        // LoadLevel only queues the level for the first Frame; an unknown name is logged and the
        // loop runs with nothing loaded.
        Application.LoadLevel(args.Length > 0 ? args[0] : "Classic1");
        BlockingCollection<string> commands = new BlockingCollection<string>();
        // Console.ReadLine blocks, so input is read on its own thread and the frames keep running
        // while no command is typed.
        Thread reader = new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                commands.Add(line.Trim());
            }
            // Marks the end of input, so the loop can stop once the queue is empty.
            commands.CompleteAdding();
        });
        // A background thread still blocked in ReadLine does not keep the process alive after
        // "quit".
        reader.IsBackground = true;
        reader.Start();

        Stopwatch clock = Stopwatch.StartNew();
        double last = 0, waitUntil = 0;
        string shown = null;
        while (true)
        {
            // About 30 frames a second; deltaTime comes from the stopwatch, so a slow frame gets a
            // larger step.
            Thread.Sleep(33);
            double now = clock.Elapsed.TotalSeconds;
            Player.Frame((float)(now - last));
            last = now;
            string screen = Levels.Text();
            if (screen != shown)
            {
                Console.WriteLine(screen);
                shown = screen;
            }
            string command;
            // During a wait, frames still run and the screen still updates, but no command is
            // taken.
            if (now < waitUntil)
            {
                continue;
            }
            // TryTake does not block, and at most one command is taken per frame, so a click or
            // tap reaches the next frame's scripts before the next command runs.
            if (commands.TryTake(out command))
            {
                if (command == "quit")
                {
                    break;
                }
                waitUntil = Run(command, now);
            }
            else if (commands.IsCompleted)
            {
                break;
            }
        }
    }

    /// <summary>
    /// Runs one command; returns the time until which the next one waits.
    /// </summary>
    static double Run(string command, double now)
    {
        // Splits only at the first space, so "click Play Again" keeps "Play Again" as one
        // argument.
        string[] words = command.Split(new[] { ' ' }, 2);
        string argument = words.Length > 1 ? words[1] : string.Empty;
        // The list is taken in the same order Levels.Text numbers the cards, so "tap 1" taps the
        // top-left card on the printed screen.
        List<GameObject> cards = Levels.Shown();
        int number;
        // Click is false when the last frame drew no button with this text, and the command then
        // falls through to the help line.
        if (words[0] == "click" && Player.Click(argument))
        {
            return now;
        }
        if (words[0] == "tap" && int.TryParse(argument, out number) && number >= 1 && number <= cards.Count)
        {
            Player.Tap(cards[number - 1].transform.position);
            return now;
        }
        // Every card is named "Card", so a name picks the first match in creation order; card
        // numbers pick a specific card.
        if (words[0] == "tap" && GameObject.Find(argument) != null)
        {
            Player.Tap(GameObject.Find(argument).transform.position);
            return now;
        }
        double seconds;
        if (words[0] == "wait" && double.TryParse(argument, out seconds))
        {
            // For example, "wait 2" at now 5.0 holds commands until 7.0; a negative number causes
            // no wait.
            return now + seconds;
        }
        // A blank line is ignored without any message.
        if (command != string.Empty)
        {
            Console.WriteLine("? " + command + " (click <button text>, tap <n>, tap <object name>, wait <seconds>, quit)");
        }
        return now;
    }
}
