/*
 * These tests check the board layouts produced by Levels.next without starting the game. Every
 * checked board must keep its border empty, count its god runes correctly, leave each god rune
 * clearable and be deterministic. They also check that a freshly dealt board holds no match that
 * would score on the first check, that versus board 80 is mirrored, and that later levels are
 * harder than early ones.
 */
using Xunit;

namespace Rune.Tests
{
    public class LevelsTests
    {
        /// <summary>
        /// Board fills these two values through ref, and a test reads them after each Board call,
        /// so they always describe the last board built.
        /// </summary>
        static int levTime, symbNum;

        /// <summary>
        /// This builds a 20 × 20 grid of new stones, with index i going to (i % 20, i / 20), and
        /// lets Levels.next lay out level levNum on it.
        /// </summary>
        static Stone[,] Board(int levNum)
        {
            Stone[,] grid = new Stone[20, 20];
            for (int i = 0; i < 400; i++)
            {
                grid[i % 20, i / 20] = new Stone();
            }
            new Levels().next(ref levNum, ref grid, ref levTime, ref symbNum);
            return grid;
        }

        // Empty cells from (x, y) to the edge, or -1 where something stands in the way.
        static int Lane(Stone[,] grid, int x, int y, int dx, int dy)
        {
            int length = 0;
            // The walk stops before the border row or column, so the border cells are never
            // counted. For example, walking right from x = 15 visits 16, 17 and 18, which gives a
            // length of 3.
            for (x += dx, y += dy; x > 0 && x < 19 && y > 0 && y < 19; x += dx, y += dy, length++)
            {
                if (grid[x, y].Type != 0)
                {
                    return -1;
                }
            }
            return length;
        }

        [Fact]
        public void EveryBoardCountsItsGodRunesWhichCanAllBeClearedAndKeepsItsBordersEmpty()
        {
            for (int levNum = 1; levNum <= 99; levNum++)
            {
                // The checked boards are levels 1–36 plus the special boards 80 and 99.
                if (levNum > 36 && levNum != 80 && levNum != 99)
                {
                    continue;
                }
                Stone[,] grid = Board(levNum);
                int gods = 0;
                for (int x = 0; x < 20; x++)
                {
                    for (int y = 0; y < 20; y++)
                    {
                        if (x == 0 || x == 19 || y == 0 || y == 19)
                        {
                            Assert.Equal(0, grid[x, y].Type);
                        }
                        if (grid[x, y].Type >= 9)
                        {
                            gods++;
                            // A type-9 god rune must carry Anim 69, and types above 9 are exempt
                            // from this check.
                            Assert.True(grid[x, y].Type > 9 || grid[x, y].Anim == 69);
                            // A lane of three empty cells to an edge, where three of a colour can meet.
                            int lane = System.Math.Max(System.Math.Max(Lane(grid, x, y, -1, 0), Lane(grid, x, y, 1, 0)),
                                System.Math.Max(Lane(grid, x, y, 0, -1), Lane(grid, x, y, 0, 1)));
                            Assert.True(lane >= 3, "level " + levNum + " god rune at " + x + "," + y);
                        }
                    }
                }
                Assert.Equal(gods, symbNum);
                // Every level's time must lie between 1 and 999.
                Assert.InRange(levTime, 1, 999);
                // Boards 80 and 99 may have no god runes, but every campaign level must have at
                // least one.
                Assert.True(levNum > 36 || gods > 0);

                // The first shot's check clears nothing that the level laid out itself.
                int score = 0;
                // A score of 0 and an unchanged count mean the layout held no ready-made match.
                new UpdateBoard().update(ref grid, ref symbNum, ref score);
                Assert.Equal(0, score);
                Assert.Equal(gods, symbNum);
            }
        }

        [Fact]
        public void VersusGivesEachPlayerFourMirroredHomeRunes()
        {
            Stone[,] grid = Board(80);
            int home = 0;
            for (int x = 0; x < 20; x++)
            {
                for (int y = 0; y < 20; y++)
                {
                    if (grid[x, y].Type == 10)
                    {
                        home++;
                        // The type-10 home runes sit in the right half and carry Anim 71. Each has
                        // a type-11 twin with Anim 70 at the mirrored column 19 − x.
                        Assert.True(x > 9);
                        Assert.Equal(71, grid[x, y].Anim);
                        Assert.Equal(11, grid[19 - x, y].Type);
                        Assert.Equal(70, grid[19 - x, y].Anim);
                    }
                    // Type-7 stones are placed symmetrically across the vertical centre line.
                    Assert.Equal(grid[x, y].Type == 7, grid[19 - x, y].Type == 7);
                }
            }
            Assert.Equal(4, home);
            // The count of 8 covers both players' four home runes.
            Assert.Equal(8, symbNum);
        }

        [Fact]
        public void ALevelIsTheSameEachTimeAndLaterLevelsAreHarder()
        {
            Stone[,] first = Board(1);
            int firstTime = levTime, firstGods = symbNum;
            Stone[,] again = Board(1);
            Stone[,] second = Board(2);
            bool differ = false;
            for (int i = 0; i < 400; i++)
            {
                Assert.Equal(first[i % 20, i / 20].Type, again[i % 20, i / 20].Type);
                differ |= first[i % 20, i / 20].Type != second[i % 20, i / 20].Type;
            }
            Assert.True(differ);

            Board(35);
            // Level 35 gives less time and more god runes than level 1.
            Assert.True(levTime < firstTime);
            Assert.True(symbNum > firstGods);
        }
    }
}
