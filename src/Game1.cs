/*
 * Runs a grid-based rune game on the XNA Game loop. Update reads the game pads, moves between
 * screens through the integer gameMode, runs the level clock and the end-of-level sequences, and
 * handles storage. Draw then paints whatever screen gameMode selects. Both methods share one 20 by
 * 20 grid of Stone cells: Player1 and Player2 change it through MouseActions, and Update turns the
 * Anim, Glint and Appear flags left on cells into RuneAnimation objects in AnimList, which Draw
 * paints over the board. Frame counters (timer, P2timer, waittime) debounce buttons and pace
 * sequences, while whole seconds of real time drive the level clock. Level, score and two high
 * scores go through XmlSerializer to a file named after player one's gamertag, once a storage
 * device has been picked through the Guide.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System;
using System.Collections.Generic;

namespace Rune
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>

    public class Game1 : Microsoft.Xna.Framework.Game
    {

        /// <summary>
        /// Value struct that is written whole to the save file and read back whole. Level and Score
        /// come from levNum and the running score; High and TimedHigh come from the two high scores
        /// shown on the main menu.
        /// </summary>
        [Serializable]
        public struct SaveGameData
        {
            // Data stored in SaveGameData can only be types
            // supported by the XmlSerializer class
            public int High;
            /// <summary>
            /// Filled from highscoreTimed, which the shown code raises only when a mode-7 round
            /// runs out of time.
            /// </summary>
            public int TimedHigh;
            public int Level;
            public int Score;
        };

        /// <summary>
        /// Has the AsyncCallback shape and stores the selected device in the shared device field.
        /// On a connected device it saves and then reloads player one's file, then works through
        /// the "StorageDemo" container in a fixed order. DoOpen and DoCopy need demobinary.sav,
        /// which DoCreate makes, and DoRename moves that file away before DoDelete looks for it. It
        /// reads SignedInGamers[p1Index], so player one is expected to be signed in when it runs.
        /// </summary>
        void GetDevice(IAsyncResult result)
        {
             device = Guide.EndShowStorageDeviceSelector(result);
         if (device != null && device.IsConnected)
            {
                String gamertagString = Gamer.SignedInGamers[p1Index].Gamertag;
                // The save uses level 1 and the gamertag as the file name; the load right after
                // reads that same file back into levNum and the three score fields.
                DoSaveGame(device, 1,ref highscore,ref highscoreTimed, ref savescore, gamertagString);
                DoLoadGame(device, ref levNum,ref highscore,ref highscoreTimed,ref savescore, gamertagString);
                DoCreate(device);
                DoOpen(device);
                DoCopy(device);
                DoEnumerate(device);
                DoRename(device);
                DoDelete(device);
            }
        }

        /// <summary>
        /// Writes the four values to an XML file named savefile inside the "RunicSave" container,
        /// replacing any older file. Any exception is swallowed, so a failed save leaves no sign;
        /// the stream and container are closed either way.
        /// </summary>
        private static void DoSaveGame(StorageDevice device, int level, ref int highscore, ref int highscoreTimed, ref int savescore, string savefile)
        {
            // The four values are copied into the struct before the container opens. The ref
            // parameters are only read in this method and never written.
            try
            {
                Game1.SaveGameData data = new Game1.SaveGameData();

                // Put your data into a structure that can be serialized
                data.High = highscore;
                data.TimedHigh = highscoreTimed;
                data.Level = level;
                data.Score = savescore;
                // Open a storage container
                using StorageContainer container = device.OpenContainer("RunicSave");

                // Add the savegame name into the file path
                string filename = Path.Combine(container.Path, savefile);

                // Create the file, replacing any existing one
                using FileStream stream = File.Open(filename, FileMode.Create);

                // XmlSerializer writes each public field of the struct as an element named after
                // the field. When such a file is read back, a field whose element is absent keeps
                // its default of 0.
                XmlSerializer serializer = new XmlSerializer(typeof(Game1.SaveGameData));
                serializer.Serialize(stream, data);


                // Return memory to a resting state
                stream.Close();
                container.Dispose();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Reads the gamertag-named file in "RunicSave" back into the four ref arguments. The
        /// assignments come only after Deserialize succeeds, so a missing file, a malformed file or
        /// any exception leaves all four caller values as they were. Update passes the running
        /// score as savescore, so a load also sets the score that play resumes with.
        /// </summary>
        private static void DoLoadGame(StorageDevice device, ref int levNum, ref int highscore, ref int highscoreTimed, ref int savescore, string savefile)
        {
            try
            {
                // Open a storage container
                using StorageContainer container = device.OpenContainer("RunicSave");

                // Add the savegame name into the file path
                string filename = Path.Combine(container.Path, savefile);

                // Open the file only if it exists
                if (!File.Exists(filename))
                {
                    // Returning here leaves the caller's level and scores untouched, so a profile
                    // with no save keeps whatever values it already had in memory.
                    return;
                }
                using FileStream stream = File.Open(filename, FileMode.Open, FileAccess.Read);

                XmlSerializer serializer = new XmlSerializer(typeof(Game1.SaveGameData));

                // Read the data from the file
                XmlReader reader = XmlReader.Create(stream);
                // A document that does not describe a SaveGameData makes Deserialize throw, and
                // the empty catch then swallows it before any ref argument is changed.
                Game1.SaveGameData data = (Game1.SaveGameData)serializer.Deserialize(reader);

                // Unpack the structure and update local objects
                stream.Close();
                container.Dispose();

                levNum = data.Level;
                highscore = data.High;
                highscoreTimed = data.TimedHigh;
                savescore = data.Score;
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Creates an empty demobinary.sav in the "StorageDemo" container only when it is not
        /// already there, so an existing file keeps its contents. The container is disposed
        /// afterwards, which the comment below says commits the change.
        /// </summary>
        private static void DoCreate(StorageDevice device)
        {
            // Opens a storage container.
            StorageContainer container = device.OpenContainer("StorageDemo");

            // Get the path of the save game
            string filename = Path.Combine(container.Path, "demobinary.sav");

            // Check to see whether the save exists.
            if (!File.Exists(filename))
            {
                // Create the file.
                FileStream stream = File.Create(filename);
                // File.Create leaves a zero-length file open; closing the handle right away lets
                // the later steps open, copy or move it.
                stream.Close();
            }

            // Dispose the container, to commit changes
            container.Dispose();
        }
        /// <summary>
        /// Opens demobinary.sav and closes it without reading anything. FileMode.Open throws when
        /// the file is missing, so this step relies on DoCreate having run first.
        /// </summary>
        private static void DoOpen(StorageDevice device)
        {
            // Opens a storage container
            StorageContainer container = device.OpenContainer("StorageDemo");

            // Get the path of the save game
            string filename = Path.Combine(container.Path, "demobinary.sav");

            // Open the file.
            FileStream stream = File.Open(filename, FileMode.Open);
            stream.Close();

            container.Dispose();
        }
        /// <summary>
        /// Copies demobinary.sav to copybinary.sav in the same container. The true argument
        /// overwrites an existing copy instead of throwing, while a missing source still makes
        /// File.Copy throw.
        /// </summary>
        private static void DoCopy(StorageDevice device)
        {
            // Open a storage container
            StorageContainer container = device.OpenContainer("StorageDemo");

            // Get the path of the save game
            string filename = Path.Combine(container.Path, "demobinary.sav");
            string copyname = Path.Combine(container.Path, "copybinary.sav");

            // Copy the file, overwriting if necessary
            File.Copy(filename, copyname, true);

            container.Dispose();
        }
        /// <summary>
        /// Moves demobinary.sav to renamebinary.sav only when the target name is free, because
        /// File.Move throws if the destination exists. When the name is taken, demobinary.sav stays
        /// where it is and DoDelete removes it later.
        /// </summary>
        private static void DoRename(StorageDevice device)
        {
            // Open a storage container
            StorageContainer container = device.OpenContainer("StorageDemo");

            // Get the path of the save game
            string filename = Path.Combine(container.Path, "demobinary.sav");
            string renamename = Path.Combine(container.Path, "renamebinary.sav");

            if (!File.Exists(renamename))
                File.Move(filename, renamename);

            container.Dispose();
        }
        /// <summary>
        /// Writes the full path of each file in the container to the console. Directory.GetFiles
        /// returns a string array, which satisfies ICollection&lt;string&gt;.
        /// </summary>
        private static void DoEnumerate(StorageDevice device)
        {
            // Open a storage container
            StorageContainer container = device.OpenContainer("StorageDemo");

            ICollection<string> names = Directory.GetFiles(container.Path);

            foreach (string filename in names)
            {
                Console.WriteLine(filename);
            }

            container.Dispose();
        }
        /// <summary>
        /// Removes demobinary.sav if it is present. After the rename step it only finds the file
        /// when renamebinary.sav already existed, so that the move was skipped.
        /// </summary>
        private static void DoDelete(StorageDevice device)
        {
            // Open a storage container
            StorageContainer container = device.OpenContainer("StorageDemo");

            // Get the path of the save game
            string filename = Path.Combine(container.Path, "demobinary.sav");

            // Check to see if the save exists
            if (File.Exists(filename))
                // Delete it so that we can create one fresh
                File.Delete(filename);

            // Dispose the container, to commit changes
            container.Dispose();
        }

        /// <summary>
        /// Campaign level set aside while a timed or versus round borrows levNum. End screens,
        /// pause quits and the Start-Back combo copy it back.
        /// </summary>
        private int templevnum;
        /// <summary>
        /// IAsyncResult of the storage selector started in Update. It stays null until the first
        /// request, and the load and save blocks do nothing while it is null.
        /// </summary>
        private IAsyncResult result;
        /// <summary>
        /// Raised by level completion, by the campaign reset and by the end of a timed round. The
        /// save block in Update consumes it and clears it in the same frame, whether or not a write
        /// actually happened.
        /// </summary>
        private bool GameSaveRequested;
        private bool GameLoadRequested;
        /// <summary>
        /// True from the moment the storage selector is started until it completes; while it is
        /// set, Update polls result every frame.
        /// </summary>
        private bool initLoad;
        /// <summary>
        /// Works together with allFinished: when both are true, the top of Update resets the
        /// campaign to level 1 with score 0 and requests a save. gameComplete comes from reaching
        /// level 36 or from quitting with Back and B; allFinished comes from leaving the
        /// final-score screen or from the same quit.
        /// </summary>
        private bool gameComplete;
        private bool allFinished;
        /// <summary>
        /// Storage device returned by the selector. A sign-in on player one's slot sets it back to
        /// null so that a fresh selection follows.
        /// </summary>
        private StorageDevice device;
        /// <summary>
        /// Raised by sign-out, by the end screens and by the Start-Back combo. The reset block
        /// later in the same Update handles it and clears it.
        /// </summary>
        private Boolean masterReset;
        /// <summary>
        /// Lets Draw push timer to -40 only once, on the first frame in which changeAnim is true.
        /// </summary>
        private Boolean initialised;
        /// <summary>
        /// Frame count of an end-of-level or end-of-round sequence. A value of 0 means play is
        /// live, and only then are the players' inputs read.
        /// </summary>
        private int waittime;

        private GraphicsDeviceManager graphics;
        private SpriteBatch spriteBatch;

        private Texture2D trans;
        private Texture2D black;
        private Texture2D blue;
        private Texture2D green;
        private Texture2D purple;
        private Texture2D red;
        private Texture2D yellow;
        private Texture2D board;
        private Texture2D godsymb;
        private Texture2D p1;
        private Texture2D p2;
        private Texture2D block;
        
        private Texture2D menu;
        private Texture2D multiMenu;
        private Texture2D multiBoard;
        private Texture2D helpBasics;
        private Texture2D helpControls;
        private Texture2D helpSpecial;
        private Texture2D trialTxt;

        private Texture2D Qselect;
        private Texture2D Tselect;
        private Texture2D Mselect;
        private Texture2D Hselect;
        private Texture2D Eselect;
        private Texture2D MCselect;
        private Texture2D MRselect;
        private Texture2D MBselect;

        private Texture2D p1D;
        private Texture2D p1U;
        private Texture2D p1L;
        private Texture2D p1R;
        private Texture2D p2D;
        private Texture2D p2U;
        private Texture2D p2L;
        private Texture2D p2R;
        private Texture2D p1wins;
        private Texture2D p2wins;
        private Texture2D finalScore;
        private Texture2D logo;
        private Texture2D pauseScreen;
        private Texture2D sorrytxt;

        private Texture2D Abutton;

        /// <summary>
        /// Digit textures indexed by digit value. Only slots 0 to 9 are loaded, so every digit
        /// split in Draw has to produce values from 0 to 9.
        /// </summary>
        private Texture2D[] numbers = new Texture2D[100];

        /// <summary>
        /// Whole seconds of real time at the start and end of a pause. pauseTime adds up the paused
        /// seconds of the current level and is added to the deadline in timeLeft, so time spent
        /// paused does not count against the player; it goes back to 0 on each newly loaded level.
        /// </summary>
        private int pauseEnd;
        private int pauseStart;
        private int tempPauseTime;
        private int pauseTime;

        private bool isPaused;

        /// <summary>
        /// Stays true until a storage selector request has started. A sign-in on player one's slot
        /// sets it again so that another device is picked.
        /// </summary>
        Boolean initSave = true;
        /// <summary>
        /// True until the first level of a run has loaded. It chooses the "prepare" banner over
        /// "TimeUp" and keeps tempscore following the score.
        /// </summary>
        Boolean firstlev = true;
        Boolean changeAnim = true;

        /// <summary>
        /// Set once by ControlSelect. Player one's flag gates storage selection and the logo
        /// screen; player two's flag is cleared again whenever it matches player one's pad.
        /// </summary>
        private bool player1decided;
        private bool player2decided;

        Boolean mouseReady = true;
        Boolean P2mouseReady = true;

        /// <summary>
        /// Eighteen edge slots on each of four sides, indexed as [slot, side] and filled in
        /// Initialize. The array is passed to both players' MouseActions.
        /// </summary>
        Vector2[,] controlPos = new Vector2[18, 4];

        /// <summary>
        /// Player one starts on side 2 at slot 9 of controlPos. In Draw, section also chooses the
        /// arrow texture for predicted cells: 0 p1U, 1 p1D, 2 p1L, 3 p1R.
        /// </summary>
        int section = 2;
        int position = 9;

        /// <summary>
        /// Player two starts on side 3, the column at x = 1, at the same slot number as player one.
        /// </summary>
        int P2section = 3;
        int P2position = 9;

       // Game Timer

        int timestamp = 1; // Set to 1 to ignore first runthrough
        /// <summary>
        /// Length of the current level in seconds. It is passed by reference to level.next and is
        /// otherwise only reset to 0.
        /// </summary>
        int levTime = 0; //Time of each level
        int timeLeft = 0; // time Left of each level
        /// <summary>
        /// Frame counter used to debounce buttons. Most screens act on a press only once it reaches
        /// 10 (30 on end screens), and it is set negative to block input after a screen change.
        /// </summary>
        int timer = 0; // general use timer
        int P2timer = 0;

        // Level Scoring

        int score = 0;
        /// <summary>
        /// Score set aside at level or round boundaries. Time-outs, quits and end screens copy it
        /// back into score.
        /// </summary>
        int tempscore = 0;

        // Boolean to control if music has started or not
        Boolean musicStarted = false;

        // Storing the high score
        int highscore = 0;
        int highscoreTimed = 0;
        /// <summary>
        /// Only passed from GetDevice; Update uses score directly for saving and loading.
        /// </summary>
        int savescore = 0;
        // animation variables

        int trueTime = 10;

        /// <summary>
        /// Pads chosen through ControlSelect. All menus, the pause controls and the end screens
        /// read p1Index only.
        /// </summary>
        PlayerIndex p1Index;
        PlayerIndex p2Index;


        Vector2 left = new Vector2(-800, 0);
        Vector2 right = new Vector2(800, 36);

        Vector2 player = new Vector2();
        Vector2 P2player = new Vector2();

        Boolean pauseRedy = true;

        /// <summary>
        /// Active effects drawn over the board. The animation pass in Update drops an entry once
        /// its Finished flag is set.
        /// </summary>
        List<RuneAnimation> AnimList = new List<RuneAnimation>();

        Boolean nextStone = true;
        Boolean P2nextStone = true;

        Stone currentStone = new Stone();
        Stone P2currentStone = new Stone();

        /// <summary>
        /// Single random source shared with both players through MouseActions and also used for the
        /// glint chance.
        /// </summary>
        Random rnd = new Random();


        // boolean for storing the state of the mouse button

        bool justReleased = true;
        bool P2justReleased = true;

        // Game objects

        Stone[,] runeGrid = new Stone[20, 20]; //20*20 grid for runes to be dropped onto
       

        /// <summary>
        /// Player two only gets input in modes 8 and 9, and only when its pad differs from player
        /// one's.
        /// </summary>
        Player1 player1 = new Player1();
        Player2 player2 = new Player2(); // 2nd Player Controls
        Song bgm;
        // Creating instances of other classes
        Levels level = new Levels(); // Instance of level class

        /// <summary>
        /// Current level. Versus loads level 80 and timed play loads level 99, while the mode 6 and
        /// 8 progression stops at 36 with the final-score screen.
        /// </summary>
        int levNum = 1;
        /// <summary>
        /// True when a level has to be loaded. Resets and time-outs set it; each level-loading
        /// branch clears it.
        /// </summary>
        Boolean nextLev = true;
        /// <summary>
        /// Starts at -1 and is set back to -1 by resets. It is passed by reference to level.next
        /// and to both MouseActions calls, and in modes 6 and 8 a value of 0 starts the
        /// level-complete sequence.
        /// </summary>
        int symbNum = -1;
        /// <summary>
        /// Screen selector. 1 is the main menu, 2 help and 3 the multiplayer menu. 6 and 7 come
        /// from main-menu items 1 and 2, and 8 and 9 from multiplayer items 1 and 2, with 9 being
        /// versus. -1 and -2 are the p1wins and p2wins screens, -3 is the final score and -10 is
        /// the purchase refusal screen. Every value from 6 upward counts as play.
        /// </summary>
        int gameMode = 1;
        /// <summary>
        /// Highlighted menu item: 1 to 5 on the main menu, 1 to 3 on the multiplayer menu.
        /// </summary>
        int menuNum = 1;
        /// <summary>
        /// Help page from 1 to 3, shown while gameMode is 2.
        /// </summary>
        int helpnum = 1;

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";

            // Sets 30 ms per fixed Update step, about 33 frames a second. Every frame count in
            // Update is measured in these steps: the 10-frame debounce is about 0.3 s and the
            // 75-frame sequences about 2.25 s.
            TargetElapsedTime = new TimeSpan(0, 0, 0, 0, 30);

            // The gamer services component must be registered for the Guide and SignedInGamer
            // calls that Update and the event handlers make.
            Components.Add(new GamerServicesComponent(this));
            IsMouseVisible = true;
            // The 1280 by 720 back buffer matches the fixed pixel positions used by Draw and by
            // the edge slots.
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;
            graphics.ApplyChanges();

            // Check if a new user has signed in
            SignedInGamer.SignedIn += new EventHandler<SignedInEventArgs>(SignedInGamer_SignedIn);

            // Check to see if user has signed out
            SignedInGamer.SignedOut += new EventHandler<SignedOutEventArgs>(SignedInGamer_SignedOut);
        }



        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            // Sound intializer
            Sound.Initialize();

            // control visualisor ini
            for (int i = 0; i < 18; i++)
            {
                // Side 0 is a row at y = 580 with x running from 30 to 540 in 30-pixel steps: slot
                // 0 is (30, 580) and slot 17 is (540, 580). Side 1 is the row at y = 1, side 2 the
                // column at x = 580 and side 3 the column at x = 1.
                controlPos[i, 0] = new Vector2((i) * 30 + 30, 580);
            }
            for (int i = 0; i < 18; i++)
            {
                controlPos[i, 1] = new Vector2((i) * 30 + 30, 1);
            }
            for (int i = 0; i < 18; i++)
            {
                controlPos[i, 2] = new Vector2(580, i * 30 + 30);
            }
            for (int i = 0; i < 18; i++)
            {
                controlPos[i, 3] = new Vector2(1, i * 30 + 30);
            }
            // base.Initialize also triggers LoadContent before the grid below is filled.
            base.Initialize();

            

            for (int yy = 0; yy < 20; yy++)
            {

                for (int xx = 0; xx < 20; xx++)
                {
                    // Each cell gets its own Stone object, so Update and Draw can read Type, Anim
                    // and the flags of any cell directly.
                    runeGrid[xx, yy] = new Stone(); //Creates a new stone object for each x,y pair inside the grid
                }

            }
        }
        /// <summary>
        /// Reacts only when the profile that left is in player one's slot. It wipes level and
        /// scores in memory, returns to the main menu and raises masterReset, so the board is
        /// cleared on the next Update pass; nothing is written to storage here.
        /// </summary>
        private void SignedInGamer_SignedOut(Object sender, SignedOutEventArgs e)
            {
                // If the player that signed out is selected to save
                // then reset the progress shown
                if (e.Gamer.PlayerIndex == p1Index)
                {
                    isPaused = false;
                    levNum = 1;
                    templevnum = 0;
                    tempscore = 0;
                    highscore = 0;
                    highscoreTimed = 0;
                    score = 0;
                    gameMode = 1;
                    masterReset = true;
                }
            }
        
        /// <summary>
        /// When player one's slot signs in, dropping device and setting initSave makes Update start
        /// a new storage selector. Its completion then loads that profile's save.
        /// </summary>
        private void SignedInGamer_SignedIn(Object sender, SignedInEventArgs e)
            {
                if (e.Gamer.PlayerIndex == p1Index)
                {
                   device = null;
                   initSave = true;
                   initLoad = false;
                }

            }
        
        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);
            // Background music that Update starts once, the first time the media player is found
            // stopped.
            bgm = Content.Load<Song>("bgmusic");

            ///////////////////////
            ///  game numbers   ///
            ///////////////////////
            numbers[1] = Content.Load<Texture2D>("./numbers/one");
            // Each digit texture is stored at the index of its own value, so a digit can be used
            // directly as the index into numbers.
            numbers[2] = Content.Load<Texture2D>("./numbers/two");
            numbers[3] = Content.Load<Texture2D>("./numbers/three");
            numbers[4] = Content.Load<Texture2D>("./numbers/four");
            numbers[5] = Content.Load<Texture2D>("./numbers/five");
            numbers[6] = Content.Load<Texture2D>("./numbers/six");
            numbers[7] = Content.Load<Texture2D>("./numbers/seven");
            numbers[8] = Content.Load<Texture2D>("./numbers/eight");
            numbers[9] = Content.Load<Texture2D>("./numbers/nine");
            numbers[0] = Content.Load<Texture2D>("./numbers/zero");

		
            ////////////////////////
            /// Rune Graphics    ///
            ////////////////////////

            black = Content.Load<Texture2D>("Black");
            blue = Content.Load<Texture2D>("Blue");
            green = Content.Load<Texture2D>("Green");
            purple = Content.Load<Texture2D>("Purple");
            red = Content.Load<Texture2D>("Red");
            yellow = Content.Load<Texture2D>("Yellow");
            godsymb = Content.Load<Texture2D>("godsymb");
            block = Content.Load<Texture2D>("block");

            /////////////////////////
            /// Menu \ Screen Tex ///
            /////////////////////////
            board = Content.Load<Texture2D>("Board");
            menu = Content.Load<Texture2D>("menu");
            multiMenu = Content.Load<Texture2D>("multmenu");
            helpBasics = Content.Load<Texture2D>("helpnewbasics");
            helpControls = Content.Load<Texture2D>("helpnewcontrols");
            helpSpecial = Content.Load<Texture2D>("helpnewspecial");
            trans = Content.Load<Texture2D>("trans");

		// Menu Highlights

            Qselect = Content.Load<Texture2D>("Qselect");
            Tselect = Content.Load<Texture2D>("Tselect");
            Mselect = Content.Load<Texture2D>("Mselect");
            Hselect = Content.Load<Texture2D>("Hselect");
            Eselect = Content.Load<Texture2D>("Eselect");

            MRselect = Content.Load<Texture2D>("MRselect");
            MCselect = Content.Load<Texture2D>("MCselect");
            MBselect = Content.Load<Texture2D>("MBselect");
            /////////////////////////
            /// Rune Animations  ///
            ///////////////////////
            p1D = Content.Load<Texture2D>("p1D");
            p1L = Content.Load<Texture2D>("p1L");
            p1R = Content.Load<Texture2D>("p1R");
            p1U = Content.Load<Texture2D>("P1U");
            p2D = Content.Load<Texture2D>("p2D");
            p2L = Content.Load<Texture2D>("p2L");
            p2R = Content.Load<Texture2D>("p2R");
            p2U = Content.Load<Texture2D>("P2U");
            p1 = Content.Load<Texture2D>("p1");
            p2 = Content.Load<Texture2D>("p2");
            p1wins = Content.Load<Texture2D>("p1wins");
            p2wins = Content.Load<Texture2D>("p2wins");
            multiBoard = Content.Load<Texture2D>("multiBoard");
            finalScore = Content.Load<Texture2D>("finalScore");
            logo = Content.Load<Texture2D>("iglogo");
            pauseScreen = Content.Load<Texture2D>("pause");

            trialTxt = Content.Load<Texture2D>("trialtxt");
            sorrytxt = Content.Load<Texture2D>("sorry");
            
            Abutton = Content.Load<Texture2D>("abutton");
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            // Picks player one's pad from whichever pad presses A or Start. timer is held at -50
            // until then, so the press that picked the pad cannot also choose a menu item, which
            // needs timer at 10 or more, roughly 60 frames later.
            if (!player1decided)
            {
                ControlSelect(ref p1Index, ref player1decided);
                timer = -50;
            }
            if (player1decided && !player2decided)
            {
                ControlSelect(ref p2Index, ref player2decided);
                // A pad already taken by player one is refused, so player two has to press on a
                // different pad.
                if (p1Index == p2Index)
                {
                    player2decided = false;
                }
            }


            // Storage runs as a chain across frames: the selector is started here, polled while
            // initLoad is set, and the save is then loaded once under GameLoadRequested. The chain
            // starts only while the Guide is hidden, player one is signed in and has a pad. If the
            // Begin call throws, initSave stays set and the next frame tries again.
            if (!Guide.IsVisible)
            {
                if (Gamer.SignedInGamers[p1Index] != null)
                {
                    if (initSave)
                    {
                        if (!initLoad && player1decided)
                        {
                            try
                            {
                                // Start the process of requesting a StorageDevice.
                                result = Guide.BeginShowStorageDeviceSelector(p1Index, null, null);
                                initSave = false;
                                initLoad = true;
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }

            if (initLoad == true)
            {
                try
                {
                    // EndShowStorageDeviceSelector is called only after the async result reports
                    // completion, so Update never waits on the dialog.
                    if (result.IsCompleted)
                    {
                        device = Guide.EndShowStorageDeviceSelector(result);
                        initLoad = false;
                        GameLoadRequested = true;
                    }
                }
                catch
                {
                }
            }

            // Loading is skipped in trial mode. The flag is cleared whether or not the load ran,
            // so a load that did nothing is not repeated until the selector runs again.
            if (GameLoadRequested && result != null && !Guide.IsTrialMode)
            {
                try
                {
                    // Check to see if the device selection process is complete.
                    if (device != null)
                    {

                        if (device.IsConnected && Gamer.SignedInGamers[p1Index] != null && result.IsCompleted)
                        {
                            String gamertagString = Gamer.SignedInGamers[p1Index].Gamertag;
                            // The saved score goes into score, not savescore, so play resumes from
                            // the stored score together with the stored level.
                            DoLoadGame(device, ref levNum, ref highscore, ref highscoreTimed, ref score, gamertagString);
                        }
                    }
                }
                catch
                {
                }
                GameLoadRequested = false;
            }

            // Takes a save request raised anywhere in the previous frame. It needs a completed
            // selector, a connected device and player one still signed in, and otherwise only
            // clears the request.
            if (GameSaveRequested == true && result != null)
            {
                try
                {
                    // Check to see if the device selection process is complete.
                    if (device != null)
                    {

                        if (device.IsConnected && Gamer.SignedInGamers[p1Index] != null && result.IsCompleted)
                        {
                            String gamertagString = Gamer.SignedInGamers[p1Index].Gamertag;
                            // Writes levNum, both high scores and the running score to a file
                            // named after the gamertag.
                            DoSaveGame(device, levNum, ref highscore, ref highscoreTimed, ref score, gamertagString);
                        }
                    }
                }
                catch
                {
                }
                GameSaveRequested = false;
            }
            
            // The campaign reset runs before the rest of Update. The save request it raises is
            // taken by the save block on the next frame, so the file then holds level 1 with score
            // 0 along with the high scores.
            if (gameComplete == true && allFinished == true)
            {
                levNum = 1;
                score = 0;
                templevnum = 1;
                tempscore = 0;
                GameSaveRequested = true;
                gameComplete = false;
                allFinished = false;
            }
            // Everything from here on runs only while the Guide is hidden; while it is shown, the
            // else branch at the end pauses a game in progress.
            if (!Guide.IsVisible)
            {
                //-------------------------
                //querying for controllers until two players are connected.
                //-------------------------
                if (!player1decided)
                {
                    ControlSelect(ref p1Index, ref player1decided);
                }
                if (player1decided && !player2decided)
                {
                    ControlSelect(ref p2Index, ref player2decided);
                    if (p1Index == p2Index)
                    {
                        player2decided = false; // do not license your own controller if  you are trying to play multiplayer....
                    }
                }

                // glint updates and animation creation.
                for (int animIndex = 0; animIndex < AnimList.Count; animIndex++)
                {
                    AnimList[animIndex].Update();
                    if (AnimList[animIndex].Finished == true)
                    {
                        AnimList.Remove(AnimList[animIndex]);
                        animIndex--;
                    }
                }

                // Turns each cell's flags into animations placed at the cell's screen position,
                // (225 + 30·x, 62 + 30·y), the same mapping Draw uses for the board: cell (0, 0)
                // lands at (225, 62) and cell (19, 19) at (795, 632). Each flag is cleared or
                // changed as its animation is added, so it fires only once.
                for (int fx = 0; fx < 20; fx++)
                {
                    for (int fy = 0; fy < 20; fy++)
                    {
                        // Next(1, 500) returns 1 to 499, so each rune of type 1 to 6 has a 1 in
                        // 499 chance per frame to start a glint.
                        if (rnd.Next(1, 500) == 50 && runeGrid[fx, fy].Type > 0 && runeGrid[fx, fy].Type <= 6)
                        {
                            runeGrid[fx, fy].Glint = true;
                        }

                        if (runeGrid[fx, fy].Glint == true)
                        {
                            AnimList.Add(new RuneAnimation("RuneGlint", new Point(30, 30), new Point(0, 0), new Point(5, 1), new Vector2(fx * 30 + 225, fy * 30 + 62), false, Content));
                            runeGrid[fx, fy].Glint = false;
                        }

			//-----------------------------------------
			/// Animation Creation

                        if (runeGrid[fx, fy].Anim == 1)
                        {
                            // Anim values 1 to 6 match rune Type values, because the end-of-level
                            // code copies Type into Anim when it clears the board. Each value
                            // plays the sprite sheet whose name matches the colour Draw uses for
                            // that type.
                            AnimList.Add(new RuneAnimation("blackSpriteSheet", new Point(30, 30), new Point(0, 0), new Point(10, 2), new Vector2(fx * 30 + 225, fy * 30 + 62), false, Content));
                            runeGrid[fx, fy].Anim = 0;
                        }

                        if (runeGrid[fx, fy].Anim == 2)
                        {
                            AnimList.Add(new RuneAnimation("blueSpriteSheet", new Point(30, 30), new Point(0, 0), new Point(10, 2), new Vector2(fx * 30 + 225, fy * 30 + 62), false, Content));
                            runeGrid[fx, fy].Anim = 0;
                        }

                        if (runeGrid[fx, fy].Anim == 3)
                        {
                            AnimList.Add(new RuneAnimation("greenSpriteSheet", new Point(30, 30), new Point(0, 0), new Point(10, 2), new Vector2(fx * 30 + 225, fy * 30 + 62), false, Content));
                            runeGrid[fx, fy].Anim = 0;
                        }

                        if (runeGrid[fx, fy].Anim == 4)
                        {
                            AnimList.Add(new RuneAnimation("purpleSpriteSheet", new Point(30, 30), new Point(0, 0), new Point(10, 2), new Vector2(fx * 30 + 225, fy * 30 + 62), false, Content));
                            runeGrid[fx, fy].Anim = 0;
                        }

                        if (runeGrid[fx, fy].Anim == 5)
                        {
                            AnimList.Add(new RuneAnimation("redSpriteSheet", new Point(30, 30), new Point(0, 0), new Point(10, 2), new Vector2(fx * 30 + 225, fy * 30 + 62), false, Content));
                            runeGrid[fx, fy].Anim = 0;
                        }

                        if (runeGrid[fx, fy].Anim == 6)
                        {
                            AnimList.Add(new RuneAnimation("yellowSpriteSheet", new Point(30, 30), new Point(0, 0), new Point(10, 2), new Vector2(fx * 30 + 225, fy * 30 + 62), false, Content));
                            runeGrid[fx, fy].Anim = 0;
                        }

                        if (runeGrid[fx, fy].Anim == 7)
                        {
                            // Anim 7 matches Type 7, which Draw paints with the block texture, so
                            // a cleared block plays its own vanishing sheet.
                            AnimList.Add(new RuneAnimation("blockdisappear", new Point(30, 30), new Point(0, 0), new Point(10, 2), new Vector2(fx * 30 + 225, fy * 30 + 62), false, Content));
                            runeGrid[fx, fy].Anim = 0;
                        }
                      
                        if (runeGrid[fx, fy].Anim == 9)
                        {
                            // Before a destroy effect starts, any animation already sitting on
                            // this cell, such as a looping image from Anim 69 to 71, is marked
                            // finished, so the next removal pass drops it and the two do not
                            // overlap.
                            foreach (RuneAnimation rune in AnimList)
                            {
                                if (rune.Position() == new Vector2(fx * 30 + 225, fy * 30 + 62))
                                {
                                    rune.Finished = true;
                                }
                            }

                            AnimList.Add(new RuneAnimation("GodRuneDestroy", new Point(30, 30), new Point(0, 0), new Point(10, 2), new Vector2(fx * 30 + 225, fy * 30 + 62), false, Content));
                            runeGrid[fx, fy].Anim = 0;
                        }

                        if (runeGrid[fx, fy].Anim == 10)
                        {
                            foreach (RuneAnimation rune in AnimList)
                            {
                                if (rune.Position() == new Vector2(fx * 30 + 225, fy * 30 + 62))
                                {
                                    rune.Finished = true;
                                }
                            }
                            AnimList.Add(new RuneAnimation("GodRuneDestroyRed", new Point(30, 30), new Point(0, 0), new Point(10, 2), new Vector2(fx * 30 + 225, fy * 30 + 62), false, Content));
                            runeGrid[fx, fy].Anim = 0;
                        }

                         if (runeGrid[fx, fy].Anim == 11)
                        {
                             foreach (RuneAnimation rune in AnimList)
                        {
                            if (rune.Position() == new Vector2(fx * 30 + 225, fy * 30 + 62))
                            {
                              rune.Finished = true;
                             }
                         }

                          AnimList.Add(new RuneAnimation("GodRuneDestroyBlue", new Point(30, 30), new Point(0, 0), new Point(10, 2), new Vector2(fx * 30 + 225, fy * 30 + 62), false, Content));
                            runeGrid[fx, fy].Anim = 0;
                        }

                        if (runeGrid[fx, fy].Appear == true)
                        {
                            // Appear is set on every filled cell right after a level loads, so a
                            // new board fades in cell by cell on the next frame.
                            AnimList.Add(new RuneAnimation("RuneAppearSpriteSheet", new Point(30, 30), new Point(0, 0), new Point(10, 2), new Vector2(fx * 30 + 225, fy * 30 + 62), false, Content));
                            runeGrid[fx, fy].Appear = false;
                        }
                        if (runeGrid[fx, fy].Anim == 69)
                        {
                            // These three start looping animations (the true argument) and park
                            // Anim at 96, a value none of these branches reacts to. Each is
                            // therefore added once and stays until a destroy code from 9 to 11
                            // marks it finished or AnimList is cleared.
                            AnimList.Add(new RuneAnimation("GodImagesAnim", new Point(30, 30), new Point(0, 0), new Point(30, 2), new Vector2(fx * 30 + 225, fy * 30 + 62), true, Content));
                            runeGrid[fx, fy].Anim = 96;
                        }

                        if (runeGrid[fx, fy].Anim == 70)
                        {
                            AnimList.Add(new RuneAnimation("GodImagesAnimBlue", new Point(30, 30), new Point(0, 0), new Point(30, 2), new Vector2(fx * 30 + 225, fy * 30 + 62), true, Content));
                            runeGrid[fx, fy].Anim = 96;
                        }

                        if (runeGrid[fx, fy].Anim == 71)
                        {
                            AnimList.Add(new RuneAnimation("GodImagesAnimRed", new Point(30, 30), new Point(0, 0), new Point(30, 2), new Vector2(fx * 30 + 225, fy * 30 + 62), true, Content));
                            runeGrid[fx, fy].Anim = 96;
                        }
                    }
                }

                // Game Timer/Controls

                timer++;
                P2timer++;
		
		
		//---------------------
		// start a song
                if (MediaPlayer.State == MediaState.Stopped && musicStarted == false)
                {
                    // Repeat is switched on and musicStarted keeps the song from being restarted,
                    // even if the player later stops it.
                    MediaPlayer.Play(bgm);
                    MediaPlayer.IsRepeating = true;
                    musicStarted = true;
                }

                //Set up of menu and window controls
                if (gameMode == 1)
                {
                    // The menu can never be paused, so leaving play by any path also removes the
                    // pause overlay.
                    isPaused = false;

                    GamePadState state = GamePad.GetState(p1Index);
                    GamePadThumbSticks sticks = state.ThumbSticks;
                    // Pushing the stick up moves the highlight up (menuNum down) and pushing it
                    // down moves it down. Each move resets timer, so a held stick repeats about
                    // every 10 frames.
                    if (sticks.Left.Y >= 0.5)
                    {
                        if (timer >= 10)
                        {
                            menuNum--;
                            timer = 0;
                        }
                    }
                    if (sticks.Left.Y <= -0.5)
                    {
                        if (timer >= 10)
                        {
                            menuNum++;
                            timer = 0;
                        }
                    }
                    // menuNum wraps between 1 and 5 in both directions, matching the five
                    // highlight graphics drawn in Draw. It wraps only in the frame a stick move
                    // is taken (timer just set to 0), so the 0 set on a return to the menu stays
                    // until then.
                    if (menuNum <= 0 && timer == 0)
                    {
                        menuNum = 5;
                    }
                    if (menuNum >= 6)
                    {
                        menuNum = 1;
                    }
                    // Code to move menu selector

                    if (state.IsButtonDown(Buttons.A))
                    {

                        // Item 1 starts mode 6. Item 2 starts mode 7 after putting the current
                        // level aside in templevnum. Item 3 opens the multiplayer menu with its
                        // first entry highlighted, item 4 opens help and item 5 exits. timer is
                        // reset so the same press cannot act again on the next screen.
                        if (timer >= 10)
                        {
                            timer = 0;
                            waittime = 0;
                            changeAnim = true;
                            if (menuNum == 1)
                            {
                                gameMode = 6;
                            }

                            if (menuNum == 2)
                            {
                                gameMode = 7;
                                templevnum = levNum;
                            }
                            if (menuNum == 3)
                            {
                                gameMode = 3;
                                menuNum = 1;
                            }
                            if (menuNum == 4)
                            {
                                gameMode = 2;
                            }
                            if (menuNum == 5)
                            {
                                Exit();
                            }
                            timer = 0;
                        }
                    }

                    // B acts only in trial mode. It opens the marketplace when player one is
                    // signed in to Live with purchase rights, and otherwise shows the refusal
                    // screen (mode -10).
                    if (state.IsButtonDown(Buttons.B))
                    {

                        if (timer >= 10)
                        {
                            if (Guide.IsTrialMode)
                            {
                                if (Gamer.SignedInGamers[p1Index] != null)
                                {
                                    if (Gamer.SignedInGamers[p1Index].IsSignedInToLive)
                                    {
                                        if (Gamer.SignedInGamers[p1Index].Privileges.AllowPurchaseContent)
                                        {
                                            if (!Guide.IsVisible)
                                            {
                                                Guide.ShowMarketplace(p1Index);
                                            }
                                        }
                                        else
                                        {
                                            // Child account cannot make purchases
                                            gameMode = -10;
                                        }
                                    }
                                    else
                                    {
                                        gameMode = -10;
                                    }

                                }
                                else
                                {
                                    gameMode = -10;
                                }
                                timer = 0;
                            }
                        }
                    }

		}
                // help menu selector
                if (gameMode == 2)
                {
                    // Help is paged with A only. The strict greater-than check needs 11 frames
                    // between pages.
                    GamePadState state = GamePad.GetState(p1Index);

                    if (state.IsButtonDown(Buttons.A))
                    {
                        if (timer > 10)
                        {
                            helpnum++;
                            timer = 0;
                            // Past page 3, A returns to the main menu, and the help starts again
                            // at page 1 next time.
                            if (helpnum > 3)
                            {
                                gameMode = 1;
                                helpnum = 1;
                            }
                        }
                    }
                }
                // multiplayer menu selector
                if (gameMode == 3)
                {
                    GamePadState state = GamePad.GetState(p1Index);
                    GamePadThumbSticks sticks = state.ThumbSticks;
                    if (sticks.Left.Y >= 0.5)
                    {
                        if (timer >= 10)
                        {
                            menuNum--;
                            timer = 0;
                        }
                    }
                    if (sticks.Left.Y <= -0.5)
                    {
                        if (timer >= 10)
                        {
                            menuNum++;
                            timer = 0;
                        }
                    }
                    // Unlike the main menu, this wrap is unconditional, keeping menuNum between 1
                    // and 3.
                    if (menuNum <= 0)
                    {
                        menuNum = 3;
                    }
                    if (menuNum >= 4)
                    {
                        menuNum = 1;
                    }

                    // Code to change the menu slider

                    if (state.IsButtonDown(Buttons.A))
                    {
                        if (timer >= 10)
                        {
                            waittime = 0;
                            timer = 0;
                            changeAnim = true;
                            // Entry 1 starts mode 8 and entry 2 starts mode 9 (versus); entry 3
                            // goes back to the main menu with its first item highlighted.
                            if (menuNum == 1)
                            {
                                gameMode = 8;
                            }

                            if (menuNum == 2)
                            {
                                gameMode = 9;
                            }
                            if (menuNum == 3)
                            {
                                gameMode = 1;
                                menuNum = 1;
                            }
                        }
                    }
                }

                if (gameMode >= 6)
                {
                    /////////////////////////////////
                    ///   Checks to see if the game is paused.
                    /////////////////////////////////

			// Start Button Controls
                    GamePadState pause = GamePad.GetState(p1Index);

                    // Start toggles pause on the press edge only. pauseRedy goes false at each
                    // toggle and turns true again only after Start is released, so holding Start
                    // does not flip the state every frame.
                    if (pause.IsButtonDown(Buttons.Start) && isPaused == false && pauseRedy)
                    {
                        isPaused = true;
                        pauseRedy = false;

                        // Whole seconds of real time since start, built from the Seconds, Minutes
                        // and Hours parts; any days part is not counted.
                        pauseStart = gameTime.TotalRealTime.Seconds + (gameTime.TotalRealTime.Minutes * 60) + (gameTime.TotalRealTime.Hours * 3600);
                    }
                    else if (pause.IsButtonUp(Buttons.Start) && pauseRedy == false)
                    {
                        pauseRedy = true;
                    }
                    else if (pause.IsButtonDown(Buttons.Start) && isPaused == true && pauseRedy == true)
                    {
                        isPaused = false;
                        pauseRedy = false;

                        pauseEnd = gameTime.TotalRealTime.Seconds + (gameTime.TotalRealTime.Minutes * 60) + (gameTime.TotalRealTime.Hours * 3600);

                        // Example: pausing at second 100 and resuming at second 112 adds 12 to
                        // pauseTime, which pushes the level deadline 12 seconds later.
                        tempPauseTime = pauseEnd - pauseStart;
                        pauseTime = pauseTime + tempPauseTime;
                        timeLeft = levTime - (gameTime.TotalRealTime.Seconds + (gameTime.TotalRealTime.Minutes * 60) + (gameTime.TotalRealTime.Hours * 3600)) + pauseTime;

                    }
                    else if (isPaused == true && pause.IsButtonDown(Buttons.Y))
                    {
                        {
                            if (gameMode == 9 || gameMode == 7)
                            {
                                levNum = templevnum;
                            }
                            score = tempscore;
                            masterReset = false;
                            mouseReady = true;
                            P2mouseReady = true;
                            section = 2;
                            position = 9;
                            P2section = 3;
                            P2position = 9;
                            levTime = 0;
                            nextLev = true;
                            timeLeft = 0;
                            symbNum = -1;
                            timer = 0;
                            P2timer = 0;
                            menuNum = 0;
                            trueTime = 10;
                            gameMode = 1;
                            AnimList.Clear();
                            firstlev = true;
                            // clear_Board
                            foreach (Stone rune in runeGrid)
                            {
                                rune.Predicting = false;
                                rune.P2Predicting = false;
                                rune.Type = 0;
                            }

                        }
                    }
                    else if (isPaused == true && pause.IsButtonDown(Buttons.Back) && pause.IsButtonDown(Buttons.B))
                    {
                        {
                            if (gameMode == 9 || gameMode == 7)
                            {
                                levNum = templevnum;
                            }
                            score = tempscore;
                            masterReset = false;
                            mouseReady = true;
                            P2mouseReady = true;
                            section = 2;
                            position = 9;
                            P2section = 3;
                            P2position = 9;
                            levTime = 0;
                            nextLev = true;
                            timeLeft = 0;
                            symbNum = -1;
                            timer = 0;
                            P2timer = 0;
                            menuNum = 0;
                            trueTime = 10;
                            gameMode = 1;
                            AnimList.Clear();
                            firstlev = true;
                            // clear_Board
                            foreach (Stone rune in runeGrid)
                            {
                                rune.Predicting = false;
                                rune.P2Predicting = false;
                                rune.Type = 0;
                            }
                            allFinished = true;
                            gameComplete = true;
                        }
                    }
                    else if (!isPaused)
                    {
                        /////////////////////////////////
                        ////// For player one inputs ////
                        /////////////////////////////////
                        if (waittime == 0)
                        {
                            // MouseActions receives the grid, the random source, symbNum, score,
                            // the edge slots and this player's cursor state by reference, so any
                            // change it makes is seen by the rest of Update and by Draw in the
                            // same frame.
                            player1.MouseActions(ref nextStone, ref justReleased, ref runeGrid, ref currentStone,
                                                ref rnd, ref symbNum, ref score, controlPos, ref player, ref position, ref section, ref timer, ref mouseReady, ref p1Index);
                        }
                        /////////////////////////////////
                        ////// For player two inputs ////
                        /////////////////////////////////
                        if ((gameMode == 8 || gameMode == 9) && p2Index != p1Index)
                        {
                            if (waittime == 0)
                            {
                                player2.MouseActions(ref P2nextStone, ref P2justReleased, ref runeGrid, ref P2currentStone,
                                                   ref rnd, ref symbNum, ref score, controlPos, ref P2player, ref P2position, ref P2section, ref P2timer, ref P2mouseReady, ref p2Index);
                            }
                        }
                        ///////////////////////////
                        /// Player Victory Codes///
                        ///////////////////////////

                        if (gameMode == 9 && nextLev == true)
                        {
                            changeAnim = true;
                            // The campaign level and score are set aside only on entering
                            // versus, not when the round restarts after the clock runs out.
                            if (levNum != 80)
                            {
                                templevnum = levNum;
                                tempscore = score;
                            }
                            levNum = 80;
                            // Level 80 is handed to level.next together with the grid, levTime and
                            // symbNum by reference.
                            level.next(ref levNum, ref runeGrid, ref levTime,ref symbNum);
                            nextLev = false;
                            pauseTime = 0;
                            score = 0;

                            // Setting Appear on the filled cells lets the animation pass fade the
                            // new board in on the next frame. timestamp records the start second
                            // that timeLeft counts from.
                            foreach (Stone rune in runeGrid)
                            {
                                if (rune.Type > 0)
                                {
                                    rune.Appear = true;
                                }
                            }

                            timestamp = (int)gameTime.TotalRealTime.TotalSeconds;
                        }

                        // The versus round is decided by counting cells of type 10 and type 11,
                        // which Draw paints with the p1 and p2 textures.
                        if (gameMode == 9) //two-player
                        {
                            int P1runenum = 0;
                            int P2runenum = 0;

                            for (int xx = 0; xx < 20; xx++)
                            {

                                for (int yy = 0; yy < 20; yy++)
                                {
                                    if (runeGrid[xx, yy].Type == 10)
                                    {
                                        P1runenum++;
                                    }
                                    if (runeGrid[xx, yy].Type == 11)
                                    {
                                        P2runenum++;
                                    }
                                }
                            }

                            // When no type-10 cell is left, the game goes to mode -1, which Draw
                            // shows as p1wins. The block below does the same for type 11 with mode
                            // -2 and p2wins.
                            if (P1runenum == 0)
                            {
                                // waittime counts frames after the end: the first frame clears the
                                // board but for the other player's home runes, which keep only this
                                // block counting, and bumps it to 2, then it counts up by one each
                                // frame to 90 (about 3 s) before the winner screen is shown.
                                if (waittime == 0)
                                {
                                    foreach (Stone rune in runeGrid)
                                    {
                                        if (rune.Type > 0 && rune.Type != 11)
                                        {
                                            rune.Anim = rune.Type;
                                            rune.Type = 0;
                                        }
                                    }
                                    Sound.Play("levelComplete");
                                    changeAnim = true;
                                    levNum++;
                                    waittime++;
                                }
                                waittime++;
                                if (waittime == 90)
                                {
                                    gameMode = -1;
                                    waittime = 0;
                                    // The score goes back to the value set aside when versus
                                    // began, so points scored during versus are not kept.
                                    score = tempscore;
                                }
                            }
                            if (P2runenum == 0)
                            {
                                if (waittime == 0)
                                {
                                    foreach (Stone rune in runeGrid)
                                    {
                                        if (rune.Type > 0 && rune.Type != 10)
                                        {
                                            rune.Anim = rune.Type;
                                            rune.Type = 0;
                                        }
                                    }
                                    Sound.Play("levelComplete");
                                    changeAnim = true;
                                    levNum++;
                                    waittime++;
                                }
                                waittime++;
                                if (waittime == 90)
                                {
                                    gameMode = -2;
                                    score = tempscore;
                                    waittime = 0;
                                }
                            }
                        }

                        //---------------------------------------
                        ///// next level set up for the vs/timed.
                        //----------------------------------------

if (gameMode == 7 && nextLev == true && waittime == 0) 
                        { 
                            
                            // Entering a timed round loads level 99 once. The score is set aside
                            // in tempscore and restarts at 0, and the round's clock runs from
                            // timestamp.
                            Sound.Play("levelfin");
                            changeAnim = true;
                            levNum = 99;
                            level.next(ref levNum, ref runeGrid, ref levTime, ref symbNum);
                            tempscore = score;
                            score = 0;
                            pauseTime = 0;
                            nextLev = false;
                            foreach (Stone rune in runeGrid)
                            {
                                if (rune.Type > 0)
                                {
                                    rune.Appear = true;
                                }
                            }
                            timestamp = (int)gameTime.TotalRealTime.TotalSeconds;
                        }


                        
                        // Because && binds tighter than ||, this runs when symbNum is 0 or when a
                        // timed round is in its end sequence; only modes 6 and 8 act inside it.
                        if (symbNum == 0 || gameMode == 7 && waittime > 0)
                        {

                            // On the first frame every rune is turned into its vanishing
                            // animation, the sound plays, levNum advances and highscore is raised
                            // if beaten; the double increment leaves waittime at 2. The banner is
                            // added at frame 30, and at frame 75 the next level is loaded and a
                            // save is requested, about 2.25 s after the board cleared.
                            if (gameMode == 6 || gameMode == 8)
                            {
                                if (waittime == 0)
                                {
                                    foreach (Stone rune in runeGrid)
                                    {
                                        if (rune.Type > 0)
                                        {
                                            rune.Anim = rune.Type;
                                            rune.Type = 0;
                                        }
                                    }
                                    Sound.Play("levelComplete");
                                    changeAnim = true;
                                    levNum++;
                                    if (score > highscore)
                                    {
                                        highscore = score;
                                    }
                                    waittime++;
                                }
                                waittime++;
                                if (waittime == 30)
                                {
                                    AnimList.Add(new RuneAnimation("Levelup", new Point(400, 160), new Point(0, 0), new Point(1, 24), new Vector2(400, 260), false, Content));
                                }

                                if (waittime >= 75)
                                {
                                    // Save 
                                    GameSaveRequested = true;
                                    Sound.Play("levelfin");
                                    level.next(ref levNum, ref runeGrid, ref levTime, ref symbNum);
                                    foreach (Stone rune in runeGrid)
                                    {
                                        if (rune.Type > 0)
                                        {
                                            rune.Appear = true;
                                        }
                                    }
                                    pauseTime = 0;
                                    nextLev = false;
                                    timestamp = (int)gameTime.TotalRealTime.TotalSeconds;
                                    waittime = 0;
                                    tempscore = score;
                                    trueTime = 10;

                                    // Reaching level 36 switches to the final-score screen (mode
                                    // -3), whose grid clearing wipes the level just loaded.
                                    // gameComplete is also set, so leaving that screen starts the
                                    // campaign over.
                                    if (levNum == 36)
                                    {
                                        gameMode = -3;
                                        tempscore = score;
                                        templevnum = levNum;
                                        gameComplete = true;
                                    }
                                }
                            }
                        }

                        //---------------------------
                        ///next level for normal games
                        //-----------------------------
                        if (nextLev == true && gameMode != 7)
                        {
                            if (waittime == 0)
                            {
                                foreach (Stone rune in runeGrid)
                                {
                                    if (rune.Type > 0)
                                    {
                                        rune.Anim = rune.Type;
                                        rune.Type = 0;
                                    }
                                }
                                waittime++;
                            }
                            // On the first level, tempscore keeps following score, so the
                            // set-aside value is the score when play began.
                            if (firstlev == true)
                            {
                                tempscore = score;
                            }
                            // After a time-out the score falls back to tempscore, the value it had
                            // when this level started, so points earned in a failed level are
                            // lost.
                            if (firstlev == false && waittime == 30)
                            {
                                AnimList.Add(new RuneAnimation("TimeUp", new Point(400, 160), new Point(0, 0), new Point(1, 24), new Vector2(400, 260), false, Content));
                                score = tempscore;
                            }
                            else if (waittime == 30)
                            {
                                AnimList.Add(new RuneAnimation("prepare", new Point(400, 160), new Point(0, 0), new Point(1, 24), new Vector2(400, 260), false, Content));
                                score = tempscore;
                            }
                            waittime++;
                            if (waittime >= 75)
                            {
                                Sound.Play("levelfin");
                                changeAnim = true;
                                // The same levNum is loaded again, and the new deadline counts
                                // from this second with pauseTime back at 0.
                                level.next(ref levNum, ref runeGrid, ref levTime, ref symbNum);
                                pauseTime = 0;
                                nextLev = false;
                                timestamp = (int)gameTime.TotalRealTime.TotalSeconds;
                                waittime = 0;
                                foreach (Stone rune in runeGrid)
                                {
                                    if (rune.Type > 0)
                                    {
                                        rune.Appear = true;
                                    }
                                }
                                firstlev = false;
                            }
                        }


                        // Example: a level loaded at second 500 with levTime 90 and 12 seconds of
                        // pause gives timeLeft = 602 − now, so at second 560 it reads 42.
                        timeLeft = (levTime + pauseTime + timestamp) - (int)gameTime.TotalRealTime.TotalSeconds; //time League for the rounds.

                        // Each tick fires once, on the first frame in which timeLeft equals the
                        // second trueTime is waiting for. trueTime then moves down one step, so
                        // the many frames spent within one second do not repeat the sound.
                        if (timeLeft == 10 && trueTime == 10)
                        {
                            Sound.Play("tick");
                            trueTime = 9;
                        }
                        if (timeLeft == 9 && trueTime == 9)
                        {
                            Sound.Play("tick");
                            trueTime = 8;
                        }
                        if (timeLeft == 8 && trueTime == 8)
                        {
                            Sound.Play("tick");
                            trueTime = 7;
                        }

                        if (timeLeft == 7 && trueTime == 7)
                        {
                            Sound.Play("tick");
                            trueTime = 6;
                        }
                        if (timeLeft == 6 && trueTime == 6)
                        {
                            Sound.Play("tick");
                            trueTime = 5;
                        }
                        if (timeLeft == 5 && trueTime == 5)
                        {
                            Sound.Play("tick");
                            trueTime = 4;
                        }
                        if (timeLeft == 4 && trueTime == 4)
                        {
                            Sound.Play("tick");
                            trueTime = 3;
                        }

                        if (timeLeft == 3 && trueTime == 3)
                        {
                            Sound.Play("tick");
                            trueTime = 2;
                        }
                        if (timeLeft == 2 && trueTime == 2)
                        {
                            Sound.Play("tick");
                            trueTime = 1;
                        }
                        if (timeLeft == 1 && trueTime == 1)
                        {
                            Sound.Play("tick");
                            trueTime = 0;
                        }
                        if (timeLeft == 0 && trueTime == 0)
                        {
                            Sound.Play("TimeUp");
                            trueTime = 10;
                        }
                        // Running out of time always raises nextLev. Modes 6 and 8 then reload the
                        // level, mode 9 restarts the versus round, and mode 7 runs the end
                        // sequence below.
                        if (timeLeft <= 0)
                        {
                            nextLev = true;
                            if (gameMode == 7)
                            {
                                // On the first out-of-time frame of a timed round, the board is
                                // cleared, levNum is handed back and highscoreTimed is raised if
                                // beaten. The game is saved at once with the set-aside campaign
                                // score swapped into score, then the timed score is put back so
                                // the final-score screen shows it.
                                if (waittime == 0)
                            {
                                foreach (Stone rune in runeGrid)
                                {
                                    if (rune.Type > 0)
                                    {
                                        rune.Anim = rune.Type;
                                        rune.Type = 0;
                                    }
                                }
                                levNum = templevnum;

                                waittime++;
                                if (score > highscoreTimed)
                                {
                                    highscoreTimed = score;
                                }
                                int tempstore = score;
                                score = tempscore;
                                GameSaveRequested = true;
                                if (GameSaveRequested == true && result != null)
                                {
                                    // Check to see if the device selection process is complete.
                                    if (device != null)
                                    {
                                        
                                        if (device.IsConnected && Gamer.SignedInGamers[p1Index] != null && result.IsCompleted)
                                        {
                                            String gamertagString = Gamer.SignedInGamers[p1Index].Gamertag;
                                            DoSaveGame(device, levNum, ref highscore, ref highscoreTimed, ref score, gamertagString);
                                        }
                                    }
                                    GameSaveRequested = false;
                                }
                                score = tempstore;
                                waittime++;
                            }
                                waittime++;
                                if (waittime == 30)
                                {
                                    AnimList.Add(new RuneAnimation("TimeUp", new Point(400, 160), new Point(0, 0), new Point(1, 24), new Vector2(400, 260), false, Content));
                                }
                                // After 75 frames the final-score screen takes over, still holding
                                // the timed score in score.
                                if (waittime >= 75)
                                {
                                    gameMode = -3;
                                    pauseTime = 0;
                                    waittime = 0;
                                }
                            }
                        }
                    }
                }
				//Return to menu feature.
                if (gameMode == -10)
                {
                    // A returns to the main menu. timer starts at -20, so the menu needs 30 frames
                    // before it accepts another A.
                    GamePadState state = GamePad.GetState(p1Index);

                    if (state.IsButtonDown(Buttons.A))
                    {
                        if (timer >= 10)
                        {
                            gameMode = 1;
                            timer = -20;
                        }
                    }
                }
                if (gameMode == -1)
                {
                    // Each frame on a winner screen keeps the grid empty. After timer reaches 30,
                    // A returns to the menu, hands back the campaign level and score, and raises
                    // masterReset.
                    for (int xx = 0; xx < 20; xx++)
                    {
                        for (int yy = 0; yy < 20; yy++)
                        {
                            runeGrid[xx, yy].Type = 0;
                        }
                    }
                    GamePadState state = GamePad.GetState(p1Index);

                    if (state.IsButtonDown(Buttons.A))
                    {
                        if (timer >= 30)
                        {
                            gameMode = 1;
                            levNum = templevnum;
                            score = tempscore;
                            masterReset = true;
                            changeAnim = true;
                        }
                    }
                }

                if (gameMode == -2)
                {
                    for (int xx = 0; xx < 20; xx++)
                    {
                        for (int yy = 0; yy < 20; yy++)
                        {
                            runeGrid[xx, yy].Type = 0;
                        }
                    }

                    GamePadState state = GamePad.GetState(p1Index);

                    if (state.IsButtonDown(Buttons.A))
                    {
                        {
                            if (timer >= 30)
                            {
                                gameMode = 1;
                                score = tempscore;
                                levNum = templevnum;
                                masterReset = true;
                                changeAnim = true;
                            }
                        }
                    }
                }

                if (gameMode == -3)
                {
                    // The final-score screen keeps the grid empty in the same way. Leaving it with
                    // A after a completed campaign also raises allFinished, which resets the
                    // campaign at the top of the next Update.
                    for (int xx = 0; xx < 20; xx++)
                    {
                        for (int yy = 0; yy < 20; yy++)
                        {
                            runeGrid[xx, yy].Type = 0;
                        }
                    }

                    GamePadState state = GamePad.GetState(p1Index);

                    if (state.IsButtonDown(Buttons.A))
                    {
                        {
                            if (timer >= 30)
                            {
                                if (gameComplete)
                                {
                                    allFinished = true;
                                }
                                gameMode = 1;
                                score = tempscore;
                                levNum = templevnum;
                                masterReset = true;
                                changeAnim = true;
                            }
                        }
                    }
                }
                // Reset code

                if (masterReset == true)
                {
                    // Resets cursors, clocks, counters and the board for a fresh start, and raises
                    // nextLev so the next play frame loads a level. levNum, score and the high
                    // scores are left untouched. menuNum is set to 0 so that no menu item is
                    // highlighted until the stick is moved.
                    masterReset = false;
                    trueTime = 10;
                    mouseReady = true;
                    P2mouseReady = true;
                    section = 2;
                    position = 9;
                    P2section = 3;
                    P2position = 9;
                    levTime = 0;
                    nextLev = true;
                    timeLeft = 0;
                    symbNum = -1;
                    timer = 0;
                    P2timer = 0;
                    menuNum = 0;
                    firstlev = true;
                    foreach (Stone rune in runeGrid)
                    {
                        rune.Predicting = false;
                        rune.P2Predicting = false;
                        rune.Type = 0;
                    }
                    AnimList.Clear();
                }

                //Start same button combo to return to menu
            


                GamePadState test = GamePad.GetState(p1Index);

                // Start with Back held on player one's pad returns to the menu from any screen;
                // the campaign level and score are restored only from timed or versus play and
                // their end screens, which borrow them.
                if (test.IsButtonDown(Buttons.Start))
                {
                    if (test.IsButtonDown(Buttons.Back))
                    {
                        // Modes 9, 7, -1, -2 and -3 are the ones that borrow levNum and score.
                        if (gameMode == 9 || gameMode == 7 || gameMode == -1 || gameMode == -2 || gameMode == -3)
                        {
                            levNum = templevnum;
                            score = tempscore;
                        }
                        masterReset = true;
                        changeAnim = true;
                        gameMode = 1;

                    }
                }
            }
            else if (!isPaused && gameMode >= 6)
            {
                // When the Guide opens during play, the game pauses and records pauseStart. The
                // seconds the Guide stays open are added to pauseTime when Start resumes play.
                isPaused = true;
                pauseRedy = false;

                pauseStart = gameTime.TotalRealTime.Seconds + (gameTime.TotalRealTime.Minutes * 60) + (gameTime.TotalRealTime.Hours * 3600);
            }

            base.Update(gameTime);
        }
        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            graphics.GraphicsDevice.Clear(Color.Black);

            Vector2 VOID = Vector2.Zero;
            Vector2 BOARD = Vector2.Zero;
            Vector2 CURRENTSTONE = Vector2.Zero;
            // Position of player one's next rune in modes 6 and 7. Modes 8 and 9 move it to (940,
            // 583), next to player two's rune at (1040, 583).
            CURRENTSTONE.X = 985;
            CURRENTSTONE.Y = 585;


            spriteBatch.Begin();

            
            // Screens are skipped while timer is at -39 or below, so after a screen change only
            // the logo and pause overlays can appear.
            if (timer > -39) //locked by -40, prevents start buttons being double presed on screen changes
            {
                if (gameMode == 1)
                {
                    spriteBatch.Draw(menu, VOID, Color.White);
                    if (Guide.IsTrialMode)
                    {
                        spriteBatch.Draw(trialTxt, new Vector2(350, 30), Color.White);
                    }
                    if (menuNum == 1)
                    {
                        spriteBatch.Draw(Qselect, new Vector2(575, 250), Color.White);
                    }

                    if (menuNum == 2)
                    {
                        spriteBatch.Draw(Tselect, new Vector2(530, 310), Color.White);
                    }

                    if (menuNum == 3)
                    {
                        spriteBatch.Draw(Mselect, new Vector2(530, 370), Color.White);
                    }

                    if (menuNum == 4)
                    {
                        spriteBatch.Draw(Hselect, new Vector2(592, 429), Color.White);
                    }

                    if (menuNum == 5)
                    {
                        spriteBatch.Draw(Eselect, new Vector2(547, 490), Color.White);
                    }
				// draws the numbers representing HIGH SCORES

                    int thousands = highscore / 1000;
                    // Each digit is the quotient minus the higher digits already taken out. For
                    // 3472 this gives 3, then 34 − 30 = 4, then 347 − 40 − 300 = 7, then 3472 − 70
                    // − 400 − 3000 = 2. Only values up to 9999 split into digits 0 to 9.
                    int hundreds = (highscore / 100) - thousands * 10;
                    int tens = (highscore / 10) - (hundreds * 10) - (thousands * 100);
                    int ones = (highscore) - (tens * 10) - (hundreds * 100) - (thousands * 1000);

                    spriteBatch.Draw(numbers[thousands], new Rectangle(455, 610, 20, 30), Color.White);
                    spriteBatch.Draw(numbers[hundreds], new Rectangle(475, 610, 20, 30), Color.White);
                    spriteBatch.Draw(numbers[tens], new Rectangle(495, 610, 20, 30), Color.White);
                    spriteBatch.Draw(numbers[ones], new Rectangle(515, 610, 20, 30), Color.White);

                    // The timed high score is split the same way and drawn in the right-hand
                    // slots.
                    thousands = highscoreTimed / 1000;
                    hundreds = (highscoreTimed / 100) - thousands * 10;
                    tens = (highscoreTimed / 10) - (hundreds * 10) - (thousands * 100);
                    ones = (highscoreTimed) - (tens * 10) - (hundreds * 100) - (thousands * 1000);

                    spriteBatch.Draw(numbers[thousands], new Rectangle(895, 610, 20, 30), Color.White);
                    spriteBatch.Draw(numbers[hundreds], new Rectangle(915, 610, 20, 30), Color.White);
                    spriteBatch.Draw(numbers[tens], new Rectangle(935, 610, 20, 30), Color.White);
                    spriteBatch.Draw(numbers[ones], new Rectangle(955, 610, 20, 30), Color.White);
                }
                if (gameMode == 2)
                {
                    if (helpnum == 1)
                    {
                        spriteBatch.Draw(helpBasics, VOID, Color.White);
                    }
                    if (helpnum == 2)
                    {
                        spriteBatch.Draw(helpControls, VOID, Color.White);
                    }
                    if (helpnum == 3)
                    {
                        spriteBatch.Draw(helpSpecial, VOID, Color.White);
                    }
                }
                if (gameMode == 3)
                {
                    spriteBatch.Draw(multiMenu, VOID, Color.White);
                    if (menuNum == 1)
                    {
                        spriteBatch.Draw(MCselect, new Vector2(582, 248), Color.White);
                    }
                    if (menuNum == 2)
                    {
                        spriteBatch.Draw(MRselect, new Vector2(538, 342), Color.White);
                    }
                    if (menuNum == 3)
                    {
                        spriteBatch.Draw(MBselect, new Vector2(584, 429), Color.White);
                    }

                }

                if (gameMode >= 6)
                {
                    spriteBatch.Draw(board, VOID, Color.White);
                    // Modes 8 and 9 draw the multiplayer board on top of the single-player board.
                    if (gameMode >= 8)
                    {
                        spriteBatch.Draw(multiBoard, VOID, Color.White);
                    }

                    // Timer Numbers
                    // Figures out each number of the game timer

                    if (timeLeft < 0)
                    {
                        timeLeft = 0;
                    }

                    // Only the hundreds, tens and ones digits are drawn. For 125 seconds, the
                    // split gives hundreds 1, tens 12 − 10 = 2 and ones 125 − 100 − 20 = 5.
                    int tenThousands = timeLeft / 10000;
                    int thousands = timeLeft / 1000 - (tenThousands * 10);
                    int hundreds = (timeLeft / 100) - (thousands * 10) - (tenThousands * 100);
                    int tens = (timeLeft / 10) - (hundreds * 10) - (thousands * 100) - (tenThousands * 1000);
                    int ones = (timeLeft / 1) - (thousands * 1000) - (hundreds * 100) - (tens * 10) - ((tenThousands / 10000));

                    // Crude method of drawing numbers until i figure out how to use Rectangle properly
                    spriteBatch.Draw(numbers[hundreds], new Rectangle(970, 300, 20, 30), Color.White);
                    spriteBatch.Draw(numbers[tens], new Rectangle(990, 300, 20, 30), Color.White);
                    spriteBatch.Draw(numbers[ones], new Rectangle(1010, 300, 20, 30), Color.White);

                    // Figures out each number of the score board
                    if (score > 9999)
                    {
                        // Once score passes 9999 it wraps to 0 here, keeping its four digits in
                        // range; because this changes the field itself, Update sees the wrapped
                        // value too.
                        score = 0;
                    }

                    thousands = score / 1000;
                    hundreds = (score / 100) - (thousands * 10);
                    tens = (score / 10) - (hundreds * 10) - (thousands * 100);
                    ones = (score) - (tens * 10) - (hundreds * 100) - (thousands * 1000);

                    spriteBatch.Draw(numbers[thousands], new Rectangle(960, 410, 20, 30), Color.White);
                    spriteBatch.Draw(numbers[hundreds], new Rectangle(980, 410, 20, 30), Color.White);
                    spriteBatch.Draw(numbers[tens], new Rectangle(1000, 410, 20, 30), Color.White);
                    spriteBatch.Draw(numbers[ones], new Rectangle(1020, 410, 20, 30), Color.White);

                    // levNum 36 gives tens 3 and ones 6; the two slots hold levels up to 99.
                    tens = levNum / 10;
                    ones = levNum - (tens * 10);

                    spriteBatch.Draw(numbers[tens], new Rectangle(990, 175, 20, 30), Color.White);
                    spriteBatch.Draw(numbers[ones], new Rectangle(1010, 175, 20, 30), Color.White);

                    // Displays the rune that is ready to be dropped

                    if (currentStone.Type == 1)
                    {
                        if (gameMode >= 8)
                        {
                            spriteBatch.Draw(black, new Vector2(940, 583), Color.White);
                        }
                        else
                        {
                            spriteBatch.Draw(black, CURRENTSTONE, Color.White);
                        }
                    }
                    if (currentStone.Type == 2)
                    {
                        if (gameMode >= 8)
                        {
                            spriteBatch.Draw(blue, new Vector2(940, 583), Color.White);
                        }
                        else
                        {
                            spriteBatch.Draw(blue, CURRENTSTONE, Color.White);
                        }
                    }
                    if (currentStone.Type == 3)
                    {
                        if (gameMode >= 8)
                        {
                            spriteBatch.Draw(green, new Vector2(940, 583), Color.White);
                        }
                        else
                        {
                            spriteBatch.Draw(green, CURRENTSTONE, Color.White);
                        }
                    }
                    if (currentStone.Type == 4)
                    {
                        if (gameMode >= 8)
                        {
                            spriteBatch.Draw(purple, new Vector2(940, 583), Color.White);
                        }
                        else
                        {
                            spriteBatch.Draw(purple, CURRENTSTONE, Color.White);
                        }
                    }
                    if (currentStone.Type == 5)
                    {
                        if (gameMode >= 8)
                        {
                            spriteBatch.Draw(red, new Vector2(940, 583), Color.White);
                        }
                        else
                        {
                            spriteBatch.Draw(red, CURRENTSTONE, Color.White);
                        }
                    }
                    if (currentStone.Type == 6)
                    {
                        if (gameMode >= 8)
                        {
                            spriteBatch.Draw(yellow, new Vector2(940, 583), Color.White);
                        }
                        else
                        {
                            spriteBatch.Draw(yellow, CURRENTSTONE, Color.White);
                        }
                    }
                    if (gameMode >= 8)
                    {
                        if (!player2decided)
                        {
                            // The A-button prompt marks player two's slot until a second pad has
                            // been picked.
                            spriteBatch.Draw(Abutton, new Vector2(1040, 583), Color.White);
                        }
                        if (P2currentStone.Type == 1)
                        {
                            spriteBatch.Draw(black, new Vector2(1040, 583), Color.White);
                        }
                        if (P2currentStone.Type == 2)
                        {
                            spriteBatch.Draw(blue, new Vector2(1040, 583), Color.White);
                        }
                        if (P2currentStone.Type == 3)
                        {
                            spriteBatch.Draw(green, new Vector2(1040, 583), Color.White);
                        }
                        if (P2currentStone.Type == 4)
                        {
                            spriteBatch.Draw(purple, new Vector2(1040, 583), Color.White);
                        }
                        if (P2currentStone.Type == 5)
                        {
                            spriteBatch.Draw(red, new Vector2(1040, 583), Color.White);
                        }
                        if (P2currentStone.Type == 6)
                        {
                            spriteBatch.Draw(yellow, new Vector2(1040, 583), Color.White);
                        }
                    }

                    // Generates and displays the runeBoard content, i.e. what the player has dropped
                    for (int xx = 0; xx < 20; xx++)
                    {

                        for (int yy = 0; yy < 20; yy++)
                        {
                            // Same cell-to-screen mapping as the animation pass in Update, so
                            // animations line up exactly with the runes they cover.
                            BOARD.X = 225 + (xx * 30);
                            BOARD.Y = 62 + (yy * 30);
                            {
                                // Predicted cells show player one's arrow for the current side,
                                // and only while play is live (waittime 0). The arrow is drawn
                                // both under and over the rune texture.
                                if (runeGrid[xx, yy].Predicting && waittime == 0)
                                {
                                    if (section == 0)
                                    {
                                        spriteBatch.Draw(p1U, BOARD, Color.White);
                                    }
                                    if (section == 1)
                                    {
                                        spriteBatch.Draw(p1D, BOARD, Color.White);
                                    }
                                    if (section == 2)
                                    {
                                        spriteBatch.Draw(p1L, BOARD, Color.White);
                                    }
                                    if (section == 3)
                                    {
                                        spriteBatch.Draw(p1R, BOARD, Color.White);
                                    }
                                }
                                if (runeGrid[xx, yy].Type == 1)
                                {
                                    spriteBatch.Draw(black, BOARD, Color.White);

                                }
                                if (runeGrid[xx, yy].Type == 2)
                                {
                                    spriteBatch.Draw(blue, BOARD, Color.White);

                                }
                                if (runeGrid[xx, yy].Type == 3)
                                {
                                    spriteBatch.Draw(green, BOARD, Color.White);

                                }
                                if (runeGrid[xx, yy].Type == 4)
                                {
                                    spriteBatch.Draw(purple, BOARD, Color.White);

                                }
                                if (runeGrid[xx, yy].Type == 5)
                                {
                                    spriteBatch.Draw(red, BOARD, Color.White);

                                }
                                if (runeGrid[xx, yy].Type == 6)
                                {
                                    spriteBatch.Draw(yellow, BOARD, Color.White);
                                }
                                if (runeGrid[xx, yy].Type == 7)
                                {
                                    spriteBatch.Draw(block, BOARD, Color.White);
                                }
                                // Type 9 is drawn with godsymb, and types 10 and 11 with the p1
                                // and p2 textures that the versus count looks for.
                                if (runeGrid[xx, yy].Type == 9)
                                {
                                    spriteBatch.Draw(godsymb, BOARD, Color.White);
                                }
                                if (runeGrid[xx, yy].Type == 10)
                                {
                                    spriteBatch.Draw(p1, BOARD, Color.White);
                                }
                                if (runeGrid[xx, yy].Type == 11)
                                {
                                    spriteBatch.Draw(p2, BOARD, Color.White);
                                }
                                if (runeGrid[xx, yy].Predicting && waittime == 0)
                                {
                                    if (section == 0)
                                    {
                                        spriteBatch.Draw(p1U, BOARD, Color.White);
                                    }
                                    if (section == 1)
                                    {
                                        spriteBatch.Draw(p1D, BOARD, Color.White);
                                    }
                                    if (section == 2)
                                    {
                                        spriteBatch.Draw(p1L, BOARD, Color.White);
                                    }
                                    if (section == 3)
                                    {
                                        spriteBatch.Draw(p1R, BOARD, Color.White);
                                    }
                                }
                                // Player two's predicted cells use the p2 arrows and follow
                                // P2section.
                                if (runeGrid[xx, yy].P2Predicting && waittime == 0)
                                {
                                    if (P2section == 0)
                                    {
                                        spriteBatch.Draw(p2U, BOARD, Color.White);
                                    }
                                    if (P2section == 1)
                                    {
                                        spriteBatch.Draw(p2D, BOARD, Color.White);
                                    }
                                    if (P2section == 2)
                                    {
                                        spriteBatch.Draw(p2L, BOARD, Color.White);
                                    }
                                    if (P2section == 3)
                                    {
                                        spriteBatch.Draw(p2R, BOARD, Color.White);
                                    }
                                }

                            }
                        }
                    }
                }
                // Each end screen covers the whole display, and the digits or animations drawn
                // after it appear on top.
                if (gameMode == -1)
                {
                    spriteBatch.Draw(p1wins, VOID, Color.White);
                }

                if (gameMode == -2)
                {
                    spriteBatch.Draw(p2wins, VOID, Color.White);

                }

                if (gameMode == -3)
                {
                    spriteBatch.Draw(finalScore, VOID, Color.White);

                    // The final score is split into digits the same way as the high scores on the
                    // menu.
                    int thousands = score / 1000;
                    int hundreds = (score / 100) - (thousands * 10);
                    int tens = (score / 10) - (hundreds * 10) - (thousands * 100);
                    int ones = (score) - (tens * 10) - (hundreds * 100) - (thousands * 1000);

                    spriteBatch.Draw(numbers[thousands], new Rectangle(600, 400, 20, 30), Color.White);
                    spriteBatch.Draw(numbers[hundreds], new Rectangle(620, 400, 20, 30), Color.White);
                    spriteBatch.Draw(numbers[tens], new Rectangle(640, 400, 20, 30), Color.White);
                    spriteBatch.Draw(numbers[ones], new Rectangle(660, 400, 20, 30), Color.White);
                }

                if (gameMode == -10)
                {
                    spriteBatch.Draw(sorrytxt, VOID, Color.White);
                }
                // Draws animations at set position on X axis.

                foreach (RuneAnimation anim in AnimList)
                    spriteBatch.Draw(anim.texture(), anim.Position(),
                       anim.AnimRect(), Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0f);

            }
            
            
            // changeAnim starts out true, so timer is pushed to -40 on the first Draw; initialised
            // stops this from happening again.
            if (changeAnim == true && initialised == false)
            {
                initialised = true;
                timer = -40;
            }



            if (player1decided == false)
            {
                // The logo is drawn after the screens, so it covers everything until player one
                // has chosen a pad.
                spriteBatch.Draw(logo, VOID, Color.White);
            }

            if (isPaused)
            {
                // The pause overlay is drawn last and covers the board and animations.
                spriteBatch.Draw(pauseScreen, VOID, Color.White);
            }

            
            
            spriteBatch.End();
           
            base.Draw(gameTime);
        }


        /// <summary>
        /// Scans pads One to Four and takes any pad with A or Start held down. When several pads
        /// press in the same frame, the highest-numbered one wins, because later matches overwrite
        /// earlier ones. It only ever sets playerselected to true, so callers must undo a choice
        /// themselves, as Update does when player two picks player one's pad.
        /// </summary>
        private static void ControlSelect(ref PlayerIndex returnIndex, ref Boolean playerselected)
        {
            for (PlayerIndex p = PlayerIndex.One; p <= PlayerIndex.Four; p++)
            {
                GamePadState state = GamePad.GetState(p);
                if (state.IsButtonDown(Buttons.A) || state.IsButtonDown(Buttons.Start))
                {
                    returnIndex = p;
                    playerselected = true;
                }
            }

        }
    }
}
