// Replacement for XNA 3.1's GameTime.TotalRealTime, which MonoGame lacks: the wall-clock time
// since the game first read it, whatever the fixed time step does.
using System;
using System.Diagnostics;

namespace Microsoft.Xna.Framework
{
    public static class GameTimeExtensions
    {
        static readonly Stopwatch clock = Stopwatch.StartNew();

        // Lets a test move the clock on instead of waiting out a round.
        internal static TimeSpan Skipped;

        extension(GameTime gameTime)
        {
            public TimeSpan TotalRealTime => clock.Elapsed + Skipped;
        }
    }
}
