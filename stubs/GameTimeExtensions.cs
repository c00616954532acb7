// Replacement for XNA 3.1's GameTime.TotalRealTime, which MonoGame lacks: wall-clock time, whatever
// the fixed time step does, counted from the game's first reading of it (Game1 uses differences).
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
