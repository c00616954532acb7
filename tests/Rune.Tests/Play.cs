using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

// One game window at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Rune.Tests
{
    /// <summary>
    /// The real Game1 with the pad stand-in, as Program starts it, run frame by frame with its saves
    /// in a folder of its own. The pads are held through the stand-in's keys: pad One J = A, K = B,
    /// I = Y, Enter = Start, Backspace = Back, G = Guide, W/S the stick, Space the right trigger;
    /// pad Two 1 = A, NumPad0 the right trigger.
    /// </summary>
    class Play : IDisposable
    {
        // Game.Run pumps SDL's events, where MonoGame finds the pads, between frames;
        // RunOneFrame does not.
        static readonly MethodInfo pumpEvents = typeof(Game).Assembly.GetType("Microsoft.Xna.Framework.SdlGamePlatform")
            .GetMethod("SdlRunLoop", BindingFlags.NonPublic | BindingFlags.Instance);
        static readonly FieldInfo platform = typeof(Game).GetField("Platform", BindingFlags.NonPublic | BindingFlags.Instance);

        public readonly Game1 Game;
        public readonly VirtualPads Pads;
        public readonly string SaveFile;

        public Play(bool paid = false)
        {
            string storage = Path.Combine(Path.GetTempPath(), "rune-test-" + Guid.NewGuid());
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", storage);
            SaveFile = Path.Combine(storage, "Rune", "RunicSave", "Player1");
            Guide.IsTrialMode = !paid;

            Game = new Game1();
            Pads = new VirtualPads(Game);
            Game.Components.Add(Pads);
            // Game1 counts frames, not time, so the frames need not wait for the 30 ms step.
            Game.IsFixedTimeStep = false;
        }

        public void Frames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                Game.RunOneFrame();
                pumpEvents.Invoke(platform.GetValue(Game), null);
            }
        }

        /// <summary>Holds the keys for a few frames, lets go, and waits out the menus' 10-frame debounce.</summary>
        public void Press(params Keys[] keys)
        {
            Pads.Held.AddRange(keys);
            Frames(3);
            Pads.Held.Clear();
            Frames(12);
        }

        /// <summary>Player one picks pad One on the logo and the menu comes up.</summary>
        public void ToMenu()
        {
            Frames(1);
            Press(Keys.J);
            Frames(50);
        }

        /// <summary>From the menu: A on the campaign, and the level's board is dealt.</summary>
        public void StartCampaign()
        {
            Press(Keys.J);
            Frames(70);
        }

        public T Get<T>(string field)
        {
            return (T)typeof(Game1).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Game);
        }

        public Stone[,] Grid
        {
            get { return Get<Stone[,]>("runeGrid"); }
        }

        /// <summary>
        /// Empties the board but for one god or home rune at (5, 9) and two runes of player one's
        /// dealt colour right of it, so that a shot from the arrow's start (right edge, row 9) makes
        /// three and clears the god rune.
        /// </summary>
        public void SetUpClearingShot(int godType)
        {
            foreach (Stone stone in Grid)
            {
                stone.Type = 0;
            }
            Grid[5, 9].Type = godType;
            Grid[6, 9].Type = Get<Stone>("currentStone").Type;
            Grid[7, 9].Type = Get<Stone>("currentStone").Type;
        }

        /// <summary>Moves the game's real-time clock on instead of waiting.</summary>
        public void Skip(int seconds)
        {
            GameTimeExtensions.Skipped += TimeSpan.FromSeconds(seconds);
        }

        /// <summary>The colour the last frame drew at a point of the 1280x720 window.</summary>
        public Color Pixel(int x, int y)
        {
            Color[] pixel = new Color[1];
            Game.GraphicsDevice.GetBackBufferData(new Rectangle(x, y, 1, 1), pixel, 0, 1);
            return pixel[0];
        }

        /// <summary>The number whose digits are drawn from x at y, each digit a grey of its own (numbers/*.png).</summary>
        public int Number(int x, int y, int digits)
        {
            int number = 0;
            for (int i = 0; i < digits; i++)
            {
                number = number * 10 + (Pixel(x + 10 + i * 20, y + 15).R - 20) / 25;
            }
            return number;
        }

        public Game1.SaveGameData Saved()
        {
            using (FileStream stream = File.OpenRead(SaveFile))
            {
                return (Game1.SaveGameData)new XmlSerializer(typeof(Game1.SaveGameData)).Deserialize(stream);
            }
        }

        public void Save(int level, int high, int timedHigh, int score)
        {
            Game1.SaveGameData data = new Game1.SaveGameData { Level = level, High = high, TimedHigh = timedHigh, Score = score };
            Directory.CreateDirectory(Path.GetDirectoryName(SaveFile));
            using (FileStream stream = File.Create(SaveFile))
            {
                new XmlSerializer(typeof(Game1.SaveGameData)).Serialize(stream, data);
            }
        }

        // MonoGame's pool of sound instances, which outlives a game and its OpenAL context.
        static readonly Type pool = typeof(Game).Assembly.GetType("Microsoft.Xna.Framework.Audio.SoundEffectInstancePool");

        static IList Pooled(string list)
        {
            return (IList)pool.GetField(list, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        }

        /// <summary>The names of the sounds playing now.</summary>
        public static List<string> Playing()
        {
            List<string> names = new List<string>();
            foreach (SoundEffectInstance instance in Pooled("_playingInstances"))
            {
                names.Add(((SoundEffect)typeof(SoundEffectInstance).GetField("_effect", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(instance)).Name);
            }
            return names;
        }

        /// <summary>Whether a sound started is still sounding; the next frame drops those that are not.</summary>
        public static bool Sounding()
        {
            foreach (SoundEffectInstance instance in Pooled("_playingInstances"))
            {
                if (instance.State == SoundState.Playing)
                {
                    return true;
                }
            }
            return false;
        }

        public void Dispose()
        {
            // Sound's effects outlive the game. Left to the finalizer, they would delete the next
            // game's OpenAL buffers, which reuse their ids, and its sounds would play nothing.
            foreach (SoundEffect effect in ((Dictionary<string, SoundEffect>)typeof(Sound).GetField("effects", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Values)
            {
                effect.Dispose();
            }
            Game.Dispose();
            // MonoGame closes OpenAL with the game but leaves its sound system marked as set up,
            // so the next game in this process would load its sounds with no OpenAL context.
            FieldInfo soundSystem = typeof(SoundEffect).GetField("_systemState", BindingFlags.NonPublic | BindingFlags.Static);
            soundSystem.SetValue(null, Enum.Parse(soundSystem.FieldType, "NotInitialized"));
            Guide.IsTrialMode = true;
        }
    }
}
