/*
 * Slides a fired rune across a 20-by-20 grid of Stone objects and marks the path a shot would
 * take. The four direction methods move the Type value one empty cell at a time from the start
 * cell until the next cell is occupied or the edge is reached, then set Appear on the cell they
 * take as the stopping cell. The predict methods leave Type alone and only set Predicting for
 * player one or P2Predicting for player two. They set it on the start cell and on each empty cell
 * ahead of it, and never clear a flag, so the players' MouseActions reset that flag across the
 * whole grid before calling them. MouseActions also places the current rune on the start cell
 * before calling a direction method, and calls UpdateBoard.update after it.
 */
using System;
using System.Text;

namespace Rune
{
    class Fire
    {
        #region Directions
        // Player1 Movements       
        public void right(ref Stone[,] runeGrid, ref int mouseX, ref int mouseY)
        {
            // The ref coordinates are copied into locals, so the caller's mouseX and mouseY stay
            // unchanged while x walks along the row.
            int x = mouseX; 
            int y = mouseY;
            int counter = 0; // holds the space the rune had to stop at in case to hit the wall

            // Each step moves only Type into the next column and empties the old cell; other Stone
            // fields such as Destroyed, Anim and Predicting stay with their cells. The bound of 19
            // means the first grid dimension must hold at least 20 columns.
            for (; x < 19; x++)
            {
                if (runeGrid[x + 1, y].Type == 0)
                {
                    runeGrid[x + 1, y].Type = runeGrid[x, y].Type;
                    runeGrid[x, y].Type = 0;
                    counter = x + 1;
                }
                else
                {
                    // Setting x to 20 ends the loop at the first occupied cell, because the
                    // increment then takes x to 21, past the test.
                    x = 20; 
                }
            }
            // counter starts at 0 and changes only after a successful step, so a rune that could
            // not move at all marks column 0 of the row. Example: from column 2 with columns 3 to
            // 19 empty, counter ends at 19.
            runeGrid[counter, y].Appear = true; // set the animation after the animation has taken place
        }

        public void left(ref Stone[,] runeGrid,ref int mouseX, ref int mouseY)
        {
            int x = mouseX;
            int y = mouseY;
            int counter = 0;
            int hit = 0; // used to test if the rune hit the wall

            for (; x > 0; x--)
            {
                if (runeGrid[x - 1, y].Type == 0)
                {
                    runeGrid[x - 1, y].Type = runeGrid[x, y].Type;
                    runeGrid[x, y].Type = 0;
                    counter = x - 1;
                    // Reaching column 0 is counted here so that the check after the loop can tell
                    // an edge stop apart from no movement.
                    if (counter == 0)
                    {
                        hit++;
                    }
                }
                else
                {
                    // x is set to 0 so that the decrement takes it to -1 and the loop exits at the
                    // first occupied cell.
                    x = 0;
                }
            }

            // hit separates two outcomes that both leave counter at 0. From column 5 with columns
            // 0 to 4 empty, the last step sets counter to 0 and hit to 1, this test raises hit to
            // 2, and column 0 is marked. If column 4 is occupied, no step happens, hit reaches
            // only 1, and column 19 is marked whatever the start column was.
            if (counter == 0)
            {
                hit++;
            }
            if (hit == 1)
            {
                counter = 19;
            }
            runeGrid[counter, y].Appear = true; // set the animation after the animation has taken place
        }

        public void up(ref Stone[,] runeGrid, ref int mouseX, ref int mouseY)
        {
            int x = mouseX;
            int y = mouseY;
            int counter = 0;
            int hit = 0; // used to test if the rune hit the wall

            // Mirrors left on the second index. y walks toward row 0; row 0 is marked when the
            // rune reaches the top edge, and row 19 when it never moves.
            for (; y > 0; y--)
            {
                if (runeGrid[x, y - 1].Type == 0)
                {
                    runeGrid[x, y - 1].Type = runeGrid[x, y].Type;
                    runeGrid[x, y].Type = 0;
                    counter = y - 1;
                    if (counter == 0)
                    {
                        hit++;
                    }
                }
                else
                {
                    // y = 0 is followed by the decrement to -1, which ends the loop.
                    y = 0;
                }
            }
            if (counter == 0)
            {
                hit++;
            }
            if (hit == 1)
            {
                counter = 19;
            }
            runeGrid[x, counter].Appear = true; // set the animation after the animation has taken place
        }

        public void down(ref Stone[,] runeGrid, ref int mouseX, ref int mouseY)
        {
            int x = mouseX;
            int y = mouseY;
            int counter = 0;

            // Same walk as right, but on the second index.
            for (; y < 19; y++)
            {
                if (runeGrid[x, y + 1].Type == 0)
                {
                    runeGrid[x, y + 1].Type = runeGrid[x, y].Type;
                    runeGrid[x, y].Type = 0;
                    counter = y + 1;
                }
                else
                {
                    // y = 19 is followed by the increment to 20, which ends the loop at the first
                    // occupied cell.
                    y = 19;
                }
            }
            // With no successful step, counter remains 0 and row 0 of the column is marked.
            runeGrid[x, counter].Appear = true; // set the animation after the animation has taken place
        }
        #endregion

        #region Player1Predicts
        public void predictRight(ref Stone[,] runeGrid, ref int mouseX, ref int mouseY)
        {
            int i = mouseX;
            int j = mouseY;

            // The start cell is always marked, even when it holds a rune. The path beyond it is
            // marked only when the start cell is empty, which is the same condition the players'
            // fire code checks before firing.
            runeGrid[i, j].Predicting = true;

            if (runeGrid[i, j].Type == 0)
            {
                // Each step marks the next empty cell and re-marks the current one. The walk stops
                // before the first occupied cell, so the blocking rune itself is not marked.
                // Example: start at empty column 15 with column 18 occupied, and columns 15, 16
                // and 17 are marked.
                for (; i < 19; i++)
                {
                    if (runeGrid[i + 1, j].Type == 0)
                    {
                        runeGrid[i + 1, j].Predicting = true;
                        runeGrid[i, j].Predicting = true;

                    }
                    else
                    {
                        i = 20;
                    }
                }
            }
        }

        public void predictLeft(ref Stone[,] runeGrid, ref int mouseX, ref int mouseY)
        {
            int i = mouseX;
            int j = mouseY;

            runeGrid[i, j].Predicting = true;

            if (runeGrid[i, j].Type == 0)
            {
                // Same walk toward column 0. Setting i to -1 ends it, since the decrement then
                // takes i to -2.
                for (; i > 0; i--)
                {
                    if (runeGrid[i - 1, j].Type == 0)
                    {
                        runeGrid[i - 1, j].Predicting = true;
                        runeGrid[i, j].Predicting = true;
                    }
                    else
                    {
                        i = -1;
                    }

                }
            }
        }

        public void predictUp(ref Stone[,] runeGrid, ref int mouseX, ref int mouseY)
        {
            int i = mouseX;
            int j = mouseY;

            runeGrid[i, j].Predicting = true;

            if (runeGrid[i, j].Type == 0)
            {
                // Same walk on the second index toward row 0.
                for (; j > 0; j--)
                {
                    if (runeGrid[i, j - 1].Type == 0)
                    {
                        runeGrid[i, j - 1].Predicting = true;
                        runeGrid[i, j].Predicting = true;
                    }
                    else
                    {
                        j = -1;
                    }
                }
            }
        }

        public void predictDown(ref Stone[,] runeGrid, ref int mouseX, ref int mouseY)
        {
            int i = mouseX;
            int j = mouseY;

            runeGrid[i, j].Predicting = true;

            if (runeGrid[i, j].Type == 0)
            {
                // Same walk on the second index toward row 19. Setting j to 20 ends it.
                for (; j < 19; j++)
                {
                    if (runeGrid[i, j + 1].Type == 0)
                    {
                        runeGrid[i, j + 1].Predicting = true;
                        runeGrid[i, j].Predicting = true;
                    }
                    else
                    {
                        j = 20;
                    }
                }
            }
        }
        #endregion

        #region Player2Predicts
        public void P2predictRight(ref Stone[,] runeGrid, ref int mouseX, ref int mouseY)
        {
            int i = mouseX;
            int j = mouseY;

            // Same as predictRight, but it sets P2Predicting, so each player's preview line lives
            // in its own flag and clearing one player's line leaves the other's intact.
            runeGrid[i, j].P2Predicting = true;

            if (runeGrid[i, j].Type == 0)
            {
                for (; i < 19; i++)
                {
                    if (runeGrid[i + 1, j].Type == 0)
                    {
                        runeGrid[i + 1, j].P2Predicting = true;
                        runeGrid[i, j].P2Predicting = true;

                    }
                    else
                    {
                        i = 20;
                    }
                }
            }
        }

        public void P2predictLeft(ref Stone[,] runeGrid, ref int mouseX, ref int mouseY)
        {
            int i = mouseX;
            int j = mouseY;

            runeGrid[i, j].P2Predicting = true;

            if (runeGrid[i, j].Type == 0)
            {
                for (; i > 0; i--)
                {
                    if (runeGrid[i - 1, j].Type == 0)
                    {
                        runeGrid[i - 1, j].P2Predicting = true;
                        runeGrid[i, j].P2Predicting = true;
                    }
                    else
                    {
                        i = -1;
                    }

                }
            }
        }

        public void P2predictUp(ref Stone[,] runeGrid, ref int mouseX, ref int mouseY)
        {
            int i = mouseX;
            int j = mouseY;

            runeGrid[i, j].P2Predicting = true;

            if (runeGrid[i, j].Type == 0)
            {
                for (; j > 0; j--)
                {
                    if (runeGrid[i, j - 1].Type == 0)
                    {
                        runeGrid[i, j - 1].P2Predicting = true;
                        runeGrid[i, j].P2Predicting = true;
                    }
                    else
                    {
                        j = -1;
                    }
                }
            }
        }

        public void P2predictDown(ref Stone[,] runeGrid, ref int mouseX, ref int mouseY)
        {
            int i = mouseX;
            int j = mouseY;

            runeGrid[i, j].P2Predicting = true;

            if (runeGrid[i, j].Type == 0)
            {
                for (; j < 19; j++)
                {
                    if (runeGrid[i, j + 1].Type == 0)
                    {
                        runeGrid[i, j + 1].P2Predicting = true;
                        runeGrid[i, j].P2Predicting = true;
                    }
                    else
                    {
                        j = 20;
                    }
                }
            }
        }
        #endregion
    }
}
