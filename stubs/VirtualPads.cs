// Stand-in for two Xbox 360 controllers, which these machines lack: two SDL virtual game
// controllers, which MonoGame reads as pads One and Two, with their buttons, left stick and right
// trigger set from the keyboard every frame.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace Rune
{
    class VirtualPads : GameComponent
    {
        const string SDL = "libSDL2-2.0.so.0";

        [DllImport(SDL)]
        static extern int SDL_JoystickAttachVirtual(int type, int naxes, int nbuttons, int nhats);

        [DllImport(SDL)]
        static extern IntPtr SDL_JoystickOpen(int deviceIndex);

        [DllImport(SDL)]
        static extern int SDL_JoystickSetVirtualAxis(IntPtr joystick, int axis, short value);

        [DllImport(SDL)]
        static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte value);

        // Keys for SDL's buttons 0 to 6: A, B, X, Y, Back, Guide, Start.
        static readonly Keys[][] buttonKeys =
        {
            new Keys[] { Keys.J, Keys.K, Keys.U, Keys.I, Keys.Back, Keys.G, Keys.Enter },
            new Keys[] { Keys.D1, Keys.D2, Keys.D3, Keys.D4, Keys.D6, Keys.D7, Keys.D5 },
        };

        // Keys for the left stick's left, right, up and down, then the right trigger.
        static readonly Keys[][] stickKeys =
        {
            new Keys[] { Keys.A, Keys.D, Keys.W, Keys.S, Keys.Space },
            new Keys[] { Keys.Left, Keys.Right, Keys.Up, Keys.Down, Keys.NumPad0 },
        };

        IntPtr[] pads = new IntPtr[2];

        // Keys a test holds down, read as if they were held on the keyboard.
        internal readonly List<Keys> Held = new List<Keys>();

        public VirtualPads(Game game)
            : base(game)
        {
        }

        public override void Initialize()
        {
            for (int pad = 0; pad < 2; pad++)
            {
                // Type 1 is a game controller: 6 axes, 15 buttons, no hats.
                pads[pad] = SDL_JoystickOpen(SDL_JoystickAttachVirtual(1, 6, 15, 0));
            }
            base.Initialize();
        }

        public override void Update(GameTime gameTime)
        {
            KeyboardState keyboard = Keyboard.GetState();
            for (int pad = 0; pad < 2; pad++)
            {
                for (int button = 0; button < 7; button++)
                {
                    SDL_JoystickSetVirtualButton(pads[pad], button, Down(keyboard, buttonKeys[pad][button]) ? (byte)1 : (byte)0);
                }
                // SDL's stick axes are 0 left x and 1 left y (down positive), 5 the right trigger.
                SDL_JoystickSetVirtualAxis(pads[pad], 0, Axis(keyboard, stickKeys[pad][0], stickKeys[pad][1]));
                SDL_JoystickSetVirtualAxis(pads[pad], 1, Axis(keyboard, stickKeys[pad][2], stickKeys[pad][3]));
                SDL_JoystickSetVirtualAxis(pads[pad], 5, Down(keyboard, stickKeys[pad][4]) ? short.MaxValue : short.MinValue);
            }
            base.Update(gameTime);
        }

        private bool Down(KeyboardState keyboard, Keys key)
        {
            return keyboard.IsKeyDown(key) || Held.Contains(key);
        }

        private short Axis(KeyboardState keyboard, Keys low, Keys high)
        {
            if (Down(keyboard, low))
            {
                return short.MinValue;
            }
            return Down(keyboard, high) ? short.MaxValue : (short)0;
        }
    }
}
