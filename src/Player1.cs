using System;
using System.Text;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;

namespace Rune
{
    /// <summary>
    /// Handles one frame of input for the first player, who uses a gamepad only. The flow matches
    /// Player2 apart from the mouse-release check at the end.
    /// </summary>
    class Player1
    {
        /// <summary>
        /// Here all of the mouse actions are updated
        /// </summary>
        public void MouseActions(ref bool nextStone, ref bool justReleased, ref Stone[,] runeGrid, ref Stone currentStone, 
                                    ref Random rnd, ref int symbNum, ref int score, Vector2[,] controlPos, ref Vector2 player, 
                                    ref int position, ref int section, ref int timer, ref bool mouseReady, ref PlayerIndex p1Index)
        {
            
            // Cell coordinates come from the 30-pixel cells, e.g. pixel (30, 0) is cell (1, 0);
            // these values are used by the fire check even when the cooldown has not passed.
            int mouseX = (int)player.X / 30;
            int mouseY = (int)player.Y / 30;

            MouseState mouseState = Mouse.GetState();

            UpdateBoard foundSetUp = new UpdateBoard();
            Fire fireActions = new Fire();

             // controls the first rune the each player is given "the balloon"
            if (nextStone)
            {
                nextStone = false; 
                // Picks a normal rune from 1 to 6; the upper bound 7 is never returned.
                currentStone.Type = rnd.Next(1, 7); 
                justReleased = false;
            }

            // when the timer goes off for trigger cooldown
            if (timer > 3)
            {
                // "Y" Button 
                if (GamePad.GetState(p1Index).IsButtonDown(Buttons.Y))
                {
                    // The face buttons reset the arrow to slot 8 of an edge; writing position and
                    // section inside the index updates the caller's values too.
                    player = controlPos[position = 8, section = 1]; 
                }

                // "A" Button
                if (GamePad.GetState(p1Index).IsButtonDown(Buttons.A))
                {
                    player = controlPos[position = 8, section = 0]; 
                }

                // "X" Button
                if (GamePad.GetState(p1Index).IsButtonDown(Buttons.X))
                {
                    player = controlPos[position = 8, section = 3]; 
                }

                // "B" Button
                if (GamePad.GetState(p1Index).IsButtonDown(Buttons.B))
                {
                    player = controlPos[position = 8, section = 2]; 
                }

                // Position is 1-based and the controlPos rows are 0-based, so slot 1 reads row 0.
                player = controlPos[position - 1, section];

                // Zeroing the caller's timer gates stick input to one step for each cooldown
                // period.
                timer = 0; // resets the cooldown to allow checking for user input after cooldown has expired
                            
                // "DOWN" Various controls for player movements
                // Moves the "arrow" based on the player input
                if (GamePad.GetState(p1Index).ThumbSticks.Left.Y <= -0.5)
                {
                    if (section == 2 || section == 3)  // controls up/down movement
                    {
                        // Slot numbers wrap around, so slot 18 goes to 1 and slot 1 goes to 18.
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

                // "UP"
                if (GamePad.GetState(p1Index).ThumbSticks.Left.Y >= 0.5)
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
                if (GamePad.GetState(p1Index).ThumbSticks.Left.X <= -0.5)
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
                if (GamePad.GetState(p1Index).ThumbSticks.Left.X >= 0.5)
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
                    // Player 1's preview flags are cleared over the whole board first, so only the
                    // current line shows; player 2's flags are left alone.
                    foreach (Stone stone in runeGrid)
                    {
                        stone.Predicting = false;
                    }

                    fireActions.predictRight(ref runeGrid, ref mouseX, ref mouseY);
                   
                }

                if (section == 2)
                {
                    foreach (Stone stone in runeGrid)
                    {
                        stone.Predicting = false;
                    }

                    fireActions.predictLeft(ref runeGrid, ref mouseX, ref  mouseY);
                   
                }

                if (section == 1)
                {
                    foreach (Stone stone in runeGrid)
                    {
                        stone.Predicting = false;
                    }

                    fireActions.predictDown(ref runeGrid, ref mouseX, ref mouseY);
                }

                if (section == 0)
                {
                    foreach (Stone stone in runeGrid)
                    {
                        stone.Predicting = false;
                    }

                    fireActions.predictUp(ref runeGrid, ref mouseX, ref mouseY);
                }
            }

            // "Right Trigger" controls the rune before release
            if (GamePad.GetState(p1Index).Triggers.Right >= 0.4 && runeGrid[mouseX, mouseY].Type == 0)
            {
                if (mouseReady) // checks if the trigger has been reset to allow movement
                {
                    // This plays the same sound key as player 2's shot.
                    Sound.Play("p2fire");

                    // The rune is placed on the arrow cell, and the matching Fire method then
                    // slides it toward the far side.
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

                    // The board is checked for matches after every shot, which resets symbNum and
                    // adds to score.
                    foundSetUp.update(ref runeGrid, ref symbNum, ref score); // checks the board after a runes has been fired

                    nextStone = true; // gets the next stone ready for player
                    mouseReady = false; // user has fired a stone

                }
                
            }
            // The trigger must drop to 0.3 or below before another shot is allowed.
            if (GamePad.GetState(p1Index).Triggers.Right <= 0.3)
            {
                mouseReady = true;
            }

            // Any released state of the mouse button, while justReleased is set, re-arms firing
            // and deals a new rune. justReleased is cleared whenever a rune is dealt.
            if (mouseState.LeftButton == ButtonState.Released)
            {
                if (justReleased)
                { // sees the first instance of release and lets the mouse know its time to move the stone
                    mouseReady = true;
                    nextStone = true;
                }
            }
        }
    }
}
