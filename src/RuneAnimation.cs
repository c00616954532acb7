using System.Text;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace Rune
{
    /// <summary>
    /// Steps through a sprite sheet in rows, moving left to right and then top to bottom, one frame
    /// for each Update call.
    /// </summary>
    class RuneAnimation
    {
        #region  Fields
        // Create local variables
        Texture2D _anim; // The spritesheet org given in the constructor as a string name
        Point _frameSize; // How big each frame is
        Point _currentFrame; // Horziontal and Vertical
        Point _sheetSize; // How many frames in the sheet
        Vector2 _position; // Where we want that animation to play
        bool _loopAnim = false;
        bool _canDelete; // If not looping, player has finished
        Rectangle _animRect; // Next rectangle to be displayed
        #endregion

        public RuneAnimation(string txName, Point frameSize, Point currentFrame, Point sheetSize, Vector2 position, bool loop, ContentManager manager)
        {
            // Copy over configuration
            _anim = manager.Load<Texture2D>(txName);
            _frameSize = frameSize;
            _currentFrame = currentFrame;
            _sheetSize = sheetSize;
            _position = position;
            _loopAnim = loop;
            _canDelete = false;
        }

        public void Update()
        {
            // After the last frame on a row it goes to the next row's first frame. After the last
            // row it goes back to (0,0) and, if not looping, sets Finished, e.g. a 4 by 2 sheet
            // finishes on the 8th call counting from (0,0).
            _currentFrame.X++; // Refers to the horziontal sprite

            if (_currentFrame.X >= _sheetSize.X)
            {
                _currentFrame.X = 0;

                _currentFrame.Y++; // Refers to the vertical sprite

                if (_currentFrame.Y >= _sheetSize.Y)
                {
                    _currentFrame.Y = 0;

                    if (!_loopAnim)
                    {
                        _canDelete = true;
                    }
                }
            }
        }

        public Texture2D texture()
        {
            return _anim;
        }

        /// <summary>
        /// The source rectangle is the frame index times the frame size, e.g. frame (2,1) with 64
        /// by 64 frames gives X 128 and Y 64.
        /// </summary>
        public Rectangle AnimRect()
        {
            _animRect.X = _currentFrame.X * _frameSize.X;
            _animRect.Y = _currentFrame.Y * _frameSize.Y;
            _animRect.Width = _frameSize.X;
            _animRect.Height = _frameSize.Y;
            return _animRect;
        }

        #region Properties
        public Vector2 Position()
        {
            return _position;
        }

        public bool Finished
        {
            get { return _canDelete; }
            set { _canDelete = value; }
        }
        #endregion
    }
}
