using System;
using Microsoft.Xna.Framework;
using Xunit;

namespace Rune.Tests
{
    public class UpdateBoardTests : IDisposable
    {
        // Each cleared rune plays its sound, so the board is checked inside a running game.
        Play play = new Play();

        public UpdateBoardTests()
        {
            play.Frames(1);
        }

        public void Dispose()
        {
            play.Dispose();
        }

        static Stone[,] grid;
        static int symbNum, score;

        // Lays out rows of the board from text: '.' empty, a digit that type, 'g' a god rune (9).
        static void Lay(params string[] rows)
        {
            grid = new Stone[20, 20];
            for (int i = 0; i < 400; i++)
            {
                grid[i % 20, i / 20] = new Stone();
            }
            for (int y = 0; y < rows.Length; y++)
            {
                for (int x = 0; x < rows[y].Length; x++)
                {
                    grid[x, y].Type = rows[y][x] == '.' ? 0 : rows[y][x] == 'g' ? 9 : rows[y][x] - '0';
                }
            }
            score = 0;
            new UpdateBoard().update(ref grid, ref symbNum, ref score);
        }

        [Fact]
        public void ThreeOrMoreOfAColourClearAndScoreOneEach()
        {
            Lay("......",
                ".111..",
                ".2....",
                ".22.33",
                "......");
            Assert.Equal(6, score);
            Assert.Equal(0, grid[1, 1].Type);
            Assert.Equal(0, grid[3, 1].Type);
            Assert.Equal(0, grid[2, 3].Type);
            // Two of a colour stay, and so does everything else.
            Assert.Equal(3, grid[4, 3].Type);
            Assert.Equal(1, grid[1, 1].Anim);
        }

        [Fact]
        public void BlocksAndGodRunesNeverMatchByColour()
        {
            Lay("777.ggg",
                "7......");
            Assert.Equal(0, score);
            Assert.Equal(7, grid[1, 0].Type);
            Assert.Equal(3, symbNum);
        }

        [Fact]
        public void GodRunesTouchingAClearGoWithTheGodRunesTheyTouchAndTheRestAreCounted()
        {
            Lay("g.....g",
                "2gg....",
                "2g.....",
                "2......");
            // Three twos, three god runes beside them and the one beside those.
            Assert.Equal(7, score);
            Assert.Equal(0, grid[2, 1].Type);
            Assert.Equal(9, grid[2, 1].Anim);
            Assert.Equal(9, grid[6, 0].Type);
            Assert.Equal(1, symbNum);
        }
    }

    public class FireTests
    {
        static Stone[,] grid;

        // A rune of type 3 fired from the arrow's cell on the given edge along row or column 9,
        // with a block at the given cell or none; returns the cell it stops in.
        static Point Shoot(string direction, Point start, Point block)
        {
            grid = new Stone[20, 20];
            for (int i = 0; i < 400; i++)
            {
                grid[i % 20, i / 20] = new Stone();
            }
            if (block.X >= 0)
            {
                grid[block.X, block.Y].Type = 7;
            }
            grid[start.X, start.Y].Type = 3;
            int x = start.X, y = start.Y;
            Fire fire = new Fire();
            switch (direction)
            {
                case "right": fire.right(ref grid, ref x, ref y); break;
                case "left": fire.left(ref grid, ref x, ref y); break;
                case "up": fire.up(ref grid, ref x, ref y); break;
                default: fire.down(ref grid, ref x, ref y); break;
            }
            for (int i = 0; i < 400; i++)
            {
                if (grid[i % 20, i / 20].Type == 3)
                {
                    return new Point(i % 20, i / 20);
                }
            }
            return new Point(-1, -1);
        }

        [Fact]
        public void EachDirectionStopsBeforeTheFirstTakenCellOrAtTheWall()
        {
            Point none = new Point(-1, -1);
            Assert.Equal(new Point(9, 9), Shoot("right", new Point(0, 9), new Point(10, 9)));
            Assert.Equal(new Point(19, 9), Shoot("right", new Point(0, 9), none));
            Assert.Equal(new Point(6, 9), Shoot("left", new Point(19, 9), new Point(5, 9)));
            Assert.Equal(new Point(0, 9), Shoot("left", new Point(19, 9), none));
            Assert.Equal(new Point(9, 5), Shoot("up", new Point(9, 19), new Point(9, 4)));
            Assert.Equal(new Point(9, 0), Shoot("up", new Point(9, 19), none));
            Assert.Equal(new Point(9, 11), Shoot("down", new Point(9, 0), new Point(9, 12)));
            Assert.Equal(new Point(9, 19), Shoot("down", new Point(9, 0), none));
            // A rune with a taken cell beside it stays where it was put.
            Assert.Equal(new Point(19, 9), Shoot("left", new Point(19, 9), new Point(18, 9)));
            Assert.Equal(7, grid[18, 9].Type);
        }

        [Fact]
        public void ThePreviewMarksTheShotsPathForItsOwnPlayer()
        {
            Shoot("left", new Point(19, 9), new Point(5, 9));
            grid[6, 9].Type = 0;
            grid[19, 9].Type = 0;
            int x = 19, y = 9;
            new Fire().predictLeft(ref grid, ref x, ref y);
            for (int column = 0; column < 20; column++)
            {
                Assert.Equal(column > 5, grid[column, 9].Predicting);
                Assert.False(grid[column, 9].P2Predicting);
            }
            x = 9;
            y = 19;
            new Fire().P2predictUp(ref grid, ref x, ref y);
            Assert.True(grid[9, 0].P2Predicting);
            Assert.True(grid[9, 10].P2Predicting);
            Assert.False(grid[8, 10].P2Predicting);
            // Over a taken arrow cell only that cell is marked.
            grid[0, 3].Type = 1;
            x = 0;
            y = 3;
            new Fire().predictRight(ref grid, ref x, ref y);
            Assert.True(grid[0, 3].Predicting);
            Assert.False(grid[1, 3].Predicting);
        }
    }
}
