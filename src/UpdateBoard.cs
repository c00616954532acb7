/*
 * Finds and removes matched runes on the 20-by-20 grid after a shot, adds to the score and
 * recounts the runes of type 9 or higher. update makes four passes over the same Stone objects.
 * The first two mark runes of ordinary types that form a group, the third spreads the mark to
 * touching runes of type 9 or higher, and the last empties every marked cell. Destroyed is the
 * flag the passes share, and each pass depends on the one before it having finished. Anim keeps
 * the type a cleared rune had, since Type is then set to 0.
 */
using System;
using System.Text;

namespace Rune
{
    class UpdateBoard
    {
        // here the checks to see if the board is in a destructing setup
        public void update(ref Stone[,] runeGrid1, ref int symbNum, ref int score)
        {
            // symbNum is rebuilt from zero in the last pass, so it reflects the board after
            // clearing.
            symbNum = 0; // count of current wildcards

            for (int i = 0; i < 20; ++i)
            {
                for (int j = 0; j < 20; ++j)
                {
                    int numFriends = 0;  // keeps count of the type of stone which is in a destructable setup

                    // Types 0, 7 and 9 are skipped, so numFriends stays 0 for them and this pass
                    // never marks them.
                    if (runeGrid1[i, j].Type != 7 && runeGrid1[i, j].Type != 9 && runeGrid1[i, j].Type != 0)
                    {
                        // Each bound check keeps the neighbour index inside 0 to 19, so edge and
                        // corner cells simply have fewer neighbours to count.
                        if (j > 0)
                        {
                            if (runeGrid1[i, j - 1].Type == runeGrid1[i, j].Type)
                            {
                                ++numFriends;
                            }
                        }
                        if (j < 19)
                        {
                            if (runeGrid1[i, j + 1].Type == runeGrid1[i, j].Type)
                            {
                                ++numFriends;
                            }
                        }
                        if (i < 19)
                        {
                            if (runeGrid1[i + 1, j].Type == runeGrid1[i, j].Type)
                            {
                                ++numFriends;
                            }
                        }
                        if (i > 0)
                        {
                            if (runeGrid1[i - 1, j].Type == runeGrid1[i, j].Type)
                            {
                                ++numFriends;
                            }
                        }
                    }
                    // A rune with two or more orthogonal neighbours of its own type is marked.
                    // Example: three of one type in a row; the middle one has two matches and is
                    // marked here, while each end has one and is left for the next pass.
                    if (numFriends > 1)
                    {
                        runeGrid1[i, j].Destroyed = true;
                        runeGrid1[i, j].Anim = runeGrid1[i, j].Type;
                    }
                }
            }

            for (int i = 0; i < 20; ++i)
            {
                for (int j = 0; j < 20; ++j)
                {
                    int numFriends = 0;

                    // Marks any rune touching an already marked rune of the same type. In a
                    // connected same-type group of three or more, every cell with only one match
                    // touches a cell marked in the first pass, so the two passes together clear
                    // the whole group. Groups of one or two are never marked.
                    if (runeGrid1[i, j].Type != 7 && runeGrid1[i, j].Type != 9)
                    {
                        if (j > 0)
                        {
                            if (runeGrid1[i, j - 1].Type == runeGrid1[i, j].Type && runeGrid1[i, j - 1].Destroyed)
                            {
                                ++numFriends;
                            }
                        }
                        if (j < 19)
                        {
                            if (runeGrid1[i, j + 1].Type == runeGrid1[i, j].Type && runeGrid1[i, j + 1].Destroyed)
                            {
                                ++numFriends;
                            }
                        }
                        if (i < 19)
                        {
                            if (runeGrid1[i + 1, j].Type == runeGrid1[i, j].Type && runeGrid1[i + 1, j].Destroyed)
                            {
                                ++numFriends;
                            }
                        }
                        if (i > 0)
                        {
                            if (runeGrid1[i - 1, j].Type == runeGrid1[i, j].Type && runeGrid1[i - 1, j].Destroyed)
                            {
                                ++numFriends;
                            }
                        }
                    }
                    if (numFriends > 0)
                    {
                        runeGrid1[i, j].Destroyed = true;
                        runeGrid1[i, j].Anim = runeGrid1[i, j].Type;
                    }
                }
            }

            // Type 7 is never marked by any pass. This sweep is repeated because a mark reaches
            // only cells visited later in the same sweep. Example: a chain at (3,5), (4,5) and
            // (5,5) next to a destroyed (6,5) gains (5,5) in the first sweep, (4,5) in the second
            // and (3,5) in the third.
            for (int o = 0; o < 20; ++o)
            {
                for (int i = 0; i < 20; ++i)
                {
                    for (int j = 0; j < 20; ++j)
                    {
                        // Any destroyed neighbour counts here, whatever its type, unlike in the
                        // first two passes.
                        if (runeGrid1[i, j].Type >= 9)
                        {
                            int numFriends = 0;

                            if (j > 0)
                            {
                                if (runeGrid1[i, j - 1].Destroyed)
                                {
                                    ++numFriends;
                                }
                            }
                            if (j < 19)
                            {
                                if (runeGrid1[i, j + 1].Destroyed)
                                {
                                    ++numFriends;
                                }
                            }
                            if (i < 19)
                            {
                                if (runeGrid1[i + 1, j].Destroyed)
                                {
                                    ++numFriends;
                                }
                            }
                            if (i > 0)
                            {
                                if (runeGrid1[i - 1, j].Destroyed)
                                {
                                    ++numFriends;
                                }
                            }
                            if (numFriends > 0)
                            {
                                runeGrid1[i, j].Destroyed = true;
                                runeGrid1[i, j].Anim = runeGrid1[i, j].Type;
                            }
                        }
                    }
                }
            }

            // Clearing waits until all marking passes are done, so every pass compares the
            // original types. Each cleared cell adds one point and plays the sound once, so a
            // group of three adds 3.
            for (int i = 0; i < 20; ++i)
            {
                for (int j = 0; j < 20; ++j)
                {
                    if (runeGrid1[i, j].Destroyed)
                    {
                        runeGrid1[i, j].Type = 0;
                        // Destroyed is reset so the next call starts with no leftover marks, while
                        // Anim keeps the cleared type.
                        runeGrid1[i, j].Destroyed = false;
                        score = score + 1;
                        Sound.Play("destroyed"); // plays the sound for when a rune is destroyed
                    }
                    // This check runs after any clearing of the same cell, so a rune of type 9 or
                    // higher removed in this call is not counted.
                    if (runeGrid1[i, j].Type >= 9)
                    {
                        symbNum = symbNum + 1; // keeps track of how many wildcard stones are on the board
                    }
                }
            }
        }
    }   
}
