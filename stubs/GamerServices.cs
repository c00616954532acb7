// Stand-in for XNA 3.1's Microsoft.Xna.Framework.GamerServices (Xbox Live sign-in and the Guide),
// which MonoGame lacks. There is no Live service and no store here: each pad has a local profile
// that is signed in from the start, and the pad's Guide button signs it out and back in. The game
// is an unpaid trial and the storage selector hands back the local storage device at once.
using System;
using System.Threading.Tasks;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace Microsoft.Xna.Framework.GamerServices
{
    public class GamerServicesComponent : GameComponent
    {
        private bool[] guideDown = new bool[4];

        public GamerServicesComponent(Game game)
            : base(game)
        {
        }

        public override void Update(GameTime gameTime)
        {
            for (PlayerIndex p = PlayerIndex.One; p <= PlayerIndex.Four; p++)
            {
                bool down = GamePad.GetState(p).IsButtonDown(Buttons.BigButton);
                if (down && !guideDown[(int)p])
                {
                    Gamer.SignedInGamers.SignInOrOut(p);
                }
                guideDown[(int)p] = down;
            }
            base.Update(gameTime);
        }
    }

    public class Gamer
    {
        public static readonly SignedInGamerCollection SignedInGamers = new SignedInGamerCollection();

        public string Gamertag;
    }

    public class GamerPrivileges
    {
        // Nothing can be bought without Live.
        public bool AllowPurchaseContent
        {
            get { return false; }
        }
    }

    public class SignedInGamer : Gamer
    {
        public static event EventHandler<SignedInEventArgs> SignedIn;
        public static event EventHandler<SignedOutEventArgs> SignedOut;

        public PlayerIndex PlayerIndex;
        public GamerPrivileges Privileges = new GamerPrivileges();

        public bool IsSignedInToLive
        {
            get { return false; }
        }

        internal static void OnSignedIn(SignedInGamer gamer)
        {
            if (SignedIn != null)
            {
                SignedIn(null, new SignedInEventArgs(gamer));
            }
        }

        internal static void OnSignedOut(SignedInGamer gamer)
        {
            if (SignedOut != null)
            {
                SignedOut(null, new SignedOutEventArgs(gamer));
            }
        }
    }

    public class SignedInGamerCollection
    {
        private SignedInGamer[] gamers = new SignedInGamer[4];

        public SignedInGamerCollection()
        {
            for (PlayerIndex p = PlayerIndex.One; p <= PlayerIndex.Four; p++)
            {
                gamers[(int)p] = NewProfile(p);
            }
        }

        public SignedInGamer this[PlayerIndex index]
        {
            get { return gamers[(int)index]; }
        }

        internal void SignInOrOut(PlayerIndex index)
        {
            SignedInGamer gamer = gamers[(int)index];
            if (gamer != null)
            {
                gamers[(int)index] = null;
                SignedInGamer.OnSignedOut(gamer);
            }
            else
            {
                gamers[(int)index] = NewProfile(index);
                SignedInGamer.OnSignedIn(gamers[(int)index]);
            }
        }

        private static SignedInGamer NewProfile(PlayerIndex index)
        {
            SignedInGamer gamer = new SignedInGamer();
            gamer.PlayerIndex = index;
            gamer.Gamertag = "Player" + ((int)index + 1);
            return gamer;
        }
    }

    public class SignedInEventArgs : EventArgs
    {
        public SignedInGamer Gamer;

        public SignedInEventArgs(SignedInGamer gamer)
        {
            Gamer = gamer;
        }
    }

    public class SignedOutEventArgs : EventArgs
    {
        public SignedInGamer Gamer;

        public SignedOutEventArgs(SignedInGamer gamer)
        {
            Gamer = gamer;
        }
    }

    public static class Guide
    {
        // The game is unpaid; only a test may set this.
        private static bool trialMode = true;

        public static bool IsTrialMode
        {
            get { return trialMode; }
            internal set { trialMode = value; }
        }

        public static bool IsVisible
        {
            get { return false; }
        }

        // There is no store to open.
        public static void ShowMarketplace(PlayerIndex player)
        {
        }

        // There is one storage device, so the selector completes at once.
        public static IAsyncResult BeginShowStorageDeviceSelector(PlayerIndex player, AsyncCallback callback, object state)
        {
            Task<StorageDevice> result = Task.FromResult(new StorageDevice());
            if (callback != null)
            {
                callback(result);
            }
            return result;
        }

        public static StorageDevice EndShowStorageDeviceSelector(IAsyncResult result)
        {
            return ((Task<StorageDevice>)result).Result;
        }
    }
}
