using System;
using System.Text;

namespace Rune
{
    /// <summary>
    /// One cell of the 20 by 20 board. Type 0 means empty, 1 to 6 are the normal runes, and
    /// UpdateBoard treats 7 and 9 as never matching by colour and 9 or higher as wildcards.
    /// </summary>
    class Stone
    {
        #region Fields
        // Create local variables
        private int _type; // what type or colour the rune is
        private int _neighbours; // how many other runes are adjacent 
        private bool _destroyed; // is the rune about to be destroyed
        private bool _predicting; // does the rune have a prediction line for player1
        private bool _P2predicting; // does the rune have a prediction line for player2
        private bool _glint;
        /// <summary>
        /// Kept because Type is set to 0 once a rune is cleared, so the destroy animation still
        /// needs the old type.
        /// </summary>
        private int _animType; // the type the rune had when it was destroyed
        private bool _appearing; // has the rune just come to rest
        #endregion

        #region Constructor
        // Defaults
        public Stone()
        {
            // Only these fields get defaults here; the glint, animation and appear flags stay at
            // their language defaults of false and 0.
            _type = 0;
            _neighbours = 0;
            _destroyed = false;
            _predicting = false;
            _P2predicting = false;
        }

        // Can take 3 input arguments
        public Stone(int type, int neighbours, bool destroyed)
        {
            // This overload leaves both preview flags at false, the same as the default
            // constructor.
            _type = type;
            _neighbours = neighbours;
            _destroyed = destroyed;
        }
        #endregion

        #region Properties
        public int Type
        {
            get { return _type;}
            set { _type = value;}
        }

        public int Neighbours
        {
            get { return _neighbours; }
            set { _neighbours = value; }
        }

        public bool Destroyed
        {
            get { return _destroyed; }
            set { _destroyed = value; }
        }

        public bool Glint
        {
            get { return _glint; }
            set { _glint = value; }
        }

        public bool Predicting
        {
            get { return _predicting; }
            set { _predicting = value; }
        }

        public bool P2Predicting
        {
            get { return _P2predicting; }
            set { _P2predicting = value; }
        }

        public int Anim
        {
            get { return _animType; }
            set { _animType = value; }
        }

        public bool Appear
        {
            get { return _appearing; }
            set { _appearing = value; }
        }
        #endregion
    }
}
