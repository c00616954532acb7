using System;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Rune.Tests
{
    public class SoundTests
    {
        static int Count(string name)
        {
            return Play.Playing().FindAll(playing => playing == name).Count;
        }

        // Plays on until the sounds already started have ended.
        static void Quiet(Play play)
        {
            while (Play.Playing().Count > 0)
            {
                Thread.Sleep(50);
                play.Frames(1);
            }
        }

        [Fact]
        public void ShotsClearsLevelsAndTheCountdownPlayTheirSounds()
        {
            using (Play play = new Play())
            {
                play.ToMenu();
                play.StartCampaign();
                play.SetUpClearingShot(9);
                Quiet(play);
                // Counted right after the frame that takes the shot, before a later frame drops
                // the sounds that have ended.
                play.Pads.Held.Add(Keys.Space);
                for (int frame = 0; frame < 10 && play.Get<bool>("mouseReady"); frame++)
                {
                    play.Frames(1);
                }
                play.Pads.Held.Clear();
                Assert.Equal(1, Count("p2fire"));
                Assert.Equal(4, Count("destroyed"));
                Assert.Equal(1, Count("levelComplete"));

                while (play.Get<int>("symbNum") == 0)
                {
                    play.Frames(1);
                }
                Assert.Equal(1, Count("levelfin"));

                // The last ten seconds tick once each, then TimeUp: the game's clock is held at
                // half past each of those seconds in turn. Each second's sounds are counted right
                // after its frame, which first drops the sounds before it, waited out beforehand.
                Quiet(play);
                int end = play.Get<int>("levTime") + play.Get<int>("pauseTime") + play.Get<int>("timestamp");
                int ticks = 0, timeUps = 0;
                for (int second = 10; second >= 0; second--)
                {
                    while (Play.Sounding())
                    {
                        Thread.Sleep(50);
                    }
                    GameTimeExtensions.Skipped += TimeSpan.FromSeconds(end - second + 0.5) - new GameTime().TotalRealTime;
                    play.Frames(1);
                    ticks += Count("tick");
                    timeUps += Count("TimeUp");
                }
                Assert.Equal(10, ticks);
                Assert.Equal(1, timeUps);
            }
        }
    }
}
