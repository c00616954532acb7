/*
 * These tests play the other modes: the timed round, co-op for two players and versus. Each checks
 * that the mode runs to its end, and that the campaign's level and score are still intact when the
 * player later picks the campaign again. Some assertions reach into private game fields by name,
 * and one writes straight into the keyboard state, so the tests depend on those field names
 * staying the same.
 */
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Rune.Tests
{
    public class ModeTests
    {
        [Fact]
        public void TimedRoundEndsOnTheClockWithTheFinalScoreAndKeepsTheTimedHighScore()
        {
            using (Play play = new Play(paid: true))
            {
                // The save holds level 5, a timed high score of 2 and a score of 7.
                play.Save(5, 0, 2, 7);
                play.ToMenu();
                play.Press(Keys.S);
                play.Press(Keys.J);
                // The timed round shows 99 where the campaign shows its level.
                Assert.Equal(99, play.Number(990, 175, 2));
                play.SetUpClearingShot(0);
                play.Press(Keys.Space);
                Assert.Equal(3, play.Number(960, 410, 4));

                play.Skip(play.Get<int>("timeLeft"));
                play.Frames(80);
                Assert.Equal(Screens.FinalScore, play.Pixel(100, 100));
                Assert.Equal(3, play.Number(600, 400, 4));
                Game1.SaveGameData saved = play.Saved();
                // The round's 3 points beat the stored timed high score of 2 and replace it, while
                // the campaign's level and score in the save stay as they were.
                Assert.Equal(3, saved.TimedHigh);
                Assert.Equal(5, saved.Level);
                Assert.Equal(7, saved.Score);

                play.Press(Keys.J);
                // The menu's timed high-score readout at (895, 610) now reads 3.
                Assert.Equal(3, play.Number(895, 610, 4));
                // The menu comes back with nothing highlighted, so S first lights item 1 before
                // the campaign starts.
                play.Press(Keys.S);
                play.StartCampaign();
                Assert.Equal(5, play.Number(990, 175, 2));
                Assert.Equal(7, play.Number(960, 410, 4));
            }
        }

        [Fact]
        public void CoopPlayerTwoJoinsOnASecondPadAndShootsOnTheSameBoard()
        {
            using (Play play = new Play())
            {
                play.ToMenu();
                play.Press(Keys.S);
                play.Press(Keys.S);
                // The first J opens the multiplayer menu, and the second picks its top entry,
                // co-op.
                play.Press(Keys.J);
                play.Press(Keys.J);
                play.Frames(70);
                Assert.Equal(Screens.MultiBoard, play.Pixel(100, 100));
                Assert.Equal(1, play.Number(990, 175, 2));

                // Start on pad Two brings player two in.
                play.Press(Keys.D5);
                foreach (Stone stone in play.Grid)
                {
                    stone.Type = 0;
                }
                // The board is emptied except for a blocker at (10, 9) and a god rune at (15, 3).
                // The god rune keeps the level from ending while player two shoots.
                play.Grid[10, 9].Type = 7;
                play.Grid[15, 3].Type = 9;
                int dealt = play.Get<Stone>("P2currentStone").Type;
                play.Press(Keys.NumPad0);
                // Player two's arrow starts on the left edge of row 9.
                Assert.Equal(dealt, play.Grid[9, 9].Type);

                // Player two on the keyboard alone, with no pad: a held NumPad0 fires one rune.
                typeof(Game1).GetField("p2Index", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(play.Game, PlayerIndex.Three);
                // The keyboard state's private key list is edited directly, so the key stays held
                // across several frames.
                List<Keys> keyboard = (List<Keys>)typeof(Keyboard).GetField("_keys", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                keyboard.Add(Keys.NumPad0);
                play.Frames(5);
                keyboard.Remove(Keys.NumPad0);
                // Five frames of a held key place one rune, at (8, 9), and nothing behind it at
                // (7, 9).
                Assert.NotEqual(0, play.Grid[8, 9].Type);
                Assert.Equal(0, play.Grid[7, 9].Type);
            }
        }

        [Fact]
        public void VersusShowsTheWinScreenOfThePlayerWhoseHomeRunesAreGone()
        {
            using (Play play = new Play(paid: true))
            {
                play.Save(4, 0, 0, 9);
                play.ToMenu();
                play.Press(Keys.S);
                play.Press(Keys.S);
                play.Press(Keys.J);
                play.Press(Keys.S);
                // In the multiplayer menu, S moves to the versus entry and J starts it.
                play.Press(Keys.J);
                // Versus uses board 80, whose readout stays 80 whatever level the campaign has
                // reached.
                Assert.Equal(80, play.Number(990, 175, 2));
                // The clock running out deals the versus board again.
                play.Skip(play.Get<int>("timeLeft"));
                play.Frames(3);
                // The board is dealt again, and the readout still shows 80.
                Assert.Equal(80, play.Number(990, 175, 2));

                play.SetUpClearingShot(10);
                // The shot set up with 10 clears type-10 runes, and a type-11 rune is placed at
                // (15, 3). After that, player one's win screen is shown.
                play.Grid[15, 3].Type = 11;
                play.Press(Keys.Space);
                play.Frames(80);
                Assert.Equal(Screens.P1Wins, play.Pixel(100, 100));

                play.Press(Keys.J);
                Assert.Equal(Screens.Menu, play.Pixel(100, 100));
                play.Press(Keys.S);
                play.StartCampaign();
                Assert.Equal(4, play.Number(990, 175, 2));
                // Versus left the campaign's level 4 and score 9 untouched.
                Assert.Equal(9, play.Number(960, 410, 4));
            }
        }

        [Fact]
        public void StartPausesAndResumesYQuitsAndBackWithBResetsTheCampaign()
        {
            using (Play play = new Play(paid: true))
            {
                play.Save(3, 0, 0, 5);
                play.ToMenu();
                play.StartCampaign();
                // Start pauses the game, so the board's fill is no longer at (100, 100), and a
                // second Start resumes it.
                play.Press(Keys.Enter);
                Assert.NotEqual(Screens.Board, play.Pixel(100, 100));
                play.Press(Keys.Enter);
                Assert.Equal(Screens.Board, play.Pixel(100, 100));

                play.Press(Keys.Enter);
                // Y, pressed while paused, quits to the menu, and the campaign keeps its level 3.
                play.Press(Keys.I);
                Assert.Equal(Screens.Menu, play.Pixel(100, 100));

                play.Press(Keys.S);
                play.StartCampaign();
                Assert.Equal(3, play.Number(990, 175, 2));
                play.Press(Keys.Enter);
                // Back with B, pressed while paused, returns to the menu and writes level 1 to the
                // save.
                play.Press(Keys.Back, Keys.K);
                Assert.Equal(Screens.Menu, play.Pixel(100, 100));
                Assert.Equal(1, play.Saved().Level);

                // Start with Back goes to the menu from anywhere.
                play.Press(Keys.S);
                play.StartCampaign();
                Assert.Equal(1, play.Number(990, 175, 2));
                play.Press(Keys.Enter, Keys.Back);
                Assert.Equal(Screens.Menu, play.Pixel(100, 100));

                // From timed play it gives the campaign back its own level and score.
                play.Press(Keys.S);
                play.Press(Keys.S);
                play.Press(Keys.J);
                play.SetUpClearingShot(0);
                play.Press(Keys.Space);
                // The timed shot scores, but going back to the campaign still gives level 1 and a
                // score of 0, so timed points never leak into the campaign.
                play.Press(Keys.Enter, Keys.Back);
                play.Press(Keys.S);
                play.StartCampaign();
                Assert.Equal(1, play.Number(990, 175, 2));
                Assert.Equal(0, play.Number(960, 410, 4));
            }
        }
    }
}
