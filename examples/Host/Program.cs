/*
 * Runs the host loop. Main builds the scene through HostScene, then starts a background thread
 * that reads lines into a queue. Each frame the loop takes at most one line from that queue,
 * handles quit and wait itself, and passes any other line to HostConsole.Execute before stepping
 * the engine by one frame. Print wraps both of these calls, so an exception is printed and the
 * loop keeps going.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using UnityEngine;

/// <summary>
/// Runs the first scene in real time (30 frames a second) and takes one typed command a frame from standard input,
/// read on its own thread; at the end of the input, or on quit, the program ends.
/// </summary>
public static class Program
{
    /// <summary>
    /// One frame is about 0.0333 seconds; this value is both the engine step and the wall-clock
    /// length of a frame.
    /// </summary>
    private const float FrameSeconds = 1f / 30;

    public static void Main()
    {
        HostScene.Build();
        BlockingCollection<string> lines = new BlockingCollection<string>();
        Thread reader = new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                lines.Add(line);
            }
            // This marks the end of input, so the loop can stop once the queue is empty.
            lines.CompleteAdding();
        });
        // The thread is a background thread, so a reader blocked in ReadLine does not keep the
        // process alive after Main returns.
        reader.IsBackground = true;
        reader.Start();

        Stopwatch clock = Stopwatch.StartNew();
        double waitUntil = 0;
        while (!Engine.QuitRequested)
        {
            double frameEnd = clock.Elapsed.TotalSeconds + FrameSeconds;
            // No command is taken while a wait is running, and TryTake does not block when the
            // queue is empty.
            if (clock.Elapsed.TotalSeconds >= waitUntil && lines.TryTake(out string command))
            {
                string[] words = command.Trim().Split(' ');
                if (words[0] == "quit")
                {
                    break;
                }
                if (words[0] == "wait")
                {
                    float seconds;
                    // With no number, the wait is one second; text that does not parse leaves
                    // seconds at 0, so there is no wait.
                    float.TryParse(words.Length > 1 ? words[1] : "1", NumberStyles.Float, CultureInfo.InvariantCulture, out seconds);
                    waitUntil = clock.Elapsed.TotalSeconds + seconds;
                }
                else
                {
                    Print(() => HostConsole.Execute(command));
                }
            }
            else if (clock.Elapsed.TotalSeconds >= waitUntil && lines.IsCompleted)
            {
                // The loop ends here only when input has ended, the queue is empty and no wait is
                // pending.
                break;
            }
            Print(() => { Engine.Step(FrameSeconds); return ""; });
            // This is the time left in the frame: if the frame took 10 ms, (0.0333 - 0.010) * 1000
            // is cast to 23 ms; a frame that overran gives no sleep.
            int sleep = (int)((frameEnd - clock.Elapsed.TotalSeconds) * 1000);
            if (sleep > 0)
            {
                Thread.Sleep(sleep);
            }
        }
        Engine.Quit();
    }

    private static void Print(Func<string> run)
    {
        try
        {
            string text = run();
            if (text.Length > 0)
            {
                Console.WriteLine(text);
            }
        }
        catch (Exception e)
        {
            Console.WriteLine("host: " + e);
        }
    }
}
