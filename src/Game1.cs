/*
 * Runs a turn-based party battle on XNA. Initialize sets up four allies, five monster slots and
 * six battles. Each Update reads the gamepad and keyboard, and UpdateGame then routes the frame by
 * mode: story pages, the battle-choice menu, BattleEngine, or an ending screen. BattleEngine is a
 * state machine keyed by the string in mySys.BattleMode. It uses mySys.turn as a nine-slot turn
 * queue (0-3 allies, 4-8 monsters) and mySys.initialize as the step within a turn. Text goes
 * through myTextBox and LetsMessage; while a message is unfinished the engine is not called, and
 * when its last box is read, finishMessage lets the engine's closing switch pick the next mode,
 * while MenuInput supplies the myChoice strings the engine consumes.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;



namespace Molly_the_Were_Zompire_RPG
{
    #region class Game1

    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Created in the constructor, where the 1280 by 720 back-buffer size is requested before
        /// the game starts.
        /// </summary>
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        /// <summary>
        /// FitBoxReal measures wrapped lines with this font, and Draw uses its LineSpacing as the
        /// height of one line in the message box.
        /// </summary>
        internal SpriteFont myFont;
        /// <summary>
        /// A single white pixel, stretched to any rectangle and tinted by the draw color; Draw uses
        /// it for the message box's white border and navy fill.
        /// </summary>
        Texture2D myPixel;

        /// <summary>
        /// Shared state that every stage reads and writes: the message flags, the story and battle
        /// sub-modes, the nine-slot turn queue, the acting slot, the round, the reward, the extra
        /// lives and the engine's initialize step.
        /// </summary>
        internal GameSystem mySys;
        /// <summary>
        /// Holds mainMode ("Story" until the story runs out, then "Battle") and the chapter and
        /// page that Determine turns into story text.
        /// </summary>
        internal quest myQuest;
        /// <summary>
        /// Slots 0 to 3 are the party and share their index with mySys.turn[0..3]; slot 4 is
        /// created but is never given a name or stats.
        /// </summary>
        internal Character[] myChar;
        internal Monster[] myMonster;
        /// <summary>
        /// Six fixed encounters. StartBattle copies one into the monster slots, and Battle Victory
        /// marks it completed and takes its reward for the next fight.
        /// </summary>
        internal Battle[] myBattle;
        /// <summary>
        /// Only element 0 exists, and every access goes through mySys.whichmenu, so that index has
        /// to stay 0. This one Menu serves in turn as the battle-choice list, the skill lists, the
        /// Revive menu and the target picker.
        /// </summary>
        internal Menu[] myMenu;
        /// <summary>
        /// The one pending action. SetUp and the targeting steps fill it, and the EResults and
        /// Results stages read its name, type, element, power, posTarget and target.
        /// </summary>
        internal Attack myAttack;
        internal TextBox myTextBox;

        StorageDevice device;
        /// <summary>
        /// Set when X (save) or Y (load) is picked on the battle-choice screen, just before the
        /// Gamer Services storage device selector opens with GetDevice as its callback.
        /// </summary>
        bool GameSaveRequested;
        bool GameLoadRequested;

        // This frame's and the last frame's input, so a press acts once.
        GamePadState myPad;
        GamePadState myPadLast;
        internal KeyboardState myKeys;
        internal KeyboardState myKeysLast;
        // Seconds the current box of a message has been shown.
        double myMessageTime;

        /// <summary>
        /// Requests a 1280 by 720 back buffer; Draw's fixed positions (party rows from y 560, the
        /// monster column at x 880) are laid out inside that size.
        /// </summary>
        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;
            // LoadContent's Content.Load call resolves "Font" under this folder.
            Content.RootDirectory = "Content";
        }

        /// <summary>
        /// Sets up the party, the six battles and the story's first page.
        /// </summary>
        protected override void Initialize()
        {
            // One counter shared by the setup loops below.
            int i;

            mySys = new GameSystem();
            myQuest = new quest();
            // Five character and five monster slots. The turn queue gives allies slots 0-3 and
            // monsters 4-8, so the monster at myMonster[i] takes its turn as queue slot i + 4.
            myChar = new Character[5];
            myMonster = new Monster[5];
            // Indexed 0-5 to match the menu names Battle A to Battle E and Boss Battle, which
            // UpdateGame maps to these indexes.
            myBattle = new Battle[6];
            myMenu = new Menu[1];
            myAttack = new Attack();
            myTextBox = new TextBox();

            // Every slot gets an object, even one that is never used, because Draw, the victory
            // check and the damage loops read HP and names from all five slots.
            for (i = 0; i < 5; i++)
            {
                myChar[i] = new Character();
                myMonster[i] = new Monster();
            }
            for (i = 0; i < 6; i++)
            {
                myBattle[i] = new Battle();
            }
            myMenu[0] = new Menu();

            // The party is at LV 20, so every skill is on its menus. All four are faster than any
            // monster, and slot 4 stays empty.
            myChar[0].name = "Molly";
            // Only the maximums are set for each ally; current HP and MP are copied from them in
            // the loop below, which therefore has to run after all four blocks.
            myChar[0].MaxHP = 60;
            myChar[0].MaxMP = 30;
            myChar[0].Str = 13;
            myChar[0].Mag = 10;
            // Agi decides turn order: each round BattleEngine hands the lowest queue number to the
            // highest Agi, so among the allies Umiko (12) acts first, then Molly (10), Raven (9)
            // and Sleet (8).
            myChar[0].Agi = 10;
            myChar[0].Def = 4;
            myChar[0].MDef = 3;

            myChar[1].name = "Umiko";
            myChar[1].MaxHP = 50;
            myChar[1].MaxMP = 25;
            myChar[1].Str = 12;
            myChar[1].Mag = 9;
            myChar[1].Agi = 12;
            myChar[1].Def = 3;
            myChar[1].MDef = 3;

            myChar[2].name = "Raven";
            myChar[2].MaxHP = 45;
            myChar[2].MaxMP = 35;
            myChar[2].Str = 8;
            myChar[2].Mag = 14;
            myChar[2].Agi = 9;
            myChar[2].Def = 2;
            myChar[2].MDef = 5;

            myChar[3].name = "Sleet";
            myChar[3].MaxHP = 50;
            myChar[3].MaxMP = 30;
            myChar[3].Str = 10;
            myChar[3].Mag = 12;
            myChar[3].Agi = 8;
            myChar[3].Def = 3;
            myChar[3].MDef = 4;

            for (i = 0; i < 4; i++)
            {
                myChar[i].LV = 20;
                // HP and MP start full. A won battle later refills HP only, so MP carries over
                // from battle to battle unless a reward restores it.
                myChar[i].HP = myChar[i].MaxHP;
                myChar[i].MP = myChar[i].MaxMP;
            }

            // Spent one at a time by the Revive option when a fallen ally's turn comes round; at 0
            // a fallen ally's turns are passed without a menu.
            mySys.extraLives = 3;

            // Each battle gets two to four monster names here; the sixth, listed on the menu as
            // Boss Battle, is the one with the Bandit Chief.
            myBattle[0].AddMonsters(1, "Bandit", "Bandit");
            myBattle[1].AddMonsters(2, "Hedge Mage", "Bandit");
            myBattle[2].AddMonsters(3, "Berserker", "Bandit");
            myBattle[3].AddMonsters(4, "Hedge Mage", "Hedge Mage", "Berserker");
            myBattle[4].AddMonsters(5, "Berserker", "Berserker", "Bandit", "Hedge Mage");
            myBattle[5].AddMonsters(0, "Bandit Chief", "Bandit", "Bandit");

            // Story mode starts at chapter 0, page 0; UpdateGame raises page by one after each
            // finished message and asks Determine for that page's text.
            myQuest.mainMode = "Story";
            myQuest.chapter = 0;
            myQuest.page = 0;

            // Called last: in XNA base.Initialize runs LoadContent, so the font and the pixel
            // texture exist before the first Update and Draw.
            base.Initialize();
        }

        /// <summary>
        /// The one font, and a 1x1 white texture for the filled rectangles. There is no art.
        /// </summary>
        protected override void LoadContent()
        {
            // One SpriteBatch for the whole game, begun and ended once in each Draw.
            spriteBatch = new SpriteBatch(GraphicsDevice);
            myFont = Content.Load<SpriteFont>("Font");
            // A 1x1 texture set to white becomes a solid block of any color when drawn with that
            // tint into a rectangle.
            myPixel = new Texture2D(GraphicsDevice, 1, 1);
            myPixel.SetData(new Color[] { Color.White });
        }

        protected override void Update(GameTime gameTime)
        {
            // The old states must be saved before the new ones are read; reading first would make
            // both equal, and Pressed would never see a button go down.
            myPadLast = myPad;
            myKeysLast = myKeys;
            myPad = GamePad.GetState(PlayerIndex.One);
            myKeys = Keyboard.GetState();

            // Elapsed game time drives the message timer, so a box that moves on by itself waits
            // about three seconds whatever the frame rate.
            UpdateGame(gameTime.ElapsedGameTime.TotalSeconds);

            base.Update(gameTime);
        }

        /// <summary>
        /// One frame of play with the input already read: messages, then the story, the end of
        /// the game, the battle choice or the battle.
        /// </summary>
        internal void UpdateGame(double seconds)
        {
            // Checked before any mode, so Back or Escape quits from anywhere, even in the middle
            // of a message.
            if (myPad.IsButtonDown(Buttons.Back) || myKeys.IsKeyDown(Keys.Escape))
            {
                this.Exit();
            }

            // A box moves on with A, and one that does not wait for A also after a pause. After
            // the last box the message is finished.
            if (mySys.message == 1 && mySys.finishMessage == 0)
            {
                // Counts only while a message is up and unfinished, and is set back to 0 each time
                // a box moves on.
                myMessageTime += seconds;

                // Example: a box with pressA 0 moves on at the first frame after myMessageTime
                // passes 3; a box with any other pressA value waits for a fresh press of A.
                if (Pressed(Buttons.A, Keys.A) || (myTextBox.pressA == 0 && myMessageTime > 3))
                {
                    myMessageTime = 0;
                    myTextBox.startLine += myTextBox.maxLines;

                    // The length test comes first, so line[] is never indexed past its end; an
                    // empty line at the new start also counts as the end of the text.
                    if (myTextBox.startLine >= myTextBox.line.Length || myTextBox.line[myTextBox.startLine] == "")
                    {
                        // message stays 1 here. Whichever branch consumes the finished message
                        // clears both flags: the story branch below, the ending branch by
                        // quitting, or BattleEngine's closing switch.
                        mySys.finishMessage = 1;
                    }
                }
            }

            // Story and battle are split on mainMode; once it reads "Battle", the branches below
            // are picked by subMode and BattleMode instead.
            if (myQuest.mainMode == "Story")
            {
                // A finished page moves on to the next, and since message drops to 0, the block
                // below loads that page in the same frame.
                if (mySys.finishMessage == 1)
                {
                    myQuest.page++;
                    mySys.message = 0;
                    mySys.finishMessage = 0;
                }

                // A page Determine does not know leaves the box empty: the story is over.
                if (mySys.message == 0)
                {
                    // The box is emptied first, then Determine fills text[] for the current
                    // chapter and page.
                    myTextBox.ResetBox();
                    myTextBox.Determine(myQuest.chapter, myQuest.page);

                    if (myTextBox.text[0] == "")
                    {
                        // Story mode is left for good: the first battle starts without a choice
                        // menu, and after each win the battle-choice menu picks the next.
                        myQuest.mainMode = "Battle";
                        StartBattle(0);
                    }
                    else
                    {
                        // A page with text is shown; when its last box is read, the block above
                        // moves to the next page.
                        LetsMessage();
                    }
                }
            }
            else if (mySys.subMode == "Win" || mySys.BattleMode == "Battle Lose")
            {
                // The ending is a single message, and reading its last box quits the game.
                if (mySys.finishMessage == 1)
                {
                    this.Exit();
                }
                else if (mySys.message == 0)
                {
                    // subMode decides which text is shown; any other way into this branch is the
                    // loss.
                    if (mySys.subMode == "Win")
                    {
                        myTextBox.Change("All six battles are won!", "Molly and her friends are victorious.  Thanks for playing!");
                    }
                    else
                    {
                        myTextBox.Change("Your whole party has fallen.", "Game over.");
                    }

                    LetsMessage();
                }
            }
            else if (mySys.subMode == "Choose Battle")
            {
                // Input is read only when no message is up, so the A that closes a message is not
                // also taken as a menu pick on the same frame.
                if (mySys.message == 0)
                {
                    MenuInput();
                }

                // myChoice holds the picked option's text. A battle name starts that battle, and
                // since StartBattle clears subMode, UpdateGame falls through to the battle branch
                // on the next frame.
                switch (myMenu[mySys.whichmenu].myChoice)
                {
                    // The names map to battle indexes: Battle A to E give 0 to 4, Boss Battle
                    // gives 5.
                    case "Battle A":
                        StartBattle(0);
                        break;
                    case "Battle B":
                        StartBattle(1);
                        break;
                    case "Battle C":
                        StartBattle(2);
                        break;
                    case "Battle D":
                        StartBattle(3);
                        break;
                    case "Battle E":
                        StartBattle(4);
                        break;
                    case "Boss Battle":
                        StartBattle(5);
                        break;
                    case "X":
                        // X on this screen asks for a save: the flag is set, then the storage
                        // device selector is opened with GetDevice as its callback.
                        GameSaveRequested = true;
                        Guide.BeginShowStorageDeviceSelector(GetDevice, null);
                        // Cleared so that the same choice does not open the selector again on the
                        // next frame.
                        myMenu[mySys.whichmenu].myChoice = "";
                        break;
                    case "Y":
                        // Y works the same way for a load.
                        GameLoadRequested = true;
                        Guide.BeginShowStorageDeviceSelector(GetDevice, null);
                        myMenu[mySys.whichmenu].myChoice = "";
                        break;
                }
            }
            else if (mySys.message == 0 || mySys.finishMessage == 1)
            {
                // The menu takes input only on an ally's turn with no message up; on an enemy's
                // turn the code below drives the menu instead.
                if (mySys.message == 0 && mySys.BattleMode == "Player Control")
                {
                    MenuInput();
                }

                // On an enemy's turn the engine has put the cursor on the first living ally: the
                // pick is the game's, so it is confirmed at once.
                if (mySys.BattleMode == "Enemy Control" && myMenu[mySys.whichmenu].visual)
                {
                    myMenu[mySys.whichmenu].myChoice = "A";
                }

                // The engine runs only in this branch: with no message up, or on the frame the
                // last box was read, when its closing switch moves to the next mode. While a box
                // is still showing, the battle waits.
                BattleEngine();
            }
        }

        /// <summary>
        /// True on the frame the button or the key goes down.
        /// </summary>
        bool Pressed(Buttons button, Keys key)
        {
            // A press counts only on the frame it goes from up to down. Example: A held for ten
            // frames returns true on the first frame only. Pad and keyboard are tested separately,
            // so either works.
            return (myPad.IsButtonDown(button) && myPadLast.IsButtonUp(button)) || (myKeys.IsKeyDown(key) && myKeysLast.IsKeyUp(key));
        }

        /// <summary>
        /// Up and Down move through a list; in visual mode Left and Right step to the next living
        /// target that way. A gives the option's name, or "A" for a target; B gives "Cancel".
        /// </summary>
        void MenuInput()
        {
            // All reads and writes go to the single menu picked by mySys.whichmenu.
            Menu menu = myMenu[mySys.whichmenu];
            // Stays 0 in list mode, and a step of 0 makes the target scan below do nothing.
            int step = 0;

            if (!menu.visual)
            {
                // The list cursor is kept within 0..numOptions-1; a press at either end is
                // ignored.
                if (Pressed(Buttons.DPadUp, Keys.Up) && menu.current[0] > 0)
                {
                    menu.current[0]--;
                }
                if (Pressed(Buttons.DPadDown, Keys.Down) && menu.current[0] < menu.numOptions - 1)
                {
                    menu.current[0]++;
                }
            }
            else
            {
                if (Pressed(Buttons.DPadLeft, Keys.Left))
                {
                    step = -1;
                }
                // If Left and Right go down on the same frame, Right is tested last and wins.
                if (Pressed(Buttons.DPadRight, Keys.Right))
                {
                    step = 1;
                }
            }

            // Walks from the next slot in the chosen direction until it finds a living target; if
            // there is none, current[0] stays. Example: cursor on monster 1, monsters 2 and 3 at 0
            // HP, monster 4 alive, numOptions 5: Right tries 2 and 3 and stops at 4.
            for (int i = menu.current[0] + step; step != 0 && i >= 0 && i < menu.numOptions; i += step)
            {
                // who 0 scans the monster row and who 1 the party; HP of exactly 0 counts as
                // fallen.
                if ((menu.who == 0 && myMonster[i].HP != 0) || (menu.who == 1 && myChar[i].HP != 0))
                {
                    menu.current[0] = i;
                    break;
                }
            }

            // In a target picker, A confirms the slot under the cursor, and the engine reads
            // current[0] as the target; in a list, A returns the highlighted option's text.
            if (Pressed(Buttons.A, Keys.A))
            {
                if (menu.visual)
                {
                    menu.myChoice = "A";
                }
                else
                {
                    menu.myChoice = menu.option[menu.current[0]];
                }
            }
            // Later tests overwrite earlier ones, so if A and B go down together the result is
            // "Cancel", and Y beats X the same way.
            if (Pressed(Buttons.B, Keys.B))
            {
                menu.myChoice = "Cancel";
            }
            // X and Y come back from every menu. Only the battle-choice branch acts on them; the
            // target steps in BattleEngine skip both.
            if (Pressed(Buttons.X, Keys.X))
            {
                menu.myChoice = "X";
            }
            if (Pressed(Buttons.Y, Keys.Y))
            {
                menu.myChoice = "Y";
            }
        }

        /// <summary>
        /// Puts battle n's monsters in their slots ("" leaves a slot empty). The engine begins its
        /// round 0 on its next call.
        /// </summary>
        internal void StartBattle(int n)
        {
            // Kept so that Battle Victory knows which battle to mark completed and whose reward to
            // take.
            mySys.whichBattle = n;

            // CreateMonster is called on all five slots, including any that this battle leaves
            // empty.
            for (int i = 0; i < 5; i++)
            {
                myMonster[i].CreateMonster(myBattle[n].monster[i]);
            }

            // Round 0 makes BattleEngine clear the turn queue and apply the reward on its next
            // call. Clearing subMode and BattleMode takes UpdateGame out of the battle-choice
            // branch and lets the engine start round 1 at once.
            mySys.round = 0;
            mySys.subMode = "";
            mySys.BattleMode = "";
            myMenu[mySys.whichmenu].Reset();
        }

        /// <summary>
        /// Word-wraps text[] into line[] to the box's width as the font measures it, each entry from
        /// a new line. maxLines is how many lines the box's height holds; the box shows them from
        /// startLine.
        /// </summary>
        public void FitBoxReal()
        {
            // Width in pixels of the text area; every MeasureString result below is compared
            // against it.
            int width = myTextBox.myX2 - myTextBox.myX1;
            int lineNumber = 0;

            myTextBox.startLine = 0;
            // Integer division drops a partial line: an area 200 pixels high with LineSpacing 30
            // holds 6 lines, not 6.67.
            myTextBox.maxLines = (myTextBox.myY2 - myTextBox.myY1) / myFont.LineSpacing;
            // Every entry of text[] is wrapped. An empty entry has no characters, so it adds no
            // line.
            myTextBox.endText = myTextBox.text.Length;

            // The loop index lives in the box's startText field, so the box keeps the last
            // position the wrap reached.
            for (myTextBox.startText = 0; myTextBox.startText < myTextBox.endText; myTextBox.startText++)
            {
                string entry = myTextBox.text[myTextBox.startText];
                // Each entry starts on a fresh line at its first character.
                myTextBox.startSpot = 0;

                while (myTextBox.startSpot < entry.Length)
                {
                    // endSpot runs on while the line still fits, noting the last space it passes.
                    myTextBox.endSpot = myTextBox.startSpot;
                    // 0 means no break point yet. The test below needs lastSpace greater than
                    // startSpot, so a space at the very start of a line is never used as a break.
                    myTextBox.lastSpace = 0;

                    // Each pass measures the line so far with one more character. The loop stops
                    // at the first character that would make the line wider than the box, or at
                    // the end of the entry.
                    while (myTextBox.endSpot < entry.Length && myFont.MeasureString(entry.Substring(myTextBox.startSpot, myTextBox.endSpot - myTextBox.startSpot + 1)).X <= width)
                    {
                        if (entry[myTextBox.endSpot] == ' ')
                        {
                            myTextBox.lastSpace = myTextBox.endSpot;
                        }

                        myTextBox.endSpot++;
                    }

                    // A line that stops inside a word goes back to the last space; a word wider
                    // than the box is cut, and a line takes at least one character.
                    if (myTextBox.endSpot < entry.Length && entry[myTextBox.endSpot] != ' ' && myTextBox.lastSpace > myTextBox.startSpot)
                    {
                        // Example, with a box four characters wide: "ab cd" grows to "ab c", stops
                        // at "d", and backs up to the space at index 2, so the line is "ab" and
                        // the next line starts at "cd".
                        myTextBox.endSpot = myTextBox.lastSpace;
                    }
                    // Without this step, a single character wider than the box would leave
                    // startSpot where it is, and the loop would never end.
                    if (myTextBox.endSpot == myTextBox.startSpot)
                    {
                        myTextBox.endSpot++;
                    }

                    // Trailing spaces are cut. line[] needs a slot for every wrapped line of every
                    // entry, since lineNumber keeps counting across entries.
                    myTextBox.line[lineNumber] = entry.Substring(myTextBox.startSpot, myTextBox.endSpot - myTextBox.startSpot).TrimEnd();
                    lineNumber++;

                    // The next line begins after the spaces at the break.
                    myTextBox.startSpot = myTextBox.endSpot;
                    while (myTextBox.startSpot < entry.Length && entry[myTextBox.startSpot] == ' ')
                    {
                        myTextBox.startSpot++;
                    }
                }
            }
        }

        /// <summary>
        /// One line for each option of the current menu: what it does and what it costs.
        /// </summary>
        public void MenuDescriptions()
        {
            // All five option slots get a description, so an unknown option or an empty slot gets
            // "".
            for (int i = 0; i < 5; i++)
            {
                string text = "";

                // Matched on the exact option text the menus were built with, so a renamed option
                // needs its case changed here too.
                switch (myMenu[mySys.whichmenu].option[i])
                {
                    case "Attack":
                        text = "A physical attack on one enemy (all enemies with that power-up).  0 MP.";
                        break;
                    case "Werewolf Skills":
                        text = "Howl at the Moon, Frothing Bite, Wolf Pack.";
                        break;
                    case "Zombie Skills":
                        text = "Braaains, Bury Alive, Mob Mentality.";
                        break;
                    case "Vampire Skills":
                        text = "Blood Transfusion, Charm, Batter Up.";
                        break;
                    case "Heroine Skills":
                        text = "Holy Light, Divine Retribution, Chosen One.";
                        break;
                    case "Ninja Skills":
                        text = "Assassinate, Night Breeze, Shobo Strike, Ninja Stars, Penumbral Replication.";
                        break;
                    case "Pirate Skills":
                        text = "Walk the Plank, Molotov Rum, Flintlock Pistol, Arr!";
                        break;
                    case "Darkness Skills":
                        text = "Extinguish Life, Death Chime, Shadow Explosion, Waves of Darkness, Endless Night.";
                        break;
                    case "Nightmare Skills":
                        text = "Restless Dreams, Drowsy, Hopelessness, Corruption.";
                        break;
                    case "Star Skills":
                        text = "Summon Groupie, Jam Session, Sign Autograph, Star Presence.";
                        break;
                    case "Guitar Skills":
                        text = "Electric Guitar, Guitar Smash, Windmill, Power Chord.";
                        break;
                    case "Song Skills":
                        text = "Boy Band Ditty, Heavy Metal Anthem, Prog Rock Madrigal.";
                        break;
                    case "Howl at the Moon":
                        text = "All allies' strength and defense up 25%.  1 MP.";
                        break;
                    case "Frothing Bite":
                        text = "A physical attack on one enemy that poisons it.  1 MP.";
                        break;
                    case "Wolf Pack":
                        text = "A physical attack on all enemies that poisons them.  3 MP.";
                        break;
                    case "Braaains":
                        text = "A physical attack on one enemy at 1.5 times strength; magic up 25%.  1 MP.";
                        break;
                    case "Bury Alive":
                        text = "Earth magic on one enemy.  1 MP.";
                        break;
                    case "Mob Mentality":
                        text = "A physical attack on all enemies.  2 MP.";
                        break;
                    case "Blood Transfusion":
                        text = "Magic on one enemy; Molly regains half her MP.  0 MP.";
                        break;
                    case "Charm":
                        text = "One enemy turns on its allies for a turn.  2 MP.";
                        break;
                    case "Batter Up":
                        text = "A physical attack on one enemy at double strength.  1 MP.";
                        break;
                    case "Holy Light":
                        text = "Light magic on one enemy at 1.5 times magic.  1 MP.";
                        break;
                    case "Divine Retribution":
                        text = "Light magic on all enemies at 1.5 times magic.  3 MP.";
                        break;
                    case "Chosen One":
                        text = "Molly's light attacks deal double damage, and she resists darkness.  4 MP.";
                        break;
                    case "Assassinate":
                        text = "A physical attack on one enemy, harder the faster Umiko is than it.  1 MP.";
                        break;
                    case "Night Breeze":
                        text = "All allies' agility up 25%.  1 MP.";
                        break;
                    case "Shobo Strike":
                        text = "A physical attack on one enemy that stuns it.  1 MP.";
                        break;
                    case "Ninja Stars":
                        text = "A physical attack on all enemies.  2 MP.";
                        break;
                    case "Penumbral Replication":
                        text = "Shadow clones: the next damaging move hits 2.5 times as hard.  2 MP.";
                        break;
                    case "Walk the Plank":
                        text = "Water magic on one enemy at 1.5 times magic.  1 MP.";
                        break;
                    case "Molotov Rum":
                        text = "Fire magic on all enemies.  2 MP.";
                        break;
                    case "Flintlock Pistol":
                        text = "A shot at one enemy that ignores its defense.  1 MP.";
                        break;
                    case "Arr!":
                        text = "From now on Umiko's skills cost no MP.  0 MP.";
                        break;
                    case "Extinguish Life":
                        text = "Dark magic on one enemy; its next hit taken deals 50% more.  2 MP.";
                        break;
                    case "Death Chime":
                        text = "Dark magic on one enemy, 50% stronger on the last enemy standing.  1 MP.";
                        break;
                    case "Shadow Explosion":
                        text = "Dark magic on all enemies at double magic; all MP is used up.  1 MP.";
                        break;
                    case "Waves of Darkness":
                        text = "Dark magic on all enemies.  4 MP.";
                        break;
                    case "Endless Night":
                        text = "Waves of darkness hit all enemies at the start of every round.  6 MP.";
                        break;
                    case "Restless Dreams":
                        text = "Puts one enemy to sleep.  1 MP.";
                        break;
                    case "Drowsy":
                        text = "All enemies' agility down 25%.  1 MP.";
                        break;
                    case "Hopelessness":
                        text = "All of one enemy's stats down 25%.  1 MP.";
                        break;
                    case "Corruption":
                        text = "One enemy becomes weaker to darkness.  1 MP.";
                        break;
                    case "Summon Groupie":
                        text = "A groupie takes off damage from the next hit on Sleet.  1 MP.";
                        break;
                    case "Jam Session":
                        text = "Sleet acts two more times this round, once a round.  2 MP.";
                        break;
                    case "Sign Autograph":
                        text = "One ally becomes a fan: all stats up 25%.  1 MP.";
                        break;
                    case "Star Presence":
                        text = "All allies become fans: all stats up 25%.  3 MP.";
                        break;
                    case "Electric Guitar":
                        text = "Electric magic on one enemy.  1 MP.";
                        break;
                    case "Guitar Smash":
                        text = "A physical fire attack on one enemy.  1 MP.";
                        break;
                    case "Windmill":
                        text = "Electric magic on all enemies.  2 MP.";
                        break;
                    case "Power Chord":
                        text = "Electric damage up 25% more each time, to double.  0 MP.";
                        break;
                    case "Boy Band Ditty":
                        text = "All allies' agility up 25%.  1 MP.";
                        break;
                    case "Heavy Metal Anthem":
                        text = "All allies' strength and defense up 25%.  1 MP.";
                        break;
                    case "Prog Rock Madrigal":
                        text = "All allies' magic and magic defense up 25%.  1 MP.";
                        break;
                    case "Revive":
                        // The count is read when the Revive menu is built, so it shows the lives
                        // left before this choice.
                        text = "Use one of " + Convert.ToString(mySys.extraLives) + " extra lives: back with full HP and no statuses.";
                        break;
                    case "Don't Revive":
                        text = "Stay down and let the turn pass.";
                        break;
                }

                // Draw shows description[current[0]] at the top of the screen while a list menu is
                // up, except on the battle-choice screen.
                myMenu[mySys.whichmenu].description[i] = text;
            }
        }

        /// <summary>
        /// A dark screen: the allies and the living monsters along the bottom, the menu between
        /// them, and the message box on top while a message is shown. There is no art.
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {
            Menu menu = myMenu[mySys.whichmenu];
            // The list and cursor are drawn only while input is taken: no message and either an
            // ally's turn or the battle-choice screen. On enemy turns the picked target is not
            // shown.
            bool showMenu = mySys.message == 0 && (mySys.BattleMode == "Player Control" || mySys.subMode == "Choose Battle");
            // Counts the monsters drawn, so the living ones are packed upward with no gaps for
            // fallen slots.
            int row = 0;
            Color color;

            // A near-black blue fills the screen each frame before anything else is drawn.
            GraphicsDevice.Clear(new Color(16, 16, 32));
            spriteBatch.Begin();

            for (int i = 0; i < 4; i++)
            {
                // Later rules win: gray for 0 HP, then yellow for the ally whose turn it is, so a
                // fallen ally being offered Revive shows yellow.
                color = Color.White;
                if (myChar[i].HP == 0)
                {
                    color = Color.Gray;
                }
                if (mySys.BattleMode == "Player Control" && mySys.currentTurn == i)
                {
                    color = Color.Yellow;
                }
                // The target cursor for skills aimed at allies sits to the left of that ally's
                // row.
                if (showMenu && menu.visual && menu.who == 1 && menu.current[0] == i)
                {
                    spriteBatch.DrawString(myFont, ">", new Vector2(20, 560 + i * 36), Color.Yellow);
                }

                // Example row: "Molly  HP 60/60  MP 30/30", one row every 36 pixels from y 560.
                spriteBatch.DrawString(myFont, myChar[i].name + "  HP " + Convert.ToString(myChar[i].HP) + "/" + Convert.ToString(myChar[i].MaxHP) + "  MP " + Convert.ToString(myChar[i].MP) + "/" + Convert.ToString(myChar[i].MaxMP), new Vector2(40, 560 + i * 36), color);
            }

            for (int i = 0; i < 5; i++)
            {
                if (myMonster[i].HP != 0)
                {
                    // The cursor test uses the slot index but the position uses row: with slot 0
                    // fallen, slot 1 is drawn, and pointed at, on the first row.
                    if (showMenu && menu.visual && menu.who == 0 && menu.current[0] == i)
                    {
                        spriteBatch.DrawString(myFont, ">", new Vector2(860, 560 + row * 30), Color.Yellow);
                    }

                    spriteBatch.DrawString(myFont, myMonster[i].name + "  HP " + Convert.ToString(myMonster[i].HP) + "/" + Convert.ToString(myMonster[i].MaxHP), new Vector2(880, 560 + row * 30), Color.White);
                    row++;
                }
            }

            // A target picker draws no list; its cursor is the ">" beside a name drawn above.
            if (showMenu && !menu.visual)
            {
                // Options stack every 30 pixels from y 560 in the middle column, so a fifth option
                // sits at y 680.
                for (int i = 0; i < menu.numOptions; i++)
                {
                    color = Color.White;
                    if (menu.current[0] == i)
                    {
                        color = Color.Yellow;
                        spriteBatch.DrawString(myFont, ">", new Vector2(460, 560 + i * 30), color);
                    }

                    spriteBatch.DrawString(myFont, menu.option[i], new Vector2(480, 560 + i * 30), color);
                }

                // The battle-choice screen shows a fixed hint in place of the descriptions, since
                // MenuDescriptions has no text for battle names.
                if (mySys.subMode == "Choose Battle")
                {
                    spriteBatch.DrawString(myFont, "Choose the next battle.  X saves the game, Y loads it.", new Vector2(132, 20), Color.LightGray);
                }
                else
                {
                    spriteBatch.DrawString(myFont, menu.description[menu.current[0]], new Vector2(132, 20), Color.LightGray);
                }
            }

            // Drawn after everything else, so the box covers whatever lies under it.
            if (mySys.message == 1)
            {
                // The text area grows by 16 pixels on each side, so the width is x2 - x1 + 32.
                Rectangle box = new Rectangle(myTextBox.myX1 - 16, myTextBox.myY1 - 16, myTextBox.myX2 - myTextBox.myX1 + 32, myTextBox.myY2 - myTextBox.myY1 + 32);

                // A white block with a navy block 2 pixels smaller on every side leaves a 2-pixel
                // white border.
                spriteBatch.Draw(myPixel, box, Color.White);
                spriteBatch.Draw(myPixel, new Rectangle(box.X + 2, box.Y + 2, box.Width - 4, box.Height - 4), Color.Navy);

                // Only the current box: up to maxLines lines from startLine, stopping at the end
                // of line[].
                for (int i = 0; i < myTextBox.maxLines && myTextBox.startLine + i < myTextBox.line.Length; i++)
                {
                    spriteBatch.DrawString(myFont, myTextBox.line[myTextBox.startLine + i], new Vector2(myTextBox.myX1, myTextBox.myY1 + i * myFont.LineSpacing), Color.White);
                }

                // Shown only for boxes that wait for A; the others move on by themselves after
                // three seconds.
                if (myTextBox.pressA == 1)
                {
                    spriteBatch.DrawString(myFont, "Press A", new Vector2(myTextBox.myX2 - 70, myTextBox.myY2 + 20), Color.Yellow);
                }
            }

            spriteBatch.End();

            base.Draw(gameTime);
        }

        #region //BattleEngine
        /// <summary>
        /// Moves the battle on by one or more stages per call, led by mySys.BattleMode. A new round
        /// fills mySys.turn by agility; "Flow" finds the slot holding 1 and hands it to "Player
        /// Control" or "Enemy Control". The chosen action is applied in "Results" or "EResults",
        /// which post a message, and after each message the closing switch picks the next mode,
        /// most often "Subtract", which moves every queue place up by one. A later block in the
        /// same call can pick up a mode set by an earlier one.
        /// </summary>
        public void BattleEngine()
        {

            //Battle/Game Start and End
            if (mySys.round == 0)
            {
                // Runs once per battle, at round 0. Every slot is set to 1000, which the round
                // check below reads as free, so this same call also builds round 1.
                for (int i = 0; i < 9; i++)
                {
                    mySys.turn[i] = 1000;
                }

                // The reward from the previous win acts here, at the start of the next battle: 1
                // stuns every monster, 3 calls GainMP(100000) on every ally, and 4 sets every
                // ally's DefPower to 5. Rewards 2 and 5 act later, on dark damage and on Attack.
                switch (mySys.reward)
                {
                    case 1:
                        for (int i = 0; i < 5; i ++)
                        {
                            myMonster[i].Stun = 1;
                        }
                        break;
                    case 3:
                        for (int i = 0; i < 4; i++)
                        {
                            myChar[i].GainMP(100000);
                        }
                        break;
                    case 4:
                        for (int i = 0; i < 4; i++)
                        {
                            myChar[i].DefPower = 5;
                        }
                        break;
                }
            }

            // A round is over when no slot holds a queue place, meaning every slot is 0 or 1000.
            // At round 0 every slot is 1000, so the first call starts round 1 at once. A won battle
            // starts no round, even when it was won on the round's last turn.
            bool checkRound = mySys.BattleMode != "Battle Win" && mySys.BattleMode != "Battle Victory";
            for (int i = 0; i < 9; i++)
            {
                if (mySys.turn[i] != 0 && mySys.turn[i] != 1000)
                {
                    checkRound = false;                   
                }
            }

            if (checkRound)
            {
                // Example: once round reaches 100, further increments are set back to 100, so the
                // round number, and with it the monster AI pick, stops changing.
                mySys.round++;

                if (mySys.round > 100)
                {
                    mySys.round = 100;
                }

                bool check = false;

                // Every slot is first marked waiting, then fallen monsters are set to 0 so they
                // get no place. Fallen allies keep a place, so their turn can offer Revive.
                for (int i = 0; i < 9; i++)
                {
                    mySys.turn[i] = 1000;
                }

                for (int i = 0; i < 5; i++)
                {
                    if (myMonster[i].HP == 0)
                    {
                        mySys.turn[i+4] = 0;
                    }
                }

                // k is the next queue place to hand out; speed and highPos track the fastest slot
                // still waiting in the current pass.
                int k = 0, speed = 0, highPos = 0;
                

                while (!check)
                {

                    // Each pass gives place k to the fastest waiting slot. Example: Umiko 12,
                    // Molly 10, Raven 9, Sleet 8 and one living monster with Agi 7 in slot 4 give
                    // turn = 2, 1, 3, 4, 5, with 0 in slots 5-8.
                    k++;
                    speed = 0;
                    highPos = 0;

                    // Allies are scanned before monsters and the test is strictly greater, so on
                    // equal Agi the lower slot goes first.
                    for (int i = 0; i < 4; i++)
                    {
                        if (mySys.turn[i] == 1000)
                        {
                            if (myChar[i].Agi > speed)
                            {
                                highPos = i;
                                speed = myChar[i].Agi;
                            }
                        }
                    }

                    for (int i = 0; i < 5; i++)
                    {
                        if (mySys.turn[i+4] == 1000)
                        {
                            if (myMonster[i].Agi > speed)
                            {
                                highPos = i + 4;
                                speed = myMonster[i].Agi;
                            }
                        }
                    }

                    mySys.turn[highPos] = k;

                    // The loop ends when no slot is still 1000, that is, once every living monster
                    // and every ally has a place.
                    check = true;
                    for (int i = 0; i < 9; i++)
                    {
                        if (mySys.turn[i] == 1000)
                        {
                            check = false;
                        }
                    }
                }

                // The round message is queued, and the battle waits on it. Its closing step moves
                // "Round Start" to "Flow", or first to the Endless Night hit.
                myMenu[mySys.whichmenu].Reset();
                mySys.BattleMode = "Round Start";
                mySys.page = 0;
                myTextBox.ResetBox();
                // The second line names the reward in force, from RewardDesc called on battle 0
                // with mySys.reward.
                myTextBox.Change("Round " + Convert.ToString(mySys.round) + "...Fight!", "Current " + myBattle[0].RewardDesc(mySys.reward));
                LetsMessage();
            }

            // Moves the queue on by one: the slot at 1 drops to 0 (done) and the slot at 2 becomes
            // the next to act. Slots already at 0 stay there.
            if (mySys.BattleMode == "Subtract")
            {
                for (int i = 0; i < 9; i++)
                {
                    if (mySys.turn[i] != 0)
                    {
                        mySys.turn[i]--;
                    }
                }

                mySys.BattleMode = "Flow";
                
            }

            if (mySys.BattleMode == "Flow")
            {
                // 100 means no slot holds 1: the round is over, the mode stays "Flow", and on the
                // next call the round check starts a new round.
                mySys.currentTurn = 100;

                for (int i = 0; i < 9; i++)
                {
                    if (mySys.turn[i] == 1)
                    {
                        mySys.currentTurn = i;
                    }
                }

                // A poisoned ally gets initialize 10, so its turn opens with the poison tick
                // before anything else.
                if (mySys.currentTurn < 4)
                {
                    mySys.BattleMode = "Player Control";
                    mySys.initialize = 1;

                    if (myChar[mySys.currentTurn].Poison != 0)
                    {
                        mySys.initialize = 10;
                    }
                    
                }
                // Monster turns are slots 4-8, so currentTurn - 4 indexes myMonster throughout.
                if (mySys.currentTurn > 3 && mySys.currentTurn < 10)
                {
                    mySys.BattleMode = "Enemy Control";
                    mySys.initialize = 1;

                    if (myMonster[mySys.currentTurn-4].Poison != 0)
                    {
                        mySys.initialize = 10;
                    }
                }

                // Tested after the control mode is picked, so a victory overrides the turn just
                // chosen. Each ally's HP is refilled and every monster is Reset before the victory
                // message.
                if (myMonster[0].HP == 0 && myMonster[1].HP == 0 && myMonster[2].HP == 0 && myMonster[3].HP == 0 && myMonster[4].HP == 0)
                {
                    myTextBox.ResetBox();
                    mySys.page = 0;

                    for (int i = 0; i < 4; i++)
                    {
                        myChar[i].HP = myChar[i].MaxHP;
                    }

                    myTextBox.Change("You are victorious!", "All allies' HP is restored to full!");

                    for (int i = 0; i < 5; i++)
                    {
                        myMonster[i].Reset();
                    }

                    LetsMessage();
                    
                    // "Battle Win" blocks new rounds; after the message, the closing switch moves
                    // it on to "Battle Victory".
                    mySys.BattleMode = "Battle Win";
                }
                if (myChar[0].HP == 0 && myChar[1].HP == 0 && myChar[2].HP == 0 && myChar[3].HP == 0 )
                {
                    // "Battle Lose" is the value UpdateGame reads to show the game-over ending on
                    // the next frame.
                    mySys.BattleMode = "Battle Lose";
                }
            }

            //Enemy Control
            if (mySys.BattleMode == "Enemy Control")
            {
                if (mySys.initialize == 10)
                {
                    // Poison deals its stored value each turn; that value is the damage of the
                    // bite that set it.
                    myMonster[mySys.currentTurn - 4].LoseHP(myMonster[mySys.currentTurn - 4].Poison);
                    
                    if (myMonster[mySys.currentTurn - 4].HP != 0)
                    {
                        myTextBox.Change(myMonster[mySys.currentTurn - 4].The + " is poisoned.", myMonster[mySys.currentTurn - 4].The + " loses " + Convert.ToString(myMonster[mySys.currentTurn - 4].Poison) + "HP.");
                    }
                    else
                    {
                        myTextBox.Change(myMonster[mySys.currentTurn - 4].The + " is poisoned.", myMonster[mySys.currentTurn - 4].The + " loses " + Convert.ToString(myMonster[mySys.currentTurn - 4].Poison) + "HP.", myMonster[mySys.currentTurn - 4].The + " dies from the poison.");
                    }

                    LetsMessage();
                    // After the message, "EPoison" goes back to "Enemy Control" with initialize 1,
                    // so a monster that survives still acts this turn and one that died passes its
                    // turn.
                    mySys.BattleMode = "EPoison";
                }

                else if (myMonster[mySys.currentTurn - 4].HP != 0)
                {

                    
                    
                    // Stun is tested before sleep, and sleep before charm, so a stunned monster
                    // only spends its stun counter this turn.
                    if (myMonster[mySys.currentTurn - 4].Stun == 0)
                    {
                        if (myMonster[mySys.currentTurn - 4].Sleep == 0)
                        {
                            if (myMonster[mySys.currentTurn-4].Charm == 0)
                            {
                                // The AI pattern cycles by round. Example: with NumberAI 3, round
                                // 5 gives (5 - 1) % 3 = 1, so AIName[1] is used.
                                int monsterAI = (mySys.round - 1) % myMonster[mySys.currentTurn - 4].NumberAI;

                                // Step 1 sets up the attack once and step 2 sets up its targeting;
                                // initialize is then 0, so later calls only run the target check.
                                if (mySys.initialize == 1)
                                {
                                    myAttack.Reset();

                                    switch (myMonster[mySys.currentTurn - 4].AIName[monsterAI])
                                    {
                                        case "Attack":
                                            myAttack.SetUp("Regular Attack", 2, "Physical", "None", myMonster[mySys.currentTurn - 4].TrueStrength(), 0);
                                            break;
                                        case "Fireball":
                                            myAttack.SetUp("Fireball", 20, "Magical", "Fire", myMonster[mySys.currentTurn - 4].TrueMagic(), 0);
                                            break;
                                        case "Wild Attack":
                                            // The multiply happens before the divide, all in ints,
                                            // so strength 11 gives 22 / 3 = 7.
                                            myAttack.SetUp("Wild Attack", 2, "Physical", "None", myMonster[mySys.currentTurn - 4].TrueStrength() * 2 / 3, 0);
                                            break;
                                    }

                                    mySys.initialize = 2;

                                }

                                if (mySys.initialize == 2)
                                {
                                    // An attack on one ally puts the menu in target mode over the
                                    // party with the cursor on the first living ally; UpdateGame
                                    // then confirms it with "A".
                                    if (myAttack.posTarget == 2)
                                    {
                                        myMenu[mySys.whichmenu].VisualMode(1, 0, 4);

                                        while (myChar[myMenu[mySys.whichmenu].current[0]].HP == 0)
                                        {
                                            myMenu[mySys.whichmenu].current[0]++;
                                        }

                                    }

                                    // An attack on every ally (20), on every enemy (10) or with no
                                    // target (0) needs no pick and goes straight to the results.
                                    if (myAttack.posTarget == 0 || myAttack.posTarget == 10 || myAttack.posTarget == 20)
                                    {
                                        mySys.BattleMode = "EResults";
                                    }

                                    mySys.initialize = 0;

                                }

                                if (myMenu[mySys.whichmenu].visual)
                                {
                                    if (myMenu[mySys.whichmenu].myChoice != "" && myMenu[mySys.whichmenu].myChoice != "Cancel" && myMenu[mySys.whichmenu].myChoice != "X" && myMenu[mySys.whichmenu].myChoice != "Y")
                                    {
                                        // Any real confirmation takes the slot under the cursor as
                                        // the target.
                                        myAttack.target = myMenu[mySys.whichmenu].current[0];
                                    }

                                    if (myMenu[mySys.whichmenu].myChoice == "Cancel")
                                    {
                                        mySys.initialize = 1;
                                    }
                                }

                                // 100 is the value read here as no target yet. Once a slot is set,
                                // the EResults block further down resolves the attack in this same
                                // call.
                                if (myAttack.target != 100)
                                {
                                    mySys.BattleMode = "EResults";
                                }

                                
                            }
                            else
                            {
                                // A charmed monster hits a monster instead: its target is the
                                // first monster slot with HP left, found by the loop below.
                                myAttack.SetUp("Charmed Attack", 1, "Physical", "None", myMonster[mySys.currentTurn - 4].TrueStrength(), 0);

                                myAttack.target = 0;
                                
                                while (myMonster[myAttack.target].HP == 0)
                                {
                                    myAttack.target++;
                                }

                                mySys.BattleMode = "EResults";

                                // Charm runs down by one per charmed turn, so Charm 1 lasts a
                                // single turn.
                                myMonster[mySys.currentTurn - 4].Charm--;

                            }
                        }
                        else 
                        {
                            // Sleep counts lost turns. Example: Restless Dreams sets 2; the first
                            // turn shows "is asleep" (2 to 1), the second "wakes up" (1 to 0), and
                            // both turns are lost.
                            myMonster[mySys.currentTurn-4].Sleep--;

                            if (myMonster[mySys.currentTurn-4].Sleep == 0)
                            {
                                myTextBox.Change(myMonster[mySys.currentTurn - 4].The + " is asleep.", myMonster[mySys.currentTurn - 4].The + " wakes up!");
                            }
                            else
                            {
                                myTextBox.Change(myMonster[mySys.currentTurn - 4].The + " is asleep.");
                            }

                            LetsMessage();
                            // "EStatusEffect" passes the turn through "Subtract" once the message
                            // is read.
                            mySys.BattleMode = "EStatusEffect";
                        }
                    }
                    else
                    {
                        // Stun works like sleep; Shobo Strike and reward 1 set it to 1, which
                        // costs one turn and shows "recovers!".
                        myMonster[mySys.currentTurn - 4].Stun--;

                        if (myMonster[mySys.currentTurn - 4].Stun == 0)
                        {
                            myTextBox.Change(myMonster[mySys.currentTurn - 4].The + " is stunned.", myMonster[mySys.currentTurn - 4].The + " recovers!");
                        }
                        else
                        {
                            myTextBox.Change(myMonster[mySys.currentTurn - 4].The + " is stunned.");
                        }

                        LetsMessage();
                        mySys.BattleMode = "EStatusEffect";
                    }
                }
                else
                {
                    // A monster that fell earlier in the round still holds a queue place; its turn
                    // is passed at once.
                    mySys.BattleMode = "Subtract";
                }
            }

            //Player Control
            if (mySys.BattleMode == "Player Control")
            {
                if (mySys.initialize == 10)
                {
                    // On a poison death Poison is cleared. "APoison" then returns with initialize
                    // 1, so a survivor picks an action and a fallen ally is offered Revive in the
                    // same turn.
                    myChar[mySys.currentTurn].LoseHP(myChar[mySys.currentTurn].Poison);

                    if (myChar[mySys.currentTurn].HP != 0)
                    {
                        myTextBox.Change(myChar[mySys.currentTurn].name + " is poisoned.", myChar[mySys.currentTurn].name + " loses " + Convert.ToString(myChar[mySys.currentTurn].Poison) + "HP.");
                    }
                    else
                    {
                        myTextBox.Change(myChar[mySys.currentTurn].name + " is poisoned.", myChar[mySys.currentTurn].name + " loses " + Convert.ToString(myChar[mySys.currentTurn].Poison) + "HP.", myChar[mySys.currentTurn].name + " is defeated.");
                        myChar[mySys.currentTurn].Poison = 0;
                    }

                    LetsMessage();
                    mySys.BattleMode = "APoison";
                }

                else if (myChar[mySys.currentTurn].HP != 0)
                {
                    // As on the monster side, stun is tested first, then sleep, then charm.
                    if (myChar[mySys.currentTurn].Stun == 0)
                    {
                        if (myChar[mySys.currentTurn].Sleep == 0)
                        {
                            if (myChar[mySys.currentTurn].Charm == 0)
                            {



                                // Each case builds one menu and then sets initialize to 0, so the
                                // menu is built only once. The choice switch below sets the next
                                // stage: 2 for a chosen skill, 3-9 and 11-14 for a skill group, and 1
                                // to rebuild the top menu. 10 is the poison tick, so Nightmare Skills
                                // is 14.
                                switch (mySys.initialize)
                                {
                                    // Builds the top menu for the acting ally: Attack plus that
                                    // ally's own skill groups, trimmed by level.
                                    case 1:
                                        myMenu[mySys.whichmenu].Reset();
                                        myAttack.Reset();

                                        switch (mySys.currentTurn)
                                        {
                                            case 0:
                                                myMenu[mySys.whichmenu].UpDown("Attack", "Werewolf Skills", "Zombie Skills", "Vampire Skills", "Heroine Skills");

                                                // The level tests run in order and each one rebuilds
                                                // the list, so the lowest match wins. Example: Molly
                                                // at LV 3 ends with Attack and Zombie Skills; at LV
                                                // 6 she gets four entries, without Heroine Skills.
                                                if (myChar[mySys.currentTurn].LV < 10)
                                                {
                                                    myMenu[mySys.whichmenu].Reset();
                                                    myMenu[mySys.whichmenu].UpDown("Attack", "Werewolf Skills", "Zombie Skills", "Vampire Skills");
                                                }

                                                if (myChar[mySys.currentTurn].LV < 5)
                                                {
                                                    myMenu[mySys.whichmenu].Reset();
                                                    myMenu[mySys.whichmenu].UpDown("Attack", "Werewolf Skills", "Zombie Skills");
                                                }

                                                if (myChar[mySys.currentTurn].LV < 4)
                                                {
                                                    myMenu[mySys.whichmenu].Reset();
                                                    myMenu[mySys.whichmenu].UpDown("Attack", "Zombie Skills");
                                                }

                                                break;
                                            case 1:
                                                myMenu[mySys.whichmenu].UpDown("Attack", "Ninja Skills", "Pirate Skills");

                                                if (myChar[mySys.currentTurn].LV < 2)
                                                {
                                                    myMenu[mySys.whichmenu].Reset();
                                                    myMenu[mySys.whichmenu].UpDown("Attack", "Ninja Skills");
                                                }

                                                break;
                                            case 2:
                                                myMenu[mySys.whichmenu].UpDown("Attack", "Darkness Skills", "Nightmare Skills");

                                                if (myChar[mySys.currentTurn].LV < 3)
                                                {
                                                    myMenu[mySys.whichmenu].Reset();
                                                    myMenu[mySys.whichmenu].UpDown("Attack", "Darkness Skills");
                                                }

                                                break;

                                            case 3:
                                                myMenu[mySys.whichmenu].UpDown("Attack", "Star Skills", "Guitar Skills", "Song Skills");

                                                if (myChar[mySys.currentTurn].LV < 7)
                                                {
                                                    myMenu[mySys.whichmenu].Reset();
                                                    myMenu[mySys.whichmenu].UpDown("Attack", "Star Skills", "Guitar Skills");
                                                }

                                                if (myChar[mySys.currentTurn].LV < 2)
                                                {
                                                    myMenu[mySys.whichmenu].Reset();
                                                    myMenu[mySys.whichmenu].UpDown("Attack", "Star Skills");
                                                }

                                                break;
                                        }

                                        // Descriptions are rebuilt for the new options, so the top
                                        // line matches the highlighted one.
                                        MenuDescriptions();
                                        mySys.initialize = 0;

                                        break;
                                    // Step 2 runs on the call after a skill was chosen and set up
                                    // below.
                                    case 2:
                                        // Arr! on the acting ally waives the check. Example:
                                        // MPCost 6 with 5 MP left is refused unless EffectName[2]
                                        // is "Arr!".
                                        if (myAttack.MPCost > myChar[mySys.currentTurn].MP && myChar[mySys.currentTurn].EffectName[2] != "Arr!")
                                        {
                                            myTextBox.Change("You don't have enough MP to use that skill.");

                                            LetsMessage();

                                            // "FlowX" does not Subtract. After the message it
                                            // returns to "Player Control" with initialize 1, past
                                            // the poison tick in "Flow", so the same ally gets the
                                            // menu again.
                                            mySys.BattleMode = "FlowX";

                                        }
                                        else
                                        {
                                            // posTarget 1: one enemy, picked by the player.
                                            if (myAttack.posTarget == 1)
                                            {
                                                // The number of monster slots with a name bounds the
                                                // picker, and the cursor then steps past fallen
                                                // monsters to the first living one.
                                                int namedMonsters = 0;
                                                for (int i = 0; i < 5; i++)
                                                {
                                                    if (myMonster[i].name != "")
                                                    {
                                                        namedMonsters++;
                                                    }

                                                    myMenu[mySys.whichmenu].VisualMode(0, namedMonsters, 0);

                                                    while (myMonster[myMenu[mySys.whichmenu].current[0]].HP == 0)
                                                    {

                                                        myMenu[mySys.whichmenu].current[0]++;
                                                    }
                                                }
                                            }

                                            // posTarget 2: one ally, picked from the party row.
                                            if (myAttack.posTarget == 2)
                                            {
                                                myMenu[mySys.whichmenu].VisualMode(1, 0, 4);
                                                while (myChar[myMenu[mySys.whichmenu].current[0]].HP == 0)
                                                {
                                                    myMenu[mySys.whichmenu].current[0]++;

                                                }
                                            }

                                            // 0 (the user alone), 10 (every enemy) and 20 (every
                                            // ally) need no pick.
                                            if (myAttack.posTarget == 0 || myAttack.posTarget == 10 || myAttack.posTarget == 20)
                                            {
                                                mySys.BattleMode = "Results";
                                            }


                                            mySys.initialize = 0;
                                        }

                                        break;

                                    // Each skill group grows with LV. The level ranges do not
                                    // overlap, so exactly one UpDown call runs; at LV 20 all three
                                    // werewolf skills are listed.
                                    case 3:
                                        myMenu[mySys.whichmenu].Reset();

                                        if (myChar[mySys.currentTurn].LV < 8)
                                        {
                                            myMenu[mySys.whichmenu].UpDown("Howl at the Moon");
                                        }

                                        if (myChar[mySys.currentTurn].LV >= 8 && myChar[mySys.currentTurn].LV < 16)
                                        {
                                            myMenu[mySys.whichmenu].UpDown("Howl at the Moon", "Frothing Bite");
                                        }

                                        if (myChar[mySys.currentTurn].LV >= 16)
                                        {
                                            myMenu[mySys.whichmenu].UpDown("Howl at the Moon", "Frothing Bite", "Wolf Pack");
                                        }

                                        MenuDescriptions();

                                        mySys.initialize = 0;

                                        break;

                                    case 4:
                                        myMenu[mySys.whichmenu].Reset();

                                        if (myChar[mySys.currentTurn].LV < 2)
                                        {
                                            myMenu[mySys.whichmenu].UpDown("Braaains");
                                        }

                                        if (myChar[mySys.currentTurn].LV >= 2 && myChar[mySys.currentTurn].LV < 12)
                                        {
                                            myMenu[mySys.whichmenu].UpDown("Braaains", "Bury Alive");
                                        }

                                        if (myChar[mySys.currentTurn].LV >= 12)
                                        {
                                            myMenu[mySys.whichmenu].UpDown("Braaains", "Bury Alive", "Mob Mentality");
                                        }

                                        mySys.initialize = 0;

                                        MenuDescriptions();
                                        break;

                                    case 5:
                                        myMenu[mySys.whichmenu].Reset();

                                        if (myChar[mySys.currentTurn].LV < 6)
                                        {
                                            myMenu[mySys.whichmenu].UpDown("Blood Transfusion");
                                        }

                                        if (myChar[mySys.currentTurn].LV >= 6 && myChar[mySys.currentTurn].LV < 14)
                                        {
                                            myMenu[mySys.whichmenu].UpDown("Blood Transfusion", "Charm");
                                        }

                                        if (myChar[mySys.currentTurn].LV >= 14)
                                        {
                                            myMenu[mySys.whichmenu].UpDown("Blood Transfusion", "Charm", "Batter Up");
                                        }

                                        mySys.initialize = 0;

                                        MenuDescriptions();
                                        break;

                                    case 6:
                                        myMenu[mySys.whichmenu].Reset();

                                        if (myChar[mySys.currentTurn].LV < 18)
                                        {
                                            myMenu[mySys.whichmenu].UpDown("Holy Light");
                                        }

                                        if (myChar[mySys.currentTurn].LV >= 18 && myChar[mySys.currentTurn].LV < 20)
                                        {
                                            myMenu[mySys.whichmenu].UpDown("Holy Light", "Divine Retribution");
                                        }

                                        if (myChar[mySys.currentTurn].LV >= 20)
                                        {
                                            myMenu[mySys.whichmenu].UpDown("Holy Light", "Divine Retribution", "Chosen One");
                                        }

                                        mySys.initialize = 0;

                                        MenuDescriptions();
                                        break;

                                    // Ninja skills are added at LV 4, 8, 10 and 15, so LV 9 gets
                                    // the first three.
                                    case 7:
                                        myMenu[mySys.whichmenu].Reset();

                                        if (myChar[mySys.currentTurn].LV < 4)
                                        {
                                            myMenu[mySys.whichmenu].UpDown("Assassinate");
                                        }

                                        if (myChar[mySys.currentTurn].LV >= 4 && myChar[mySys.currentTurn].LV < 8)
                                        {
                                            myMenu[mySys.whichmenu].UpDown("Assassinate", "Night Breeze");
                                        }

                                        if (myChar[mySys.currentTurn].LV >= 8 && myChar[mySys.currentTurn].LV < 10)
                                        {
                                            myMenu[mySys.whichmenu].UpDown("Assassinate", "Night Breeze", "Shobo Strike");
                                        }

                                        if (myChar[mySys.currentTurn].LV >= 10 && myChar[mySys.currentTurn].LV < 15)
                                        {
                                            myMenu[mySys.whichmenu].UpDown("Assassinate", "Night Breeze", "Shobo Strike", "Ninja Stars");
                                        }

                                        if (myChar[mySys.currentTurn].LV >= 15)
                                        {
                                            myMenu[mySys.whichmenu].UpDown("Assassinate", "Night Breeze", "Shobo Strike", "Ninja Stars", "Penumbral Replication");
                                        }

                                        mySys.initialize = 0;

                                        MenuDescriptions();
                                        break;

                                    case 8:
                                        myMenu[mySys.whichmenu].Reset();

                                        if (myChar[mySys.currentTurn].LV < 6)
                                        {
                                            myMenu[mySys.whichmenu].UpDown("Walk the Plank");
                                        }

                                        if (myChar[mySys.currentTurn].LV >= 6 && myChar[mySys.currentTurn].LV < 13)
                                        {
                                            myMenu[mySys.whichmenu].UpDown("Walk the Plank", "Molotov Rum");
                                        }

                                        if (myChar[mySys.currentTurn].LV >= 13 && myChar[mySys.currentTurn].LV < 19)
                                        {
                                            myMenu[mySys.whichmenu].UpDown("Walk the Plank", "Molotov Rum", "Flintlock Pistol");
                                        }

                                        if (myChar[mySys.currentTurn].LV >= 19)
                                        {
                                            myMenu[mySys.whichmenu].UpDown("Walk the Plank", "Molotov Rum", "Flintlock Pistol", "Arr!");
                                        }

                                        

                                        mySys.initialize = 0;

                                        MenuDescriptions();
                                        break;

                                    // Darkness skills are added at LV 7, 11, 13 and 20; Endless
                                    // Night needs LV 20.
                                    case 9:
                                        myMenu[mySys.whichmenu].Reset();

                                        if (myChar[mySys.currentTurn].LV < 7)
                                        {
                                            myMenu[mySys.whichmenu].UpDown("Extinguish Life");
                                        }

                                        if (myChar[mySys.currentTurn].LV >= 7 && myChar[mySys.currentTurn].LV < 11)
                                        {
                                            myMenu[mySys.whichmenu].UpDown("Extinguish Life", "Death Chime");
                                        }

                                        if (myChar[mySys.currentTurn].LV >= 11 && myChar[mySys.currentTurn].LV < 13)
                                        {
                                            myMenu[mySys.whichmenu].UpDown("Extinguish Life", "Death Chime", "Shadow Explosion");
                                        }

                                        if (myChar[mySys.currentTurn].LV >= 13 && myChar[mySys.currentTurn].LV < 20)
                                        {
                                            myMenu[mySys.whichmenu].UpDown("Extinguish Life", "Death Chime", "Shadow Explosion", "Waves of Darkness");
                                        }

                                        if (myChar[mySys.currentTurn].LV >= 20)
                                        {
                                            myMenu[mySys.whichmenu].UpDown("Extinguish Life", "Death Chime", "Shadow Explosion", "Waves of Darkness", "Endless Night");
                                        }

                                        mySys.initialize = 0;

                                        MenuDescriptions();
                                        break;

                                    // Stage 14 is the nightmare list; stage 10 is taken by the
                                    // poison tick.
                                    case 14:
                                        myMenu[mySys.whichmenu].Reset();

                                        if (myChar[mySys.currentTurn].LV < 5)
                                        {
                                            myMenu[mySys.whichmenu].UpDown("Restless Dreams");
                                        }

                                        if (myChar[mySys.currentTurn].LV >= 5 && myChar[mySys.currentTurn].LV < 10)
                                        {
                                            myMenu[mySys.whichmenu].UpDown("Restless Dreams", "Drowsy");
                                        }

                                        if (myChar[mySys.currentTurn].LV >= 10 && myChar[mySys.currentTurn].LV < 17)
                                        {
                                            myMenu[mySys.whichmenu].UpDown("Restless Dreams", "Drowsy", "Hopelessness");
                                        }

                                        if (myChar[mySys.currentTurn].LV >= 17)
                                        {
                                            myMenu[mySys.whichmenu].UpDown("Restless Dreams", "Drowsy", "Hopelessness", "Corruption");
                                        }

                                        mySys.initialize = 0;

                                        MenuDescriptions();

                                        break;

                                    case 11:
                                        myMenu[mySys.whichmenu].Reset();

                                        if (myChar[mySys.currentTurn].LV < 5)
                                        {
                                            myMenu[mySys.whichmenu].UpDown("Summon Groupie");
                                        }

                                        if (myChar[mySys.currentTurn].LV >= 5 && myChar[mySys.currentTurn].LV < 9)
                                        {
                                            myMenu[mySys.whichmenu].UpDown("Summon Groupie", "Jam Session");
                                        }

                                        if (myChar[mySys.currentTurn].LV >= 9 && myChar[mySys.currentTurn].LV < 19)
                                        {
                                            myMenu[mySys.whichmenu].UpDown("Summon Groupie", "Jam Session", "Sign Autograph");
                                        }

                                        if (myChar[mySys.currentTurn].LV >= 19)
                                        {
                                            myMenu[mySys.whichmenu].UpDown("Summon Groupie", "Jam Session", "Sign Autograph", "Star Presence");
                                        }

                                        mySys.initialize = 0;

                                        MenuDescriptions();
                                        break;

                                    case 12:
                                        myMenu[mySys.whichmenu].Reset();

                                        if (myChar[mySys.currentTurn].LV < 3)
                                        {
                                            myMenu[mySys.whichmenu].UpDown("Electric Guitar");
                                        }

                                        if (myChar[mySys.currentTurn].LV >= 3 && myChar[mySys.currentTurn].LV < 12)
                                        {
                                            myMenu[mySys.whichmenu].UpDown("Electric Guitar", "Guitar Smash");
                                        }

                                        if (myChar[mySys.currentTurn].LV >= 12 && myChar[mySys.currentTurn].LV < 16)
                                        {
                                            myMenu[mySys.whichmenu].UpDown("Electric Guitar", "Guitar Smash", "Windmill");
                                        }

                                        if (myChar[mySys.currentTurn].LV >= 16)
                                        {
                                            myMenu[mySys.whichmenu].UpDown("Electric Guitar", "Guitar Smash", "Windmill", "Power Chord");
                                        }

                                        mySys.initialize = 0;

                                        MenuDescriptions();
                                        break;

                                    case 13:
                                        myMenu[mySys.whichmenu].Reset();

                                        if (myChar[mySys.currentTurn].LV < 10)
                                        {
                                            myMenu[mySys.whichmenu].UpDown("Boy Band Ditty");
                                        }

                                        if (myChar[mySys.currentTurn].LV >= 10 && myChar[mySys.currentTurn].LV < 14)
                                        {
                                            myMenu[mySys.whichmenu].UpDown("Boy Band Ditty", "Heavy Metal Anthem");
                                        }

                                        if (myChar[mySys.currentTurn].LV >= 14)
                                        {
                                            myMenu[mySys.whichmenu].UpDown("Boy Band Ditty", "Heavy Metal Anthem", "Prog Rock Madrigal");
                                        }

                                        mySys.initialize = 0;

                                        MenuDescriptions();
                                        break;

                                    
                                }

                                // The choice is read in the same call that may have built the
                                // menu. A group name sets the stage for the next call's list; a
                                // skill name fills myAttack and sets stage 2.
                                switch (myMenu[mySys.whichmenu].myChoice)
                                {
                                    case "Attack":
                                        int attPower = myChar[mySys.currentTurn].TrueStrength();
                                        myAttack.SetUp("Attack", 1, "Physical", "None", attPower, 0);
                                        mySys.initialize = 2;
                                        // With reward 5, Attack is set up again with 10 as its
                                        // second argument, the all-enemies value the results step
                                        // tests for.
                                        if (mySys.reward == 5)
                                        {
                                            myAttack.SetUp("Attack", 10, "Physical", "None", attPower, 0);
                                        }
                                        break;
                                    case "Werewolf Skills":
                                        mySys.initialize = 3;
                                        break;
                                    case "Zombie Skills":
                                        mySys.initialize = 4;
                                        break;
                                    case "Vampire Skills":
                                        mySys.initialize = 5;
                                        break;
                                    case "Heroine Skills":
                                        mySys.initialize = 6;
                                        break;
                                    case "Ninja Skills":
                                        mySys.initialize = 7;
                                        break;
                                    case "Pirate Skills":
                                        mySys.initialize = 8;
                                        break;
                                    case "Darkness Skills":
                                        mySys.initialize = 9;
                                        break;
                                    case "Nightmare Skills":
                                        mySys.initialize = 14;
                                        break;
                                    case "Star Skills":
                                        mySys.initialize = 11;
                                        break;
                                    case "Guitar Skills":
                                        mySys.initialize = 12;
                                        break;
                                    case "Song Skills":
                                        mySys.initialize = 13;
                                        break;
                                    case "Braaains":
                                        // Power is 1.5 times TrueStrength, floored: a TrueStrength
                                        // of 13 gives 19.
                                        myAttack.SetUp("Braaains", 1, "Physical", "None", (int)Math.Floor(myChar[mySys.currentTurn].TrueStrength() * 1.5), 1);

                                        mySys.initialize = 2;
                                        break;
                                    case "Bury Alive":
                                        myAttack.SetUp("Bury Alive", 1, "Magical", "Earth", myChar[mySys.currentTurn].TrueMagic(), 1);

                                        mySys.initialize = 2;
                                        break;
                                    // Buff and status skills pass power 0; their effect is applied
                                    // by name in "Results", not through damage.
                                    case "Howl at the Moon":
                                        myAttack.SetUp("Howl at the Moon", 20, "None", "None", 0, 1);

                                        mySys.initialize = 2;
                                        break;
                                    case "Blood Transfusion":
                                        myAttack.SetUp("Blood Transfusion", 1, "Magical", "None", myChar[mySys.currentTurn].TrueMagic(), 0);

                                        mySys.initialize = 2;
                                        break;
                                    case "Charm":
                                        myAttack.SetUp("Charm", 1, "None", "None", 0, 2);

                                        mySys.initialize = 2;
                                        break;
                                    case "Frothing Bite":
                                        myAttack.SetUp("Frothing Bite", 1, "Physical", "None", myChar[mySys.currentTurn].TrueStrength(), 1);

                                        mySys.initialize = 2;
                                        break;
                                    case "Holy Light":
                                        myAttack.SetUp("Holy Light", 1, "Magical", "Light", (int)Math.Floor(myChar[mySys.currentTurn].TrueMagic() * 1.5), 1);

                                        mySys.initialize = 2;
                                        break;
                                    case "Mob Mentality":
                                        myAttack.SetUp("Mob Mentality", 10, "Physical", "None", myChar[mySys.currentTurn].TrueStrength(), 2);

                                        mySys.initialize = 2;
                                        break;
                                    case "Batter Up":
                                        myAttack.SetUp("Batter Up", 1, "Physical", "None", myChar[mySys.currentTurn].TrueStrength() * 2, 1);

                                        mySys.initialize = 2;
                                        break;
                                    case "Wolf Pack":
                                        myAttack.SetUp("Wolf Pack", 10, "Physical", "None", myChar[mySys.currentTurn].TrueStrength(), 3);

                                        mySys.initialize = 2;
                                        break;
                                    case "Divine Retribution":
                                        myAttack.SetUp("Divine Retribution", 10, "Magical", "Light", (int)Math.Floor(myChar[mySys.currentTurn].TrueMagic() * 1.5), 3);

                                        mySys.initialize = 2;
                                        break;
                                    case "Chosen One":
                                        // Chosen One, Penumbral Replication, Arr!, Power Chord,
                                        // Summon Groupie and Jam Session pass 0 as the second
                                        // argument and need no target pick.
                                        myAttack.SetUp("Chosen One", 0, "None", "None", 0, 4);

                                        mySys.initialize = 2;
                                        break;
                                    case "Assassinate":
                                        myAttack.SetUp("Assassinate", 1, "Physical", "None", myChar[mySys.currentTurn].TrueStrength(), 1);

                                        mySys.initialize = 2;
                                        break;
                                    case "Walk the Plank":
                                        myAttack.SetUp("Walk the Plank", 1, "Magical", "Water", (int)Math.Floor(myChar[mySys.currentTurn].TrueMagic() * 1.5), 1);

                                        mySys.initialize = 2;
                                        break;
                                    case "Night Breeze":
                                        myAttack.SetUp("Night Breeze", 20, "None", "None", 0, 1);

                                        mySys.initialize = 2;
                                        break;
                                    case "Molotov Rum":
                                        myAttack.SetUp("Molotov Rum", 10, "Magical", "Fire", myChar[mySys.currentTurn].TrueMagic(), 2);

                                        mySys.initialize = 2;
                                        break;
                                    case "Shobo Strike":
                                        myAttack.SetUp("Shobo Strike", 1, "Physical", "None", myChar[mySys.currentTurn].TrueStrength(), 1);

                                        mySys.initialize = 2;
                                        break;
                                    case "Ninja Stars":
                                        myAttack.SetUp("Ninja Stars", 10, "Physical", "None", myChar[mySys.currentTurn].TrueStrength(), 2);

                                        mySys.initialize = 2;
                                        break;
                                    case "Flintlock Pistol":
                                        // "Ignore Defense" skips the defense subtraction in
                                        // "Results", so the full TrueStrength is dealt before the
                                        // element step.
                                        myAttack.SetUp("Flintlock Pistol", 1, "Ignore Defense", "None", myChar[mySys.currentTurn].TrueStrength(), 1);

                                        mySys.initialize = 2;
                                        break;
                                    case "Penumbral Replication":
                                        myAttack.SetUp("Penumbral Replication", 0, "None", "None", 0, 2);

                                        mySys.initialize = 2;
                                        break;
                                    case "Arr!":
                                        myAttack.SetUp("Arr!", 0, "None", "None", 0, 0);

                                        mySys.initialize = 2;
                                        break;
                                    case "Extinguish Life":

                                        myAttack.SetUp("Extinguish Life", 1, "Magical", "Dark", myChar[mySys.currentTurn].TrueMagic(), 2);

                                        mySys.initialize = 2;
                                        break;
                                    case "Restless Dreams":
                                        myAttack.SetUp("Restless Dreams", 1, "None", "None", 0, 1);

                                        mySys.initialize = 2;
                                        break;
                                    case "Drowsy":
                                        myAttack.SetUp("Drowsy", 10, "None", "None", 0, 1);

                                        mySys.initialize = 2;
                                        break;
                                    case "Death Chime":
                                        myAttack.SetUp("Death Chime", 1, "Magical", "Dark", myChar[mySys.currentTurn].TrueMagic(), 1);

                                        mySys.initialize = 2;
                                        break;
                                    case "Hopelessness":
                                        myAttack.SetUp("Hopelessness", 1, "None", "None", 0, 1);

                                        mySys.initialize = 2;
                                        break;
                                    case "Shadow Explosion":
                                        myAttack.SetUp("Shadow Explosion", 10, "Magical", "Dark", myChar[mySys.currentTurn].TrueMagic() * 2, 1);

                                        mySys.initialize = 2;
                                        break;
                                    case "Waves of Darkness":
                                        myAttack.SetUp("Waves of Darkness", 10, "Magical", "Dark", myChar[mySys.currentTurn].TrueMagic(), 4);

                                        mySys.initialize = 2;
                                        break;
                                    case "Corruption":
                                        myAttack.SetUp("Corruption", 1, "None", "None", 0, 1);

                                        mySys.initialize = 2;
                                        break;
                                    case "Endless Night":
                                        // Endless Night's TrueMagic is later stored as the power
                                        // of the "End Night" hit that opens each following round.
                                        myAttack.SetUp("Endless Night", 0, "Magical", "Dark", myChar[mySys.currentTurn].TrueMagic(), 6);

                                        mySys.initialize = 2;
                                        break;
                                    case "Summon Groupie":

                                        myAttack.SetUp("Summon Groupie", 0, "None", "None", 0, 1);

                                        mySys.initialize = 2;
                                        break;
                                    case "Electric Guitar":

                                        myAttack.SetUp("Electric Guitar", 1, "Magical", "Elec", myChar[mySys.currentTurn].TrueMagic(), 1);

                                        mySys.initialize = 2;
                                        break;
                                    case "Guitar Smash":

                                        myAttack.SetUp("Guitar Smash", 1, "Physical", "Fire", myChar[mySys.currentTurn].TrueStrength(), 1);

                                        mySys.initialize = 2;
                                        break;
                                    case "Jam Session":

                                        // A second Jam Session while its extra actions are still
                                        // running is refused, and the "FlowX" message brings the
                                        // same ally back to the menu.
                                        if (myChar[mySys.currentTurn].EffectName[3] == "Jam Session" && myChar[mySys.currentTurn].EffectPower[3] > 0)
                                        {
                                            myTextBox.Change("You can only use Jam Session once per round.");

                                            LetsMessage();

                                            mySys.BattleMode = "FlowX";
                                        }
                                        myAttack.SetUp("Jam Session", 0, "None", "None", 0, 2);

                                        mySys.initialize = 2;
                                        break;
                                    case "Boy Band Ditty":
                                        myAttack.SetUp("Boy Band Ditty", 20, "None", "None", 0, 1);

                                        mySys.initialize = 2;
                                        break;
                                    case "Sign Autograph":
                                        // Sign Autograph targets one ally (2), picked from the
                                        // party row.
                                        myAttack.SetUp("Sign Autograph", 2, "None", "None", 0, 1);

                                        mySys.initialize = 2;
                                        break;
                                    case "Heavy Metal Anthem":
                                        myAttack.SetUp("Heavy Metal Anthem", 20, "None", "None", 0, 1);

                                        mySys.initialize = 2;
                                        break;
                                    case "Windmill":
                                        myAttack.SetUp("Windmill", 10, "Magical", "Elec", myChar[mySys.currentTurn].TrueMagic(), 2);

                                        mySys.initialize = 2;
                                        break;
                                    case "Prog Rock Madrigal":
                                        myAttack.SetUp("Prog Rock Madrigal", 20, "None", "None", 0, 1);

                                        mySys.initialize = 2;
                                        break;
                                    case "Power Chord":
                                        myAttack.SetUp("Power Chord", 0, "None", "None", 0, 0);

                                        mySys.initialize = 2;
                                        break;
                                    case "Star Presence":
                                        myAttack.SetUp("Star Presence", 20, "None", "None", 0, 3);

                                        mySys.initialize = 2;
                                        break;
                                    // Cancel from any list goes back to the top menu (stage 1).
                                    case "Cancel":
                                        mySys.initialize = 1;
                                        break;

                                }

                                // Same targeting rule as on the enemy side, confirmed by the
                                // player's A.
                                if (myMenu[mySys.whichmenu].visual)
                                {
                                    if (myMenu[mySys.whichmenu].myChoice != "" && myMenu[mySys.whichmenu].myChoice != "Cancel" && myMenu[mySys.whichmenu].myChoice != "X" && myMenu[mySys.whichmenu].myChoice != "Y")
                                    {
                                        myAttack.target = myMenu[mySys.whichmenu].current[0];
                                    }

                                    if (myMenu[mySys.whichmenu].myChoice == "Cancel")
                                    {
                                        mySys.initialize = 1;
                                    }
                                }

                                // The target is the last piece; once set, the "Results" block
                                // further down resolves the action in this same call.
                                if (myAttack.target != 100)
                                {
                                    mySys.BattleMode = "Results";
                                }
                            }
                        }
                        else
                        {
                            // Same countdown as for monsters; "AStatusEffect" then passes the
                            // turn.
                            myChar[mySys.currentTurn].Sleep--;

                            if (myChar[mySys.currentTurn].Sleep == 0)
                            {
                                myTextBox.Change(myChar[mySys.currentTurn].name + " is asleep.", myChar[mySys.currentTurn].name + " wakes up!");
                            }
                            else
                            {
                                myTextBox.Change(myChar[mySys.currentTurn].name + " is asleep.");
                            }

                            LetsMessage();
                            mySys.BattleMode = "AStatusEffect";
                        }
                    }
                    else 
                    {
                        myChar[mySys.currentTurn].Stun--;

                        if (myChar[mySys.currentTurn].Stun == 0)
                        {
                            myTextBox.Change(myChar[mySys.currentTurn].name + " is stunned.", myChar[mySys.currentTurn].name + " recovers!");
                        }
                        else
                        {
                            myTextBox.Change(myChar[mySys.currentTurn].name + " is stunned.");
                        }

                        LetsMessage();
                        mySys.BattleMode = "AStatusEffect";
                    }


                }
                else
                {
                    // A fallen ally's turn: with lives left it gets a Revive menu, and with none
                    // the turn passes at once.
                    if (mySys.extraLives != 0)
                    {
                        if (mySys.initialize == 1)
                        {
                            myMenu[mySys.whichmenu].Reset();
                            myAttack.Reset();
                            myMenu[mySys.whichmenu].UpDown("Revive", "Don't Revive");

                            MenuDescriptions();
                            mySys.initialize = 0;
                        }

                        switch (myMenu[mySys.whichmenu].myChoice)
                        {
                            // Revive restores the ally to full HP with every stat multiplier back
                            // at 1, every status at 0 and all four effect slots cleared.
                            case "Revive":
                                
                                mySys.extraLives--;
                                myChar[mySys.currentTurn].HP = myChar[mySys.currentTurn].MaxHP;
                                myChar[mySys.currentTurn].StrKaja = 1;
                                myChar[mySys.currentTurn].MagKaja = 1;
                                myChar[mySys.currentTurn].AgiKaja = 1;
                                myChar[mySys.currentTurn].DefKaja = 1;
                                myChar[mySys.currentTurn].MDefKaja = 1;
                                myChar[mySys.currentTurn].Poison = 0;
                                myChar[mySys.currentTurn].Sleep = 0;
                                myChar[mySys.currentTurn].Stun = 0;
                                myChar[mySys.currentTurn].Charm = 0;
                                myChar[mySys.currentTurn].Curse = 0;

                                for (int i = 0; i < 4; i++)
                                {
                                    myChar[mySys.currentTurn].EffectName[i] = "";
                                    myChar[mySys.currentTurn].EffectPower[i] = 0;
                                }

                                myTextBox.Change(myChar[mySys.currentTurn].name + " is revived!", myChar[mySys.currentTurn].name + "'s status returns to normal.");

                                LetsMessage();


                                // After the message, "Revival" returns to "Player Control" with
                                // initialize 1. The queue was not moved, so the revived ally acts
                                // on this same turn.
                                mySys.BattleMode = "Revival";

                                break;
                            // Declining passes the turn and keeps the life for later.
                            case "Don't Revive":
                                mySys.BattleMode = "Subtract";

                                break;
                        }
                        


                    }

                    else
                    {
                        mySys.BattleMode = "Subtract";
                    }
                }
            }

            // Applies a monster's action. A single hit always stores its damage in damageDealt[0];
            // an attack on the whole party stores each ally's damage at that ally's index.
            if (mySys.BattleMode == "EResults")
            {
                int[] damageDealt = new int[4];
                for (int i = 0; i < 4; i++)
                {
                    damageDealt[i] = 0;
                }
                // The minimum starts at 100000 and the maximum at 0, so the first hit sets both.
                int smallestHit = 100000;
                int highestHit = 0;
                int hitAllyDeath = 0;

                // posTarget 1 here is a charmed monster striking another monster: power minus the
                // target's TrueDef, at least 0.
                if (myAttack.posTarget == 1)
                {
                    damageDealt[0] = myAttack.power - myMonster[myAttack.target].TrueDef();

                    if (damageDealt[0] < 0)
                    {
                        damageDealt[0] = 0;
                    }

                    myMonster[myAttack.target].LoseHP(damageDealt[0]);
                }
                // For 20, i walks the living allies and the target follows it; for 2, i stays 0
                // and the chosen ally is hit once.
                if (myAttack.posTarget == 2 || myAttack.posTarget == 20)
                {
                    bool check = false;
                    int i = 0;

                    hitAllyDeath = 0;
                    smallestHit = 100000;
                    highestHit = 0;

                    if (myAttack.posTarget == 20)
                    {
                        // Starts at the first ally with HP left.
                        while (myChar[i].HP == 0 && i < 4)
                        {
                            i++;
                        }

                        myAttack.target = i;
                    }

                    while (!check)
                    {
                        
                        // Damage is power minus the matching defense; a type without a case leaves
                        // it at 0.
                        switch (myAttack.type)
                        {
                            case "Physical":
                                damageDealt[i] = myAttack.power - myChar[myAttack.target].TrueDef();
                                break;
                            case "Magical":
                                damageDealt[i] = myAttack.power - myChar[myAttack.target].TrueMDef();
                                break;
                            case "Ignore Defense":
                                damageDealt[i] = myAttack.power;
                                break;
                        }

                        // The element multiplier is applied and floored. Example: 17 after defense
                        // with FireRes 0.5 gives 8.
                        switch (myAttack.element)
                        {
                            case "Fire":
                                damageDealt[i] = (int)Math.Floor(damageDealt[i] * myChar[myAttack.target].FireRes);
                                break;
                            case "Water":
                                damageDealt[i] = (int)Math.Floor(damageDealt[i] * myChar[myAttack.target].WaterRes);
                                break;
                            case "Elec":
                                damageDealt[i] = (int)Math.Floor(damageDealt[i] * myChar[myAttack.target].ElecRes);
                                break;
                            case "Earth":
                                damageDealt[i] = (int)Math.Floor(damageDealt[i] * myChar[myAttack.target].EarthRes);
                                break;
                            case "Light":
                                damageDealt[i] = (int)Math.Floor(damageDealt[i] * myChar[myAttack.target].LightRes);
                                break;
                            case "Dark":
                                damageDealt[i] = (int)Math.Floor(damageDealt[i] * myChar[myAttack.target].DarkRes);
                                break;
                        }

                        // A cursed ally takes 1.5 times the damage and is marked 2; on this side
                        // the mark is set even for a hit of 0. Example: 8 becomes 12.
                        if (myChar[myAttack.target].Curse != 0)
                        {
                            damageDealt[i] = (int)Math.Floor(damageDealt[i] * 1.5);
                            myChar[myAttack.target].Curse = 2;
                        }

                        // The groupie that Summon Groupie put on the caster takes off the target's
                        // TrueMagic. Example: 12 damage against a TrueMagic of 12 leaves 0.
                        if (myChar[myAttack.target].EffectName[1] == "Summon Groupie")
                        {
                            damageDealt[i] = damageDealt[i] - myChar[myAttack.target].TrueMagic();
                        }

                        // Negative results, from high defense or from the groupie, are raised to 0
                        // before HP is lost.
                        if (damageDealt[i] < 0)
                        {
                            damageDealt[i] = 0;
                        }

                        myChar[myAttack.target].LoseHP(damageDealt[i]);

                        // A sleeper that takes damage is marked 100; the message step reads the
                        // mark, wakes it and says so.
                        if (damageDealt[i] > 0)
                        {
                            if (myChar[myAttack.target].Sleep != 0)
                            {
                                myChar[myAttack.target].Sleep = 100;
                            }
                        }

                        // One pass for a single ally; for 20, the loop records the hit and moves
                        // on to the next ally.
                        if (myAttack.posTarget == 2)
                        {
                            check = true;
                        }
                        else if (myAttack.posTarget == 20)
                        {
                            // The HP test comes after the hit, so an ally felled by this attack is
                            // counted.
                            if (myChar[i].HP == 0)
                            {
                                hitAllyDeath++;
                            }

                            if (damageDealt[i] < smallestHit)
                            {
                                smallestHit = damageDealt[i];
                            }

                            if (damageDealt[i] > highestHit)
                            {
                                highestHit = damageDealt[i];
                            }

                            // Next living ally: fallen ones among slots 1-3 are skipped, then slot
                            // 3 if it is down, and i reaching 4 ends the loop. Example: with Umiko
                            // fallen, Raven (2) comes after Molly (0).
                            i++;

                            if (i < 3)
                            {
                                
                                while (myChar[i].HP == 0 && i < 3)
                                {
                                    i++;
                                }
                            }

                            if (i == 3)
                            {
                                if (myChar[3].HP == 0)
                                {
                                    i++;
                                }
                            }

                            myAttack.target = i;

                            
                            if (i >= 4)
                            {
                                check = true;
                            }
                        }
                    }
                }


                // After the message, the closing switch sends "EResultsX" on to "Subtract", ending
                // the monster's turn.
                mySys.BattleMode = "EResultsX";
                mySys.page = 0;

                string friendMessage = "";
                string extraMessage = "";

                if (myAttack.posTarget == 1)
                {   
                    if (myMonster[myAttack.target].HP == 0)
                    {
                        friendMessage = myMonster[myAttack.target].The + " is defeated.";
                    }
                }

                // The hit uses up the groupie. Only slot 3 can hold it, since only that ally's
                // Star Skills offer Summon Groupie.
                if (myAttack.posTarget == 2)
                {
                    if (myChar[myAttack.target].EffectName[1] == "Summon Groupie")
                    {
                        myChar[3].EffectName[1] = "";

                        extraMessage = "Sleet's groupie sacrificed herself to protect Sleet!";
                    }

                    // The wake text is set first; a defeat overrides it, and otherwise a used
                    // curse is lifted and reported.
                    if (myChar[myAttack.target].Sleep == 100)
                    {
                        myChar[myAttack.target].Sleep = 0;

                        friendMessage = myChar[myAttack.target].name + " wakes up.";
                    }
                    if (myChar[myAttack.target].HP == 0)
                    {
                        friendMessage = myChar[myAttack.target].name + " is defeated.";
                    }
                    else
                    {
                        // Curse 2 marks a curse that has just been used; a survivor loses it here,
                        // so the 1.5 times bonus applies to a single hit.
                        if (myChar[myAttack.target].Curse == 2)
                        {
                            friendMessage = myChar[myAttack.target].name + " is no longer vulnerable.";
                            myChar[myAttack.target].Curse = 0;
                        }
                    }
                }

                if (myAttack.posTarget == 20)
                {
                    if (myChar[3].EffectName[1] == "Summon Groupie")
                    {
                        myChar[3].EffectName[1] = "";

                        extraMessage = "Sleet's groupie sacrificed herself to protect Sleet!";
                    }

                    // All five character slots are checked, and any woken sleeper gives the same
                    // party-wide line.
                    for (int i = 0; i < 5; i++)
                    {
                        if (myChar[i].Sleep == 100)
                        {
                            myChar[i].Sleep = 0;
                            friendMessage = "The attack wakes your party!";
                        }
                    }

                    // When allies fall, the wake text is merged into one line with either "One
                    // ally" or a count.
                    if (hitAllyDeath == 1)
                    {
                        if (friendMessage != "")
                        {
                            friendMessage = "The attack wakes your party. One ally is defeated.";
                        }
                        else
                        {
                            friendMessage = "One ally is defeated.";
                        }
                    }

                    if (hitAllyDeath > 1)
                    {
                        if (friendMessage != "")
                        {
                            friendMessage = "The attack wakes your party. " + Convert.ToString(hitAllyDeath) +" allies are defeated.";
                        }
                        else
                        {
                            friendMessage = Convert.ToString(hitAllyDeath) + " allies are defeated.";
                        }
                    }

                }

                // Each enemy action has its text here; the groupie line, when set, comes first.
                switch (myAttack.name)
                {
                    case "Regular Attack":

                        if (extraMessage != "")
                        {
                            myTextBox.Change(extraMessage, myMonster[mySys.currentTurn - 4].The + " attacks " + myChar[myAttack.target].name + " for " + Convert.ToString(damageDealt[0]) + "HP of damage.", friendMessage);
                        }
                        else
                            myTextBox.Change(myMonster[mySys.currentTurn - 4].The + " attacks " + myChar[myAttack.target].name + " for " + Convert.ToString(damageDealt[0]) + "HP of damage.", friendMessage);
                        break;

                    case "Wild Attack":

                        if (extraMessage != "")
                        {
                            myTextBox.Change(extraMessage, myMonster[mySys.currentTurn - 4].The + " attacks " + myChar[myAttack.target].name + " with incredible power for " + Convert.ToString(damageDealt[0]) + "HP of damage.", friendMessage);
                        }
                        else
                            myTextBox.Change(myMonster[mySys.currentTurn - 4].The + " attacks " + myChar[myAttack.target].name + " with incredible power for " + Convert.ToString(damageDealt[0]) + "HP of damage.", friendMessage);

                        break;

                    case "Charmed Attack":
                        myTextBox.Change(myMonster[mySys.currentTurn - 4].The  + " turns on the other enemies!", myMonster[mySys.currentTurn - 4].The + " attacks " + myMonster[myAttack.target].name + " for " + Convert.ToString(damageDealt[0]) + "HP of damage.", myMonster[mySys.currentTurn - 4].The + " is no longer charmed.", friendMessage);
                        break;

                    case "Fireball":

                        
                        // A range is shown only when the hits differ. Example: hits of 8 and 12
                        // give "8-12HP", and hits all of 10 give "10HP".
                        if (smallestHit != highestHit)
                        {
                            if (extraMessage != "")
                            {
                                myTextBox.Change(extraMessage, myMonster[mySys.currentTurn - 4].The + " casts Fireball.  A giant ball of fire engulfs your party.", "The fireball deals " + smallestHit + "-" + highestHit + "HP of damage to your party.", friendMessage);
                            }
                            else
                                myTextBox.Change(myMonster[mySys.currentTurn - 4].The + " casts Fireball.  A giant ball of fire engulfs your party.", "The fireball deals " + smallestHit + "-" + highestHit + "HP of damage to your party.", friendMessage);
                        }

                        else
                        {
                            if (extraMessage != "")
                            {
                                myTextBox.Change(extraMessage, myMonster[mySys.currentTurn - 4].The + " casts Fireball.  A giant ball of fire engulfs your party.", "The fireball deals " + smallestHit + "HP of damage to your party.", friendMessage);
                            }
                            else
                                myTextBox.Change(myMonster[mySys.currentTurn - 4].The + " casts Fireball.  A giant ball of fire engulfs your party.", "The fireball deals " + smallestHit + "HP of damage to your party.", friendMessage);
                        }

                        break;
                }

                LetsMessage();
            }

            // Applies an ally's action, or the Endless Night hit at a round's start. Power changes
            // come first, then damage, then MP and effects by name, then the message.
            if (mySys.BattleMode == "Results")
            {
                int[] damageDealt = new int[5];
                for (int i = 0; i < 5; i++)
                {
                    damageDealt[i] = 0;
                }
                int smallestHit = 100000;
                int highestHit = 0;
                int hitDeath = 0;

                switch (myAttack.name)
                {
                    // Assassinate adds the speed gap to its power: TrueAgi 12 against 7 adds 5,
                    // and a user who is slower or equal adds nothing.
                    case "Assassinate":
                        if (myChar[mySys.currentTurn].TrueAgi() > myMonster[myAttack.target].TrueAgi())
                        {
                            myAttack.power = myAttack.power + (myChar[mySys.currentTurn].TrueAgi() - myMonster[myAttack.target].TrueAgi());
                        }
                        break;

                    // Death Chime deals 1.5 times when every other monster slot has 0 HP. Example:
                    // power 14 becomes 21.
                    case "Death Chime":
                        bool lastStanding = true;
                        int i = 0;

                        while (i < 5)
                        {
                            if (i != myAttack.target)
                            {
                                if (myMonster[i].HP != 0)
                                {
                                    lastStanding = false;
                                }
                            }

                            i++;
                        }

                        if (lastStanding)
                        {
                            myAttack.power = (int)Math.Floor(myAttack.power * 1.5);
                        }

                        break;
                }



                // Shadow clones multiply any action's power by 2.5, floored: 13 becomes 32, and a
                // power of 0 stays 0.
                if (myChar[mySys.currentTurn].EffectName[1] == "Penumbral Replication")
                {
                    myAttack.power = (int)Math.Floor(myAttack.power * 2.5);
                }

                // Damage loop for one enemy (1) or every living enemy (10). Status skills of type
                // "None" pass through with 0 damage, so their target checks still run.
                if (myAttack.posTarget == 1 || myAttack.posTarget == 10)
                {
                    bool check = false;
                    int i = 0;
                    hitDeath = 0;
                    smallestHit = 100000;
                    highestHit = 0;

                    if (myAttack.posTarget == 10)
                    {
                        while (myMonster[i].HP == 0 && i < 5)
                        {
                            i++;
                        }

                        myAttack.target = i;
                    }
                    
                    while (!check)
                    {

                        // Same defense step as on the enemy side, against the monster's TrueDef or
                        // TrueMDef.
                        switch (myAttack.type)
                        {
                            case "Physical":
                                damageDealt[i] = myAttack.power - myMonster[myAttack.target].TrueDef();
                                break;
                            case "Magical":
                                damageDealt[i] = myAttack.power - myMonster[myAttack.target].TrueMDef();
                                break;
                            case "Ignore Defense":
                                damageDealt[i] = myAttack.power;
                                break;
                        }

                        switch (myAttack.element)
                        {
                            case "Fire":
                                damageDealt[i] = (int)Math.Floor(damageDealt[i] * myMonster[myAttack.target].FireRes);
                                break;
                            case "Water":
                                damageDealt[i] = (int)Math.Floor(damageDealt[i] * myMonster[myAttack.target].WaterRes);
                                break;
                            case "Elec":
                                damageDealt[i] = (int)Math.Floor(damageDealt[i] * myMonster[myAttack.target].ElecRes);
                                // Power Chord adds its stored bonus after the resistance: a bonus
                                // of 0.5 turns 10 into 15.
                                if (myChar[mySys.currentTurn].EffectName[2] == "Power Chord")
                                {
                                    damageDealt[i] = (int)Math.Floor(damageDealt[i] * (1 + myChar[mySys.currentTurn].EffectPower[2]));
                                }
                                break;
                            case "Earth":
                                damageDealt[i] = (int)Math.Floor(damageDealt[i] * myMonster[myAttack.target].EarthRes);
                                break;
                            case "Light":
                                damageDealt[i] = (int)Math.Floor(damageDealt[i] * myMonster[myAttack.target].LightRes);

                                // Chosen One doubles light damage after the resistance is applied.
                                if (myChar[mySys.currentTurn].EffectName[1] == "Chosen One")
                                    damageDealt[i] = damageDealt[i] * 2;
                                break;
                            case "Dark":
                                damageDealt[i] = (int)Math.Floor(damageDealt[i] * myMonster[myAttack.target].DarkRes);

                                // Reward 2 doubles every dark hit, including the Endless Night
                                // one.
                                if (mySys.reward == 2)
                                {
                                    damageDealt[i] = damageDealt[i] * 2;
                                }

                                break;
                        }



                        // A cursed monster hit for damage takes ×1.5 and is marked 2. The
                        // single-target message step lifts the curse if it survives.
                        if (myMonster[myAttack.target].Curse != 0 && damageDealt[i] > 0)
                        {
                            damageDealt[i] = (int)Math.Floor(damageDealt[i] * 1.5);
                            myMonster[myAttack.target].Curse = 2;
                        }

                        if (damageDealt[i] < 0)
                        {
                            damageDealt[i] = 0;
                        }



                        myMonster[myAttack.target].LoseHP(damageDealt[i]);

                        // Same sleep mark as on the party side.
                        if (damageDealt[i] > 0)
                        {
                            if (myMonster[myAttack.target].Sleep != 0)
                            {
                                myMonster[myAttack.target].Sleep = 100;
                            }
                        }

                        if (myAttack.posTarget == 1)
                        {
                            check = true;
                        }
                        else if (myAttack.posTarget == 10)
                        {
                            // hitDeath counts the monsters left at 0 HP after this hit.
                            if (myMonster[i].HP == 0)
                            {
                                hitDeath++;
                            }

                            if (damageDealt[i] < smallestHit)
                            {
                                smallestHit = damageDealt[i];
                            }

                            if (damageDealt[i] > highestHit)
                            {
                                highestHit = damageDealt[i];
                            }

                            i++;

                            // Same walk as for allies, over slots 0-4; i reaching 5 ends the loop.
                            if (i < 4)
                            {
                                while (myMonster[i].HP == 0 && i < 4)
                                {
                                    i++;
                                }
                            }
                            
                            if (i == 4)
                            {
                                if (myMonster[4].HP == 0)
                                {
                                    i++;
                                }
                            }



                            myAttack.target = i;
                            
                            if (i >= 5)
                            {
                                check = true;
                            }
                                


                        }

                    }
                }

                // The clones stay through actions with 0 power, such as buffs, and are spent by
                // the first action that has power.
                if (myChar[mySys.currentTurn].EffectName[1] == "Penumbral Replication")
                {
                    if (myAttack.power != 0)
                    {
                        myChar[mySys.currentTurn].EffectName[1] = "";
                    }
                }

                // The cost is taken after the damage, and Arr! waives it. Affordability was
                // already checked when the skill was chosen.
                if (myChar[mySys.currentTurn].EffectName[2] != "Arr!")
                    myChar[mySys.currentTurn].LoseMP(myAttack.MPCost);

                switch (myAttack.name)
                {
                    
                    // Buffs raise a multiplier to 1.25 only if it is lower, so repeated use does
                    // not stack: 1.25 stays 1.25.
                    case "Braaains":
                        if (myChar[mySys.currentTurn].MagKaja < 1.25)
                        {
                            myChar[mySys.currentTurn].MagKaja = 1.25;
                        }
                        break;
                    // Set after the cost is taken, so every point of MP is gone.
                    case "Shadow Explosion":
                        myChar[mySys.currentTurn].MP = 0;
                        break;
                    case "Howl at the Moon":
                        for (int i = 0; i < 4; i++)
                        {
                            if (myChar[i].StrKaja < 1.25)
                            {
                                myChar[i].StrKaja = 1.25;
                            }

                            if (myChar[i].DefKaja < 1.25)
                            {
                                myChar[i].DefKaja = 1.25;
                            }
                        }


                        break;
                    case "Night Breeze":
                        for (int i = 0; i < 4; i++)
                        {
                            if (myChar[i].AgiKaja < 1.25)
                            {
                                myChar[i].AgiKaja = 1.25;
                            }
                        }

                        break;
                    case "Boy Band Ditty":
                        for (int i = 0; i < 4; i++)
                        {
                            if (myChar[i].AgiKaja < 1.25)
                            {
                                myChar[i].AgiKaja = 1.25;
                            }
                        }
                        break;
                    case "Heavy Metal Anthem":
                        for (int i = 0; i < 4; i++)
                        {
                            if (myChar[i].StrKaja < 1.25)
                            {
                                myChar[i].StrKaja = 1.25;
                            }

                            if (myChar[i].DefKaja < 1.25)
                            {
                                myChar[i].DefKaja = 1.25;
                            }
                        }
                        break;
                    case "Prog Rock Madrigal":
                        for (int i = 0; i < 4; i++)
                        {
                            if (myChar[i].MagKaja < 1.25)
                            {
                                myChar[i].MagKaja = 1.25;
                            }

                            if (myChar[i].MDefKaja < 1.25)
                            {
                                myChar[i].MDefKaja = 1.25;
                            }
                        }
                        break;


                    // Curse 1: the next damaging hit on this monster deals 1.5 times, after which
                    // the message step lifts the curse.
                    case "Extinguish Life":
                        myMonster[myAttack.target].Curse = 1;
                        break;
                    // Debuffs lower a multiplier to 0.75 only if it is higher, so a monster
                    // already at 0.75 is unchanged.
                    case "Hopelessness":
                        if (myMonster[myAttack.target].StrKaja > .75)
                        {
                            myMonster[myAttack.target].StrKaja = .75;
                        }

                        if (myMonster[myAttack.target].MagKaja > .75)
                        {
                            myMonster[myAttack.target].MagKaja = .75;
                        }

                        if (myMonster[myAttack.target].AgiKaja > .75)
                        {
                            myMonster[myAttack.target].AgiKaja = .75;
                        }

                        if (myMonster[myAttack.target].DefKaja > .75)
                        {
                            myMonster[myAttack.target].DefKaja = .75;
                        }

                        if (myMonster[myAttack.target].MDefKaja > .75)
                        {
                            myMonster[myAttack.target].MDefKaja = .75;
                        }
                        break;

                    case "Drowsy":
                        for (int i = 0; i < 5; i++)
                        {
                            if (myMonster[i].AgiKaja > .75)
                            {
                                myMonster[i].AgiKaja = .75;
                            }
                        }
                        break;

                    // Half of MaxMP in integer math: 30 gives 15, on top of what was left after
                    // the cost.
                    case "Blood Transfusion":
                        myChar[mySys.currentTurn].GainMP(myChar[mySys.currentTurn].MaxMP / 2);
                        break;

                    // Charm lands only when CharmRes is not 0; the same rule holds for StunRes,
                    // SleepRes and PoisonRes below.
                    case "Charm":
                        if (myMonster[myAttack.target].CharmRes != 0)
                        {
                            myMonster[myAttack.target].Charm = 1;
                        }
                        break;
                    case "Shobo Strike":
                        if (myMonster[myAttack.target].StunRes != 0)
                        {
                            myMonster[myAttack.target].Stun = 1;
                        }
                        break;
                    case "Restless Dreams":
                        if (myMonster[myAttack.target].SleepRes != 0)
                        {
                            myMonster[myAttack.target].Sleep = 2;
                        }
                        break;
                    // Poison becomes the bite's damage if that is higher: a hit of 9 on a monster
                    // with Poison 4 sets 9, which is lost again on each of its turns.
                    case "Frothing Bite":
                        if (myMonster[myAttack.target].PoisonRes != 0)
                        {
                            if (damageDealt[0] > myMonster[myAttack.target].Poison)
                                myMonster[myAttack.target].Poison = damageDealt[0];
                        }
                        break;
                    // Each living monster that can be poisoned takes its own hit as poison, read
                    // from its slot in damageDealt.
                    case "Wolf Pack":
                        for (int i = 0; i < 5; i++)
                        {
                            if (myMonster[i].PoisonRes != 0 && myMonster[i].HP != 0)
                            {
                                if (damageDealt[i] > myMonster[i].Poison)
                                {
                                    myMonster[i].Poison = damageDealt[i];
                                }
                            }
                        }
                        break;
                    case "Penumbral Replication":
                        myChar[mySys.currentTurn].EffectName[1] = "Penumbral Replication";
                        break;
                    case "Arr!":
                        myChar[mySys.currentTurn].EffectName[2] = "Arr!";
                        break;
                    // Corruption raises dark weakness in steps: below 1 goes to 1, and 1 or more
                    // goes to 2. Example: 0.5 becomes 1, then 2.
                    case "Corruption":
                        if (myMonster[myAttack.target].DarkRes < 1)
                        {
                            myMonster[myAttack.target].DarkRes = 1;
                        }
                        else
                        {
                            myMonster[myAttack.target].DarkRes = 2;
                        }
                        break;
                    // Kept until Battle Victory clears it; each round's opening step hits every
                    // enemy with this power.
                    case "Endless Night":
                        mySys.endlessnight = myAttack.power;
                        break;
                    // Penumbral Replication, Summon Groupie and Chosen One share EffectName[1],
                    // and Arr! and Power Chord share [2]; each comes from a different ally's
                    // menus.
                    case "Summon Groupie":
                        myChar[mySys.currentTurn].EffectName[1] = "Summon Groupie";
                        break;
                    case "Sign Autograph":
                        myChar[myAttack.target].EffectName[0] = "Fan";
                        break;
                    case "Star Presence":
                        for (int i = 0; i < 4; i++)
                        {
                            myChar[i].EffectName[0] = "Fan";
                        }
                        break;
                    // 3 counts the actions the ally takes with Jam Session included; the closing
                    // switch counts it down.
                    case "Jam Session":
                        myChar[mySys.currentTurn].EffectName[3] = "Jam Session";
                        myChar[mySys.currentTurn].EffectPower[3] = 3;
                        break;
                    // Each use adds 0.25, up to 1: the fourth use reaches 1, which doubles
                    // electric damage.
                    case "Power Chord":
                        myChar[mySys.currentTurn].EffectName[2] = "Power Chord";
                        myChar[mySys.currentTurn].EffectPower[2] = myChar[mySys.currentTurn].EffectPower[2] + .25;
                        if (myChar[mySys.currentTurn].EffectPower[2] > 1)
                            myChar[mySys.currentTurn].EffectPower[2] = 1;
                        break;
                    case "Chosen One":
                        myChar[mySys.currentTurn].EffectName[1] = "Chosen One";
                        myChar[mySys.currentTurn].DarkRes = .5;
                        break;

                }

                // After the message, "ResultsX" goes to "Subtract", unless Jam Session or End
                // Night change that in the closing switch.
                mySys.BattleMode = "ResultsX";
                mySys.page = 0;
                string friendMessage = "";

                // Single target: the wake text is set first, a defeat overrides it, and otherwise
                // a used curse is lifted and reported.
                if (myAttack.posTarget == 1)
                {
                    if (myMonster[myAttack.target].Sleep == 100)
                    {
                        myMonster[myAttack.target].Sleep = 0;
                        friendMessage = myMonster[myAttack.target].The + " wakes up.";
                    }
                        if (myMonster[myAttack.target].HP == 0)
                    {
                        friendMessage = myMonster[myAttack.target].The + " is defeated.";
                    }
                    else
                    {
                        if (myMonster[myAttack.target].Curse == 2)
                        {
                            friendMessage = myMonster[myAttack.target].The + " is no longer vulnerable.";
                            myMonster[myAttack.target].Curse = 0;
                        }
                    }
                }

                if (myAttack.posTarget == 10)
                {
                    // All five monster slots are checked; any woken sleeper gives the same line.
                    for (int i = 0; i < 5; i++)
                    {
                        if (myMonster[i].Sleep == 100)
                        {
                            myMonster[i].Sleep = 0;
                            friendMessage = "The attack wakes the enemies!";
                        }
                    }

                    if (hitDeath == 1)
                    {
                        if (friendMessage != "")
                        {
                            friendMessage = "The attack wakes the enemies! One enemy is defeated.";
                        }
                        else
                        {
                            friendMessage = "One enemy is defeated.";
                        }
                    }

                    if (hitDeath > 1)
                    {
                        if (friendMessage != "")
                        {
                            friendMessage = "The attack wakes the enemies! " + Convert.ToString(hitDeath) + " enemies are defeated.";
                        }
                        else
                        {
                            friendMessage = Convert.ToString(hitDeath) + " enemies are defeated.";
                        }
                    }
                }

                switch (myAttack.name)
                {
                    
                    case "Attack":

                        // With reward 5, Attack hits every enemy, so the range text is used.
                        if (myAttack.posTarget == 1)
                        {
                           myTextBox.Change(myChar[mySys.currentTurn].name + " attacks " + myMonster[myAttack.target].the + " for " + Convert.ToString(damageDealt[0]) + "HP of damage.", friendMessage);
                        }
                        else
                        {
                            if (smallestHit != highestHit)
                            {
                                myTextBox.Change(myChar[mySys.currentTurn].name + " attacks the enemy party.", "The enemies take " + smallestHit + "-" + highestHit + "HP of damage.", friendMessage);
                            }
                            else
                            {
                                myTextBox.Change(myChar[mySys.currentTurn].name + " attacks the enemy party.", "The enemies take " + smallestHit + "HP of damage.", friendMessage);
                            }
                        }
                        break;

                    case "Braaains":

                        myTextBox.Change(myChar[mySys.currentTurn].name + " taps into her inner zombie.  Mmm...braaains!", myChar[mySys.currentTurn].name + " attacks " + myMonster[myAttack.target].the + " with all her might for " + Convert.ToString(damageDealt[0]) + "HP of damage.", myChar[mySys.currentTurn].name + "'s magic is up 25%.", friendMessage);
                        break;

                    case "Bury Alive":
                        myTextBox.Change(myMonster[myAttack.target].the + " is buried under a pile of earth that appeared out of nowhere! ", myMonster[myAttack.target].The + " takes " + Convert.ToString(damageDealt[0]) + "HP of damage.", friendMessage);
                        break;

                    case "Howl at the Moon":
                        myTextBox.Change(myChar[mySys.currentTurn].name + " gives into her primal instincts and howls at the moon. The sound encourages her allies.", "All party members' strength & defense is up 25%.");
                        break;

                    case "Blood Transfusion":
                        myTextBox.Change(myChar[mySys.currentTurn].name + " drains blood from " + myMonster[myAttack.target].the + " with a giant hypodermic needle. ", myMonster[myAttack.target].The + " takes " + Convert.ToString(damageDealt[0]) + "HP of damage & Molly regains half o her MP.", friendMessage);
                        break;

                    case "Charm":
                        myTextBox.Change(myChar[mySys.currentTurn].name + " charms " + myMonster[myAttack.target].the + ". ", myMonster[myAttack.target].The + " turns on its allies!");
                        break;

                    case "Frothing Bite":
                        // Poison is read after it was set, so the text says poisoned only when it
                        // took hold.
                        if (myMonster[myAttack.target].Poison != 0)
                        {
                            myTextBox.Change(myChar[mySys.currentTurn].name + "'s mouth begins to foam. Molly has rabies!",  "Molly attacks " + myMonster[myAttack.target].the + " for " + Convert.ToString(damageDealt[0]) + "HP of damage. " + myMonster[myAttack.target].The + " is poisoned!", friendMessage);
                        }
                        else
                        {
                            myTextBox.Change(myChar[mySys.currentTurn].name + "'s mouth begins to foam. Molly has rabies!", "Molly attacks " + myMonster[myAttack.target].the + " for " + Convert.ToString(damageDealt[0]) + "HP of damage.", friendMessage);
                        }
                        break;

                    case "Holy Light":
                        myTextBox.Change(myChar[mySys.currentTurn].name + " calls upon the heavens to vanquish evil with the burning light of justice. ", "The holy light hurts " + myMonster[myAttack.target].the + " for " + Convert.ToString(damageDealt[0]) + "HP of damage. ", friendMessage);
                        break;

                    case "Mob Mentality":
                        if (smallestHit != highestHit)
                        {
                            myTextBox.Change(myChar[mySys.currentTurn].name + " summons a horde of zombies to attack the enemies!", "The enemies take " + smallestHit + "-" + highestHit + "HP of damage.", friendMessage);
                        }
                        else
                        {
                            myTextBox.Change(myChar[mySys.currentTurn].name + " summons a horde of zombies to attack the enemies!", "The enemies take " + smallestHit + "HP of damage.", friendMessage);
                        }
                        break;

                    case "Batter Up":
                        myTextBox.Change(myChar[mySys.currentTurn].name + " pulls out a baseball bat and begins to sparkle (as vampires do). She swings and hits!", "Molly attacks " + myMonster[myAttack.target].the + " for " + Convert.ToString(damageDealt[0]) + "HP of damage. ", friendMessage);

                        break;

                    case "Wolf Pack":
                        // Counts every monster with Poison, including any poisoned before this
                        // attack.
                        int numberPoison = 0;

                        for (int i = 0; i < 5; i++)
                        {
                            if (myMonster[i].Poison != 0)
                            {
                                numberPoison++;
                            }
                        }

                        if (smallestHit != highestHit)
                        {
                            if (numberPoison != 1)
                            {
                                myTextBox.Change(myChar[mySys.currentTurn].name + " summons a pack of rabies infested wolves to attack the enemies!", "The enemies take " + smallestHit + "-" + highestHit + "HP of damage.", Convert.ToString(numberPoison) + " enemies are poisoned.", friendMessage);
                            }
                            else
                            {
                                myTextBox.Change(myChar[mySys.currentTurn].name + " summons a pack of rabies infested wolves to attack the enemies!", "The enemies take " + smallestHit + "-" + highestHit + "HP of damage.", "One enemy is poisoned.", friendMessage);
                            }
                            
                        }
                        else
                        {
                            if (numberPoison != 1)
                            {
                                myTextBox.Change(myChar[mySys.currentTurn].name + " summons a pack of rabies infested wolves to attack the enemies!", "The enemies take " + smallestHit + "HP of damage.", Convert.ToString(numberPoison) + " enemies are poisoned.", friendMessage);
                            }
                            else
                            {
                                myTextBox.Change(myChar[mySys.currentTurn].name + " summons a pack of rabies infested wolves to attack the enemies!", "The enemies take " + smallestHit + "HP of damage.", "One enemy is poisoned.", friendMessage);
                            }
                        }
                        break;

                    case "Divine Retribution":
                        if (smallestHit != highestHit)
                        {
                            myTextBox.Change(myChar[mySys.currentTurn].name + " calls upon the heavens to vanquish evil with the burning light of justice.", "The holy light engulfs the entire enemy party and deals " + smallestHit + "-" + highestHit + "HP of damage.", friendMessage);
                        }
                        else
                        {
                            myTextBox.Change(myChar[mySys.currentTurn].name + " calls upon the heavens to vanquish evil with the burning light of justice.", "The holy light engulfs the entire enemy party and deals " + smallestHit + "HP of damage.", friendMessage);
                        }
                        break;

                    case "Chosen One":
                        myTextBox.Change(myChar[mySys.currentTurn].name + "'s true power is revealed!", "Molly gains defense against darkness attacks!  Molly's light attacks deal double damage!");
                        break;

                    case "Assassinate":
                        myTextBox.Change(myChar[mySys.currentTurn].name + " moved so quickly that it was like she teleported!", myChar[mySys.currentTurn].name + " attacked " + myMonster[myAttack.target].the + " from behind for " + Convert.ToString(damageDealt[0]) + "HP of damage.", friendMessage);
                        break;

                    case "Walk the Plank":
                        myTextBox.Change(myChar[mySys.currentTurn].name + " uses her pirate magic to create an illusion. " + myMonster[myAttack.target].The + " believes that it's on a pirate ship being forced to walk off the plank into shark infested waters.", "The trauma of the experience deals " + Convert.ToString(damageDealt[0]) + "HP of damage to " + myMonster[myAttack.target].the + ".", friendMessage);
                        break;

                    case "Night Breeze":
                        myTextBox.Change("The cool night breeze refreshes the party.", "All party members' agility is up 25%.");
                        break;

                    case "Molotov Rum":
                        if (smallestHit != highestHit)
                        {
                            myTextBox.Change(myChar[mySys.currentTurn].name + " tosses a molotov rum explosive at the enemies.", "The explosion deals " + smallestHit + "-" + highestHit + "HP of damage to the enemy party.", friendMessage);
                        }
                        else
                        {
                            myTextBox.Change(myChar[mySys.currentTurn].name + " tosses a molotov rum explosive at the enemies.", "The explosion deals " + smallestHit + "HP of damage to the enemy party.", friendMessage);
                        }
                        break;

                    case "Shobo Strike":
                        if (myMonster[myAttack.target].Stun != 0)
                        {
                            myTextBox.Change(myChar[mySys.currentTurn].name + " attacks " + myMonster[myAttack.target].the + "'s pressure points.", myMonster[myAttack.target].The + " takes " + Convert.ToString(damageDealt[0]) + "HP of damage. " + myMonster[myAttack.target].The + " is stunned.", friendMessage);
                        }
                        else
                        {
                            myTextBox.Change(myChar[mySys.currentTurn].name + " attacks " + myMonster[myAttack.target].the + "'s pressure points.", myMonster[myAttack.target].The + " takes " + Convert.ToString(damageDealt[0]) + "HP of damage. ", friendMessage);
                        }
                        break;
                    case "Ninja Stars":
                        if (smallestHit != highestHit)
                        {
                            myTextBox.Change(myChar[mySys.currentTurn].name + " hurls a seemingly endless stream of ninja stars at the enemies.", "The enemies take " + smallestHit + "-" + highestHit + "HP of damage.", friendMessage);
                        }
                        else
                        {
                            myTextBox.Change(myChar[mySys.currentTurn].name + " hurls a seemingly endless stream of ninja stars at the enemies.", "The enemies take " + smallestHit + "HP of damage.", friendMessage);
                        }
                        break;
                    case "Flintlock Pistol":
                        myTextBox.Change(myChar[mySys.currentTurn].name + " pulls out a flintlock pistol and shoots " + myMonster[myAttack.target].the + ".", myMonster[myAttack.target].The + " takes " + Convert.ToString(damageDealt[0]) + "HP of damage. ", friendMessage);
                        break;
                    case "Penumbral Replication":
                        myTextBox.Change(myChar[mySys.currentTurn].name + " creates dozens of shadow clones.", "Umiko's shadow clones will attack whenever Umiko is hit by a single target attack.");
                        break;
                    case "Arr!":
                        myTextBox.Change("Arr!", myChar[mySys.currentTurn].name + " can now use skills without losing MP.");
                        break;

                    case "Extinguish Life":
                        myTextBox.Change(myChar[mySys.currentTurn].name + " casts Extinguish Life. Darkness surrounded " + myMonster[myAttack.target].the + " draining its will to live. ", myMonster[myAttack.target].The + " took " + Convert.ToString(damageDealt[0]) + "HP of damage.");
                        break;
                    case "Restless Dreams":
                        // Sleep is set only if the spell took hold, so 0 here means the SleepRes
                        // test failed.
                        if (myMonster[myAttack.target].Sleep != 0)
                        {
                            myTextBox.Change(myChar[mySys.currentTurn].name + " casts Restless Dreams.", myMonster[myAttack.target].The + " falls asleep.");
                        }

                        else
                        {
                            myTextBox.Change(myChar[mySys.currentTurn].name + " casts Restless Dreams.", myMonster[myAttack.target].The + " is immune to sleep spells.");
                        }
                        break;
                    case "Drowsy":
                        myTextBox.Change(myChar[mySys.currentTurn].name + " casts Drowsy. The enemies start to feel sluggish and tired.", "All enemies' agility is down 25%.");
                        break;

                    case "Death Chime":
                        myTextBox.Change(myChar[mySys.currentTurn].name + " casts Death Chime. The ominous sound of the bell of death rings through the air.", myMonster[myAttack.target].The + " takes " + Convert.ToString(damageDealt[0]) + "HP of damage. ", friendMessage);
                        break;
                    case "Hopelessness":
                        myTextBox.Change(myChar[mySys.currentTurn].name + " casts Hopelesness. " + myMonster[myAttack.target].The + " is filled with despair.", myMonster[myAttack.target].The + "'s stats are all down 25%.");
                        break;
                    case "Shadow Explosion":
                        if (smallestHit != highestHit)
                        {
                            myTextBox.Change(myChar[mySys.currentTurn].name + " casts Shadow Explosion. A massive wave of darkness strikes all enemies.", "The enemies take " + smallestHit + "-" + highestHit + "HP of damage.", myChar[mySys.currentTurn].name + "'s MP drops to 0.", friendMessage);
                        }
                        else
                        {
                            myTextBox.Change(myChar[mySys.currentTurn].name + " casts Shadow Explosion. A massive wave of darkness strikes all enemies.", "The enemies take " + smallestHit + "HP of damage.", myChar[mySys.currentTurn].name + "'s MP drops to 0.", friendMessage);
                        }
                        break;
                    case "Waves of Darkness":
                        if (smallestHit != highestHit)
                        {
                            myTextBox.Change(myChar[mySys.currentTurn].name + " casts Waves of Darkness. A wave of darkness strikes all enemies.", "The enemies take " + smallestHit + "-" + highestHit + "HP of damage.", friendMessage);
                        }
                        else
                        {
                            myTextBox.Change(myChar[mySys.currentTurn].name + " casts Waves of Darkness. A wave of darkness strikes all enemies.", "The enemies take " + smallestHit + "HP of damage.", friendMessage);
                        }
                        break;
                    case "Corruption":
                        myTextBox.Change(myChar[mySys.currentTurn].name + " casts Corruption.",  myMonster[myAttack.target].The + "'s resistance to darkness weakens.");
                        break;
                    case "Endless Night":
                        myTextBox.Change(myChar[mySys.currentTurn].name + " casts Endless Night.", "Waves of darkness will hit the enemies at the beginning of each turn.");
                        break;
                    // The Endless Night hit at a round's start, with the same range rule.
                    case "End Night":
                        if (smallestHit != highestHit)
                        {
                            myTextBox.Change("Waves of darkness assault the enemies at the beginning of the round.", "The enemies take " + smallestHit + "-" + highestHit + "HP of damage.", friendMessage);
                        }
                        else
                        {
                            myTextBox.Change("Waves of darkness assault the enemies at the beginning of the round.", "The enemies take " + smallestHit + "HP of damage.", friendMessage);
                        }
                        break;

                    case "Summon Groupie":
                        myTextBox.Change(myChar[mySys.currentTurn].name + " calls for help. A crazed screaming fangirl appears out of nowhere!", "Damage will be reduced the next time that " + myChar[mySys.currentTurn].name + " takes damage.");
                        break;

                    case "Electric Guitar":
                        myTextBox.Change(myChar[mySys.currentTurn].name + " shoots electricity out of his guitar.", myMonster[myAttack.target].The + " takes " + Convert.ToString(damageDealt[0]) + "HP of damage. ", friendMessage);
                        break;

                    case "Guitar Smash":
                        myTextBox.Change(myChar[mySys.currentTurn].name + " lights his guitar on fire and then smashes it into smithereens over an enemy's head.  Luckily, Sleet always carries a spare.", myMonster[myAttack.target].The + " takes " + Convert.ToString(damageDealt[0]) + "HP of damage. ", friendMessage);
                        break;

                    case "Jam Session":
                        myTextBox.Change(myChar[mySys.currentTurn].name + " has an inpromptu jam session.", myChar[mySys.currentTurn].name + " gets 2 more turns to act this round.");
                        break;

                    case "Boy Band Ditty":
                        myTextBox.Change(myChar[mySys.currentTurn].name + " sings a popular boy band ditty while dancing around like a fool. His allies are amused.", "All party members' agility is up 25%.");
                        break;
                    case "Heavy Metal Anthem":
                        myTextBox.Change(myChar[mySys.currentTurn].name + " screeches out a heavy metal anthem. His allies are pumped up and ready to fight.", "All party members' strength and defense are up 25%.");
                        break;
                    case "Prog Rock Madrigal":
                        myTextBox.Change(myChar[mySys.currentTurn].name + " sings a pretentious song that makes no sense. His allies strain their brains trying to understand the meaning.", "All party members' magic and magic defense defense are up 25%.");
                        break;
                    case "Sign Autograph":
                        myTextBox.Change(myChar[mySys.currentTurn].name + " signs an autograph for " + myChar[myAttack.target].name + ". The thought of selling the autograph online fills " + myChar[myAttack.target].name + " with enthusiasm.", myChar[myAttack.target].name + " is happy (all stats are boosted).");
                        break;
                    case "Star Presence":
                        myTextBox.Change(myChar[mySys.currentTurn].name + "'s eyes begin to sparkle & some totally awesome theme music begins to play. Everyone is filled with the joy of the concert.", "All allies are happy (all stats are boosted).");
                        break;
                    case "Windmill":
                        if (smallestHit != highestHit)
                        {
                            myTextBox.Change(myChar[mySys.currentTurn].name + " spins his arm in a circle while strumming his guitar.  Electricity begins to shoot out in all directions.", "The enemies take " + smallestHit + "-" + highestHit + "HP of damage.", friendMessage);
                        }
                        else
                        {
                            myTextBox.Change(myChar[mySys.currentTurn].name + " spins his arm in a circle while strumming his guitar.  Electricity begins to shoot out in all directions.", "The enemies take " + smallestHit + "HP of damage.", friendMessage);
                        }
                        break;
                    case "Power Chord":
                        // EffectPower 0.5 shows as "50%".
                        myTextBox.Change(myChar[mySys.currentTurn].name + " plays an awesome chord on his guitar. Sleet gets a bonus to his electricity damage.", "Electricity attacks boosted by " + Convert.ToString(myChar[mySys.currentTurn].EffectPower[2] * 100) + "%.");
                        break;

                    

                }

                LetsMessage();
            }

            // Runs on the call after the victory message. It clears the queue and every ally's
            // multipliers, statuses and effects, ends Endless Night, records the battle as won and
            // builds the list of battles left.
            if (mySys.BattleMode == "Battle Victory")
            {
                string[] fightArray = new string[6];
                int i;
                int fightArrayTracker = 0;
                for (i = 0; i < 6; i++)
                {
                    fightArray[i] = "";
                }

                for (i = 0; i < 9; i++)
                {
                    mySys.turn[i] = 1000;
                }

                for (i = 0; i < 4; i++)
                {
                    myChar[i].StrKaja = 1;
                    myChar[i].MagKaja = 1;
                    myChar[i].AgiKaja = 1;
                    myChar[i].DefKaja = 1;
                    myChar[i].MDefKaja = 1;
                    myChar[i].Poison = 0;
                    myChar[i].Sleep = 0;
                    myChar[i].Stun = 0;
                    myChar[i].Charm = 0;
                    myChar[i].Curse = 0;

                    for (int j = 0; j < 4; j++)
                    {
                        myChar[i].EffectName[j] = "";
                        myChar[i].EffectPower[j] = 0;
                    }
                }

                // Cleared so the next battle does not open with an Endless Night hit.
                mySys.endlessnight = 0;

                mySys.currentTurn = 0;
                myBattle[mySys.whichBattle].completed = true;
                // The won battle's reward applies to the next battle, starting at its round 0.
                mySys.reward = myBattle[mySys.whichBattle].reward;
                mySys.page = 1;

                // Battles not yet won are listed in order A to E, then Boss. At least one battle
                // is won by now, so at most five names remain, the most the switch below handles.
                if (!myBattle[0].completed)
                {
                    fightArray[fightArrayTracker] = "Battle A";
                    fightArrayTracker++;
                }
                if (!myBattle[1].completed)
                {
                    fightArray[fightArrayTracker] = "Battle B";
                    fightArrayTracker++;
                }
                if (!myBattle[2].completed)
                {
                    fightArray[fightArrayTracker] = "Battle C";
                    fightArrayTracker++;
                }
                if (!myBattle[3].completed)
                {
                    fightArray[fightArrayTracker] = "Battle D";
                    fightArrayTracker++;
                }
                if (!myBattle[4].completed)
                {
                    fightArray[fightArrayTracker] = "Battle E";
                    fightArrayTracker++;
                }
                if (!myBattle[5].completed)
                {
                    fightArray[fightArrayTracker] = "Boss Battle";
                    fightArrayTracker++;
                }

                myMenu[mySys.whichmenu].Reset();

                switch (fightArrayTracker)
                {
                    case 1:
                        myMenu[mySys.whichmenu].UpDown(fightArray[0]);
                        break;
                    case 2:
                        myMenu[mySys.whichmenu].UpDown(fightArray[0], fightArray[1]);
                        break;
                    case 3:
                        myMenu[mySys.whichmenu].UpDown(fightArray[0], fightArray[1], fightArray[2]);
                        break;
                    case 4:
                        myMenu[mySys.whichmenu].UpDown(fightArray[0], fightArray[1], fightArray[2], fightArray[3]);
                        break;
                    case 5:
                        myMenu[mySys.whichmenu].UpDown(fightArray[0], fightArray[1], fightArray[2], fightArray[3], fightArray[4]);
                        break;
                }

                // "Choose Battle" sends UpdateGame to the battle-choice branch; with nothing left,
                // "Win" shows the ending instead.
                mySys.subMode = "Choose Battle";

                if (fightArrayTracker == 0)
                {
                    mySys.subMode = "Win";
                    mySys.initialize = 1;
                }
            }



            // The closing step for every message: the flags and the box are cleared, then the next
            // mode is picked from the one that posted the message.
            if (mySys.finishMessage == 1)
            {
                mySys.page++;
                mySys.finishMessage = 0;
                mySys.message = 0;
                myTextBox.ResetBox();


                switch (mySys.BattleMode)
                {
                    // After the round message the turns begin, unless Endless Night is in force
                    // and a monster still stands; then the End Night hit is resolved in "Results"
                    // on the next call.
                    case "Round Start":
                        mySys.BattleMode = "Flow";

                        if (mySys.endlessnight != 0)
                        {
                            bool enemiesDefeated = false;

                            if (myMonster[0].HP == 0 && myMonster[1].HP == 0 && myMonster[2].HP == 0 && myMonster[3].HP == 0 && myMonster[4].HP == 0)
                            {
                                enemiesDefeated = true;
                            }

                            if (!enemiesDefeated)
                            {

                                myAttack.SetUp("End Night", 10, "Magical", "Dark", mySys.endlessnight, 0);

                                mySys.BattleMode = "Results";

                                // Results reads the acting ally's effects and takes its MP, so a
                                // real ally slot is needed; 2 is the ally whose Darkness Skills
                                // offer Endless Night.
                                mySys.currentTurn = 2;

                            }
                        }
                        break;
                    // "Battle Victory" runs on the next call, and the round check stays off for
                    // it.
                    case "Battle Win":
                        mySys.BattleMode = "Battle Victory";
                        break;

                    case "Testing":
                        mySys.BattleMode = "Subtract";
                        break;
                    case "EStatusEffect":
                        mySys.BattleMode = "Subtract";
                        break;
                    case "AStatusEffect":
                        mySys.BattleMode = "Subtract";
                        break;
                    // Jam Session count: 3 to 2 and 2 to 1 return "Flow" without "Subtract", so
                    // the same ally acts again; 1 to 0 clears the effect and passes the turn,
                    // three actions in all.
                    case "ResultsX":
                        mySys.BattleMode = "Subtract";

                        if (myChar[mySys.currentTurn].EffectName[3] == "Jam Session")
                        {
                            myChar[mySys.currentTurn].EffectPower[3]--;

                            if (myChar[mySys.currentTurn].EffectPower[3] == 0)
                            {
                                mySys.BattleMode = "Subtract";
                                myChar[mySys.currentTurn].EffectName[3] = "";
                            }
                            else
                            {
                                mySys.BattleMode = "Flow";
                            }
                        }

                        // The End Night hit takes no turn, so "Flow" next finds the round's first
                        // actor.
                        if (myAttack.name == "End Night")
                        {
                            myAttack.Reset();
                            mySys.BattleMode = "Flow";
                        }

                        break;
                    case "EResultsX":
                        mySys.BattleMode = "Subtract";
                        break;
                    // Returns to the same turn with initialize 1, so the revived ally picks an
                    // action.
                    case "Revival":
                        mySys.BattleMode = "Player Control";
                        mySys.initialize = 1;
                        break;
                    // Returns to the same monster's turn after the poison tick.
                    case "EPoison":
                        mySys.BattleMode = "Enemy Control";
                        mySys.initialize = 1;
                        break;
                    // Returns to the same ally's turn after the poison tick: a survivor gets the
                    // menu, and a fallen ally gets the Revive offer.
                    case "APoison":
                        mySys.BattleMode = "Player Control";
                        mySys.initialize = 1;
                        break;
                    // There is no Subtract here, so the slot still at 1 keeps the turn and its
                    // menu is rebuilt. "Flow" is skipped, so poison ticks once a turn.
                    case "FlowX":
                        mySys.BattleMode = "Player Control";
                        mySys.initialize = 1;
                        break;
                }
            }
        }//BattleEngine
        #endregion //BattleEngine
    }
    #endregion //class Game1
}//namespace Molly_the_Were_Zompire_RPG
