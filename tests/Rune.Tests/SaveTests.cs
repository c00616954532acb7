/*
 * These tests check loading the save. A trial game and a paid game with no save file both keep
 * their defaults, while a paid game takes the high scores, level and score from the save. Signing
 * player one's profile out and back in resets progress and then reloads it.
 */
using System.IO;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Rune.Tests
{
    public class SaveTests
    {
        [Fact]
        public void PaidStartLoadsTheSaveButATrialOrAMissingFileKeepsTheDefaults()
        {
            using (Play play = new Play())
            {
                play.Save(7, 42, 13, 5);
                play.ToMenu();
                // A trial game ignores the save, so the high score at (455, 610) and the timed
                // high score at (895, 610) both read 0.
                Assert.Equal(0, play.Number(455, 610, 4));
                Assert.Equal(0, play.Number(895, 610, 4));
            }
            using (Play play = new Play(paid: true))
            {
                play.ToMenu();
                Assert.Equal(0, play.Number(455, 610, 4));
                // Starting a paid game with no save file does not create one.
                Assert.False(File.Exists(play.SaveFile));
            }
            using (Play play = new Play(paid: true))
            {
                play.Save(7, 42, 13, 5);
                play.ToMenu();
                Assert.Equal(42, play.Number(455, 610, 4));
                Assert.Equal(13, play.Number(895, 610, 4));
                play.StartCampaign();
                Assert.Equal(7, play.Number(990, 175, 2));
                Assert.Equal(5, play.Number(960, 410, 4));
            }
        }

        [Fact]
        public void SigningOutResetsProgressAndSigningInLoadsItAgain()
        {
            using (Play play = new Play(paid: true))
            {
                play.Save(7, 42, 13, 5);
                play.ToMenu();
                Assert.Equal(42, play.Number(455, 610, 4));

                // The Guide button signs player one's profile out, and again back in.
                play.Press(Keys.G);
                // Signing out drops the high score to 0 and the level back to 1.
                Assert.Equal(0, play.Number(455, 610, 4));
                Assert.Equal(1, play.Get<int>("levNum"));
                play.Press(Keys.G);
                Assert.Equal(42, play.Number(455, 610, 4));
                // Signing back in reloads the save, so the high score is 42 and the level is 7
                // again.
                Assert.Equal(7, play.Get<int>("levNum"));
            }
        }
    }
}
