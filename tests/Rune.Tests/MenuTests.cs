/*
 * These tests cover menu navigation. Their only evidence is screen pixels: a highlighted entry is
 * found by sampling the spot where its bar is drawn and comparing it with the plain menu fill. W
 * and S move the stick up and down, and J acts as the A button. Together the tests cover wrapping
 * over the five main items, paging through help, the multiplayer submenu, the exit item and the
 * trial-only screens.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Rune.Tests
{
    public class MenuTests
    {
        // Where Draw puts the main menu's five highlight bars.
        static readonly Point[] items = { new Point(575, 250), new Point(530, 310), new Point(530, 370), new Point(592, 429), new Point(547, 490) };

        /// <summary>
        /// This returns the 1-based number of the first bar whose sample, taken 5 px inside its
        /// corner, differs from the menu fill, or 0 when none does. It relies on the menu backdrop
        /// being the flat Menu colour at each of those points.
        /// </summary>
        static int Highlighted(Play play)
        {
            for (int i = 0; i < items.Length; i++)
            {
                if (play.Pixel(items[i].X + 5, items[i].Y + 5) != Screens.Menu)
                {
                    return i + 1;
                }
            }
            return 0;
        }

        [Fact]
        public void StickMovesTheHighlightOverFiveItemsWrappingBothWays()
        {
            using (Play play = new Play())
            {
                play.ToMenu();
                Assert.Equal(1, Highlighted(play));
                play.Press(Keys.W);
                // Moving up from item 1 wraps round to item 5, and moving down from 5 wraps back
                // to 1.
                Assert.Equal(5, Highlighted(play));
                play.Press(Keys.S);
                Assert.Equal(1, Highlighted(play));
                play.Press(Keys.S);
                play.Press(Keys.S);
                Assert.Equal(3, Highlighted(play));
            }
        }

        [Fact]
        public void HelpShowsThreePagesThenTheMenu()
        {
            using (Play play = new Play())
            {
                play.ToMenu();
                play.Press(Keys.W);
                play.Press(Keys.W);
                // Two presses up from item 1 go 1 → 5 → 4, so help is the fourth item.
                play.Press(Keys.J);
                for (int page = 0; page < 3; page++)
                {
                    Assert.Equal(Screens.Help[page], play.Pixel(100, 100));
                    play.Press(Keys.J);
                }
                Assert.Equal(Screens.Menu, play.Pixel(100, 100));
            }
        }

        [Fact]
        public void MultiplayerMenuWrapsOverCoopVersusAndBack()
        {
            using (Play play = new Play())
            {
                play.ToMenu();
                play.Press(Keys.S);
                play.Press(Keys.S);
                // Two presses down from item 1 reach item 3, the multiplayer menu.
                play.Press(Keys.J);
                Assert.Equal(Screens.MultiMenu, play.Pixel(100, 100));
                // The multiplayer menu opens with its top entry, at (587, 253), highlighted.
                Assert.NotEqual(Screens.MultiMenu, play.Pixel(587, 253));
                play.Press(Keys.W);
                // Moving up from the top wraps to the bottom entry at (589, 434), which leads back
                // to the main menu.
                Assert.Equal(Screens.MultiMenu, play.Pixel(587, 253));
                Assert.NotEqual(Screens.MultiMenu, play.Pixel(589, 434));
                play.Press(Keys.J);
                Assert.Equal(Screens.Menu, play.Pixel(100, 100));
            }
        }

        [Fact]
        public void ExitEndsTheProgramButAReturnToTheMenuHighlightsNothingUntilTheStickMoves()
        {
            using (Play play = new Play())
            {
                bool exiting = false;
                play.Game.Exiting += (sender, args) => exiting = true;
                play.ToMenu();
                play.StartCampaign();
                play.Press(Keys.Enter, Keys.Back);
                // Start with Back returns to the menu with no bar lit, so A does nothing here and
                // the exit item cannot be chosen by accident.
                Assert.Equal(0, Highlighted(play));
                play.Press(Keys.J);
                Assert.False(exiting);
                Assert.Equal(Screens.Menu, play.Pixel(100, 100));
                play.Press(Keys.S);
                Assert.Equal(1, Highlighted(play));
                // Down lights item 1, and up from there wraps to item 5, the exit item.
                play.Press(Keys.W);
                Assert.False(exiting);
                play.Press(Keys.J);
                Assert.True(exiting);
            }
        }

        [Fact]
        public void TrialShowsItsBarAndBGivesTheSorryScreen()
        {
            using (Play play = new Play())
            {
                play.ToMenu();
                // The trial bar drawn near the top covers (360, 40).
                Assert.NotEqual(Screens.Menu, play.Pixel(360, 40));
                play.Press(Keys.K);
                Assert.Equal(Screens.Sorry, play.Pixel(100, 100));
                play.Press(Keys.J);
                // After A leaves the sorry screen, the menu takes 20 frames to come back.
                play.Frames(20);
                Assert.Equal(Screens.Menu, play.Pixel(100, 100));
            }
        }
    }
}
