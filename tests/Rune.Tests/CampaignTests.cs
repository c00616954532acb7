/*
 * These tests drive the whole game through the Play harness by pressing keys and stepping frames.
 * They check the results by reading numbers drawn on screen, the fill colour of the current screen
 * and the data in the save file. They cover three things: clearing a level's last god rune moves
 * on to the next level, running out of time restarts a level, and finishing level 35 ends the
 * campaign.
 */
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Rune.Tests
{
    public class CampaignTests
    {
        [Fact]
        public void AShotThatClearsTheLastGodRuneLoadsTheNextLevelAndSaves()
        {
            using (Play play = new Play())
            {
                play.ToMenu();
                play.StartCampaign();
                // The two-digit number at (990, 175) is the level readout, and a game with no save
                // starts on level 1.
                Assert.Equal(1, play.Number(990, 175, 2));
                play.SetUpClearingShot(9);
                play.Press(Keys.Space);
                // Three runes and the god rune beside them.
                Assert.Equal(4, play.Number(960, 410, 4));
                // The clearing shot emptied this cell.
                Assert.Equal(0, play.Grid[5, 9].Type);

                // 75 frames are enough for the clear to play out and the next board to be dealt.
                play.Frames(75);
                Assert.Equal(2, play.Number(990, 175, 2));
                int gods = 0;
                foreach (Stone stone in play.Grid)
                {
                    // A god rune is any stone of type 9 or above, and the game's own symbNum count
                    // must match it.
                    gods += stone.Type >= 9 ? 1 : 0;
                }
                Assert.True(gods > 0);
                Assert.Equal(gods, play.Get<int>("symbNum"));

                // Reaching the next level wrote the save: level 2, the four points carried over,
                // and a high score raised to match them.
                Game1.SaveGameData saved = play.Saved();
                Assert.Equal(2, saved.Level);
                Assert.Equal(4, saved.Score);
                Assert.Equal(4, saved.High);
            }
        }

        [Fact]
        public void TimeUpRestartsTheLevelWithTheScoreItBeganWith()
        {
            using (Play play = new Play(paid: true))
            {
                // Judging by the checks in these tests, Save takes the level, high score, timed
                // high score and score, so this is level 3 with a score of 6.
                play.Save(3, 0, 0, 6);
                play.ToMenu();
                play.StartCampaign();
                play.SetUpClearingShot(9);
                // A second god rune stays on the board, so the shot scores 4 (6 + 4 = 10) but does
                // not finish the level.
                play.Grid[15, 3].Type = 9;
                play.Press(Keys.Space);
                Assert.Equal(10, play.Number(960, 410, 4));

                // Skipping the remaining time and then waiting 80 frames lets the restart finish.
                // The level stays 3, the score drops back to 6, and the board is dealt again with
                // (15, 3) empty.
                play.Skip(play.Get<int>("timeLeft"));
                play.Frames(80);
                Assert.Equal(3, play.Number(990, 175, 2));
                Assert.Equal(6, play.Number(960, 410, 4));
                Assert.Equal(0, play.Grid[15, 3].Type);
            }
        }

        [Fact]
        public void AfterLevel35TheFinalScoreShowsAndProgressGoesBackToLevel1()
        {
            using (Play play = new Play(paid: true))
            {
                play.Save(35, 0, 0, 20);
                play.ToMenu();
                play.StartCampaign();
                play.SetUpClearingShot(9);
                play.Press(Keys.Space);
                play.Frames(75);
                Assert.Equal(Screens.FinalScore, play.Pixel(100, 100));
                // The final clear adds 4 to the 20 carried in, so the final score is 24.
                Assert.Equal(24, play.Number(600, 400, 4));

                play.Press(Keys.J);
                Assert.Equal(Screens.Menu, play.Pixel(100, 100));
                Game1.SaveGameData saved = play.Saved();
                // Leaving the final score sends progress back to level 1 with a score of 0, but
                // the high score of 24 is kept.
                Assert.Equal(1, saved.Level);
                Assert.Equal(0, saved.Score);
                Assert.Equal(24, saved.High);
            }
        }
    }
}
