/*
 * These tests check the game as it starts: a 1280 × 720 back buffer, the logo screen and a looping
 * song. They also check how the first button presses assign gamepads to players. Screens holds the
 * fill colour of each screen, and the tests compare pixels against it to tell which screen is
 * showing.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace Rune.Tests
{
    public class StartTests
    {
        [Fact]
        public void OpensOnTheLogoWithTheSongAndPicksEachPlayersPad()
        {
            using (Play play = new Play())
            {
                play.Frames(5);
                Assert.Equal(1280, play.Game.GraphicsDevice.PresentationParameters.BackBufferWidth);
                Assert.Equal(720, play.Game.GraphicsDevice.PresentationParameters.BackBufferHeight);
                Assert.Equal(Screens.Logo, play.Pixel(640, 360));
                Assert.Equal(MediaState.Playing, MediaPlayer.State);
                // The song is set to repeat, so it keeps playing for as long as the game runs.
                Assert.True(MediaPlayer.IsRepeating);

                // Start on pad Two makes it player one's pad; the menu then answers pad Two.
                play.Press(Keys.D5);
                // It takes 50 frames to get from the logo to the menu.
                play.Frames(50);
                Assert.Equal(Screens.Menu, play.Pixel(100, 100));
                Assert.Equal(PlayerIndex.Two, play.Get<PlayerIndex>("p1Index"));
                // Only player one's pad is fixed at this point, and player two's pad stays open
                // until a button comes from another pad.
                Assert.False(play.Get<bool>("player2decided"));

                // A on pad One, a different pad, then picks player two's.
                play.Press(Keys.J);
                Assert.True(play.Get<bool>("player2decided"));
                // A press on pad One, which differs from player one's pad Two, fixes pad One as
                // player two's.
                Assert.Equal(PlayerIndex.One, play.Get<PlayerIndex>("p2Index"));
            }
        }
    }

    /// <summary>The placeholder screens' fills (src/Content/*.png).</summary>
    static class Screens
    {
        /// <summary>
        /// Each of these colours is the flat fill of a screen, so sampling a pixel on it tells
        /// which screen is up.
        /// </summary>
        public static readonly Color Logo = new Color(208, 208, 240);
        public static readonly Color Menu = new Color(42, 74, 42);
        public static readonly Color MultiMenu = new Color(74, 42, 74);
        public static readonly Color Board = new Color(30, 58, 90);
        public static readonly Color MultiBoard = new Color(58, 42, 26);
        public static readonly Color[] Help = { new Color(80, 64, 16), new Color(16, 80, 64), new Color(64, 16, 80) };
        public static readonly Color P1Wins = new Color(160, 32, 32);
        public static readonly Color FinalScore = new Color(32, 96, 96);
        public static readonly Color Sorry = new Color(96, 96, 32);
    }
}
