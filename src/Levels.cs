using System;
using System.Text;

namespace Rune
{
    /// <summary>
    /// Lays out the board for each level by a rule on the level number, which seeds the placing,
    /// so a level is the same every time it is loaded. Levels 1 to 35 are the campaign (and
    /// co-op), 80 is versus and 99 the timed mode; any other number is laid out like the campaign.
    /// Runes go only in rows and columns 1 to 18, as row and column 0 and 19 hold the arrows.
    /// </summary>
    class Levels
    {
        // Steps toward the left, right, top and bottom edges.
        int[] stepX = { -1, 1, 0, 0 };
        int[] stepY = { 0, 0, -1, 1 };

        public void next(ref int levNum, ref Stone[,] runeGrid, ref int levTime, ref int symbNum)
        {
            Random rnd = new Random(levNum);
            bool[,] keepClear = new bool[20, 20];

            foreach (Stone stone in runeGrid)
            {
                stone.Type = 0;
            }

            if (levNum == 80)
            {
                // Versus: four home runes for player one (type 10, red) on the right half with a
                // lane to the right edge, mirrored by player two's (type 11, blue) on the left half
                // with a lane to the left edge, and mirrored blocks.
                for (int homes = 4, tries = 0; homes > 0 && tries < 1000; tries++)
                {
                    int x = rnd.Next(11, 16);
                    int y = rnd.Next(1, 19);
                    if (Free(runeGrid, keepClear, x, y, 10) && LaneOpen(runeGrid, x, y, 1)
                        && Free(runeGrid, keepClear, 19 - x, y, 11) && LaneOpen(runeGrid, 19 - x, y, 0))
                    {
                        PlaceGod(runeGrid, keepClear, x, y, 1, 10, 71);
                        PlaceGod(runeGrid, keepClear, 19 - x, y, 0, 11, 70);
                        homes--;
                    }
                }
                for (int blocks = 5, tries = 0; blocks > 0 && tries < 1000; tries++)
                {
                    int x = rnd.Next(1, 9);
                    int y = rnd.Next(1, 19);
                    if (Free(runeGrid, keepClear, x, y, 7) && Free(runeGrid, keepClear, 19 - x, y, 7))
                    {
                        runeGrid[x, y].Type = 7;
                        runeGrid[19 - x, y].Type = 7;
                        blocks--;
                    }
                }
                levTime = 300;
            }
            else if (levNum == 99)
            {
                // Timed: no god runes, the round ends on time.
                Scatter(runeGrid, keepClear, rnd, 12, 7);
                Scatter(runeGrid, keepClear, rnd, 40, 0);
                levTime = 90;
            }
            else
            {
                // Campaign: more god runes and blocks and less time as the levels go on.
                for (int gods = 1 + levNum / 4, tries = 0; gods > 0 && tries < 1000; tries++)
                {
                    int x = rnd.Next(1, 19);
                    int y = rnd.Next(1, 19);
                    int dir = rnd.Next(0, 4);
                    if (Free(runeGrid, keepClear, x, y, 9) && LaneOpen(runeGrid, x, y, dir))
                    {
                        PlaceGod(runeGrid, keepClear, x, y, dir, 9, 69);
                        gods--;
                    }
                }
                Scatter(runeGrid, keepClear, rnd, levNum, 7);
                Scatter(runeGrid, keepClear, rnd, 8 + levNum / 2, 0);
                levTime = 160 - 2 * levNum;
            }

            // The same count UpdateBoard makes after every shot.
            symbNum = 0;
            foreach (Stone stone in runeGrid)
            {
                if (stone.Type >= 9)
                {
                    symbNum++;
                }
            }
        }

        /// <summary>
        /// An empty cell in rows and columns 1 to 18, off every kept lane, with no neighbour of the
        /// same type (a rune with two clears at the first shot). God and home runes also keep apart
        /// from each other, as a clear spreads through touching ones.
        /// </summary>
        private bool Free(Stone[,] runeGrid, bool[,] keepClear, int x, int y, int type)
        {
            if (x < 1 || x > 18 || y < 1 || y > 18 || runeGrid[x, y].Type != 0 || keepClear[x, y])
            {
                return false;
            }
            for (int dir = 0; dir < 4; dir++)
            {
                int beside = runeGrid[x + stepX[dir], y + stepY[dir]].Type;
                if (beside == type || (type >= 9 && beside >= 9))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// A god or home rune is cleared from an empty cell beside it, so it needs a straight empty
        /// lane of at least three cells to an edge: shots from that edge stop against it and three
        /// of a colour can meet there.
        /// </summary>
        private bool LaneOpen(Stone[,] runeGrid, int x, int y, int dir)
        {
            int length = 0;
            for (x += stepX[dir], y += stepY[dir]; x > 0 && x < 19 && y > 0 && y < 19; x += stepX[dir], y += stepY[dir])
            {
                if (runeGrid[x, y].Type != 0)
                {
                    return false;
                }
                length++;
            }
            return length >= 3;
        }

        // Places a god or home rune with its looping animation and keeps its lane clear.
        private void PlaceGod(Stone[,] runeGrid, bool[,] keepClear, int x, int y, int dir, int type, int anim)
        {
            runeGrid[x, y].Type = type;
            runeGrid[x, y].Anim = anim;
            for (x += stepX[dir], y += stepY[dir]; x > 0 && x < 19 && y > 0 && y < 19; x += stepX[dir], y += stepY[dir])
            {
                keepClear[x, y] = true;
            }
        }

        // Puts count runes of type (0 for a random colour) on free cells; gives up after a number of
        // tries, so a crowded board still loads.
        private void Scatter(Stone[,] runeGrid, bool[,] keepClear, Random rnd, int count, int type)
        {
            for (int tries = 0; count > 0 && tries < 1000; tries++)
            {
                int x = rnd.Next(1, 19);
                int y = rnd.Next(1, 19);
                int next = type == 0 ? rnd.Next(1, 7) : type;
                if (Free(runeGrid, keepClear, x, y, next))
                {
                    runeGrid[x, y].Type = next;
                    count--;
                }
            }
        }
    }
}
