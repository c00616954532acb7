using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;

namespace Rune
{
    /// <summary>
    /// Plays the game's sound effects by name. Initialize runs before LoadContent, so it keeps its
    /// own content manager on the sounds folder of the built content.
    /// </summary>
    static class Sound
    {
        static Dictionary<string, SoundEffect> effects = new Dictionary<string, SoundEffect>();

        public static void Initialize()
        {
            ContentManager content = new ContentManager(new GameServiceContainer(), "Content/sounds");

            foreach (string name in new string[] { "p2fire", "destroyed", "levelComplete", "levelfin", "tick", "TimeUp" })
            {
                effects[name] = content.Load<SoundEffect>(name);
            }
        }

        // Each call starts its own playback, so the same sound can overlap itself.
        public static void Play(string name)
        {
            effects[name].Play();
        }
    }
}
