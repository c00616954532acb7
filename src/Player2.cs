using System;
using System.Text;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;

namespace Rune
{
    /// <summary>
    /// Handles one frame of input for the second player, who can steer with either the keyboard
    /// arrows and NumPad0 or a gamepad. All state lives in the caller and is passed by ref, so this
    /// class keeps nothing between frames.
    /// </summary>
    class Player2
    {
        /// <summary>
        /// Here all of the mouse actions are updated
        /// </summary>
        public void MouseActions(ref bool nextStone, ref bool justReleased, ref Stone[,] runeGrid, ref Stone currentStone, 
                                    ref Random rnd, ref int symbNum, ref int score, Vector2[,] controlPos, ref Vector2 player, 
                                    ref int position, ref int section, ref int timer, ref bool mouseReady, ref PlayerIndex p2Index)
        {
            UpdateBoard foundSetUp = new UpdateBoard();
            Fire fireActions = new Fire();

            // The arrow's pixel position is divided by 30 to get a grid cell, e.g. (240, 570)
            // gives cell (8, 19); the cell is used by the trigger check even on frames when the
            // cooldown below is not ready.
            int mouseX = (int)player.X / 30;
            int mouseY = (int)player.Y / 30;

            MouseState mouseState = Mouse.GetState();

            // controls the first rune the each player is given "the balloon"
            if (nextStone)
            {
                nextStone = false; 
                // Rune types 1 to 6 are the only ones handed to a player; Random.Next excludes the
                // upper bound of 7.
                currentStone.Type = rnd.Next(1, 7); 
                justReleased = false;
            }

            
            // when the timer goes off for trigger cooldown
            if (timer > 3)
            {
                // "Y" Button 
                if (GamePad.GetState(p2Index).IsButtonDown(Buttons.Y))
                {
                    // The face buttons jump the arrow to slot 8 of an edge, with section 0 top, 1
                    // bottom, 2 left and 3 right going by the fire directions below; the
                    // assignment inside the index writes both ref values.
                    player = controlPos[position = 8, section = 1]; 
                }

                // "A" Button
                if (GamePad.GetState(p2Index).IsButtonDown(Buttons.A))
                {
                    player = controlPos[position = 8, section = 0]; 
                }

                // "X" Button
                if (GamePad.GetState(p2Index).IsButtonDown(Buttons.X))
                {
                    player = controlPos[position = 8, section = 3]; 
                }

                // "B" Button
                if (GamePad.GetState(p2Index).IsButtonDown(Buttons.B))
                {
                    player = controlPos[position = 8, section = 2]; 
                }

                // Index is position minus 1 because position runs from 1 to 18 while the
                // controlPos rows start at 0.
                player = controlPos[position - 1, section];

                // Zeroing here means movement is read at most once per cooldown period, so a held
                // stick steps the arrow slot by slot instead of once per frame.
                timer = 0; // resets the cooldown to allow checking for user input after cooldown has expired
                            
                // "DOWN" Various controls for player movements
                if (Keyboard.GetState().IsKeyDown(Keys.Down) || GamePad.GetState(p2Index).ThumbSticks.Left.Y <= -0.5)
                {
                    // Only the left and right edges move vertically; on the top or bottom edge
                    // this input does nothing.
                    if (section == 2 || section == 3)  // controls up/down movement
                    {
                        if (position < 18)
                        {
                            // Moving past slot 18 wraps back to slot 1, and moving below slot 1
                            // wraps to 18.
                            position = position + 1;
                        }
                        else
                        {
                            position = 1;
                        }
                        player = controlPos[position - 1, section]; // direction player moves when clicking
                    }

                }

                // "UP"
                if (Keyboard.GetState().IsKeyDown(Keys.Up) || GamePad.GetState(p2Index).ThumbSticks.Left.Y >= 0.5)
                {
                    if (section == 2 || section == 3)  // controls up/down movement
                    {
                        if (position > 1)
                        {
                            position = position - 1;
                        }
                        else
                        {
                            position = 18;
                        }
                        player = controlPos[position - 1, section]; // direction player moves when clicking
                    }

                }

                // "LEFT"
                if (Keyboard.GetState().IsKeyDown(Keys.Left) || GamePad.GetState(p2Index).ThumbSticks.Left.X <= -0.5)
                {
                    if (section == 0 || section == 1)  // controls left/right movement 
                    {
                        if (position > 1)
                        {
                            position = position - 1;
                        }
                        else
                        {
                            position = 18;
                        }
                        player = controlPos[position - 1, section]; // direction player moves when clicking
                    }
                }

                // "RIGHT"
                if (Keyboard.GetState().IsKeyDown(Keys.Right) || GamePad.GetState(p2Index).ThumbSticks.Left.X >= 0.5)
                {
                    if (section == 0 || section == 1) // controls left/right movement 
                    {
                        if (position < 18)
                        {
                            position = position + 1;
                        }
                        else
                        {
                            position = 1;
                        }
                        player = controlPos[position - 1, section]; // direction player moves when clicking
                    }
                }

                mouseX = (int)player.X / 30;
                mouseY = (int)player.Y / 30;

                // controls the prediction lines when directing a stone
                if (section == 3)
                {
                    // Every player 2 preview flag is cleared before the new line is drawn, so an
                    // old line from a previous arrow position never stays on screen.
                    foreach (Stone stone in runeGrid)
                    {
                        stone.P2Predicting = false;
                    }

                    fireActions.P2predictRight(ref runeGrid, ref mouseX, ref mouseY);

                }

                if (section == 2)
                {
                    foreach (Stone stone in runeGrid)
                    {
                        stone.P2Predicting = false;
                    }

                    fireActions.P2predictLeft(ref runeGrid, ref mouseX, ref mouseY);

                }

                if (section == 1)
                {
                    foreach (Stone stone in runeGrid)
                    {
                        stone.P2Predicting = false;
                    }

                    fireActions.P2predictDown(ref runeGrid, ref mouseX, ref mouseY);
                }

                if (section == 0)
                {
                    foreach (Stone stone in runeGrid)
                    {
                        stone.P2Predicting = false;
                    }

                    fireActions.P2predictUp(ref runeGrid, ref mouseX, ref mouseY);
                }
            }

            // "NUMPAD 0" or "Right Trigger" controls the rune before release
            if (Keyboard.GetState().IsKeyDown(Keys.NumPad0) || GamePad.GetState(p2Index).Triggers.Right >= 0.4)
            {
                // A shot is only allowed when the arrow's own cell is empty; a rune already
                // sitting there blocks firing.
                if (runeGrid[mouseX, mouseY].Type == 0) // checks for empty spaces before executing a fire command
                {
                    // mouseReady is cleared after each shot and only set again once NumPad0 is up
                    // and the trigger is let back down to 0.3 or less, so holding either fires
                    // just one rune.
                    if (mouseReady)
                    {
                        Sound.Play("p2fire");

                        // The rune is first written into the arrow cell, then the Fire method
                        // slides it from there in the edge's direction.
                        runeGrid[mouseX, mouseY].Type = currentStone.Type; // places the given rune at the arrow

                        if (section == 0)  // top section moves up
                        {
                            fireActions.up(ref runeGrid, ref mouseX, ref mouseY);
                        }
                        if (section == 1) // bottom section moves down
                        {
                            fireActions.down(ref runeGrid, ref mouseX, ref mouseY);
                        }
                        if (section == 2)  // left section moves left
                        {
                            fireActions.left(ref runeGrid, ref mouseX, ref mouseY);
                        }
                        if (section == 3) // right section moves right
                        {
                            fireActions.right(ref runeGrid, ref mouseX, ref mouseY);
                        }

                        // Matches are cleared right after the rune settles, so score and the
                        // wildcard count are up to date before the next rune is dealt.
                        foundSetUp.update(ref runeGrid, ref symbNum, ref score); // checks the board after a runes has been fired

                        nextStone = true; // gets the next stone ready for player
                        mouseReady = false; // user has fired a stone
                    }      
                }
                
            }

            // resets the trigger so that player cannot simply hold it down without user interaction
            if (!Keyboard.GetState().IsKeyDown(Keys.NumPad0) && GamePad.GetState(p2Index).Triggers.Right <= 0.3)
            {
                // Between 0.3 and 0.4 on the trigger neither fires nor re-arms, which keeps a
                // trigger resting near the limit from firing over and over; a held NumPad0 does
                // not re-arm either.
                mouseReady = true;
            }
        }
    }
}
