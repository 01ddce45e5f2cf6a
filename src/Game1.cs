/*
 * Runs a side-view game in which the player walks, jumps and fires one shot at a time at balls
 * that fly in from the right toward a shell on the left; after 35 balls are shot down, a boss
 * walks toward the shell instead. LoadContent builds the menu and the fixed rectangles. Update
 * reads menu input every frame and, once GameStarted is set, advances the player, ball, shot, boss
 * and damage through the shared fields. Draw always paints the menu and texts, then covers them
 * with the game scene while a round runs. ResetAll restores a round, and Guardar and Cargar write
 * and read ten of its values in partida.txt.
 */
using System;
using System.Globalization;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
namespace MyFirstGame
{
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        const int FRAMES = 20; //The numbers of frames in sprite sheet
        const int FRAMESPERSEC = 10; //Playback speed
        /// <summary>
        /// Set when a ball touches either shell hitbox; while it is set, the shell shows its hit
        /// texture until the percent timer runs out.
        /// </summary>
        bool isHit = false;
        /// <summary>
        /// Lane index from the last ball respawn; if a new draw equals it, no lane branch runs and
        /// the ball keeps its previous Y.
        /// </summary>
        int anterior = 0;

        Texture2D BossHPBar;
        Texture2D BossHPBarFiller;

        SpriteFont HPBossText;
        Vector2 HPBossTextVec;

        //Boss HP Bar and filler will be the names
        Rectangle BossHPBarRec;
        /// <summary>
        /// Its width is recomputed from BossHP during the boss phase and in Cargar, and is 100 px
        /// at full health.
        /// </summary>
        Rectangle BossHPBarFillerRec;

        //Menu
        SpriteFont Controles;
        Vector2 vecControles;
        //

        private GraphicsDeviceManager graphics;
        private SpriteBatch spriteBatch;
        private Texture2D Back;
        private Texture2D myTexture;

        private Random rnd = new Random();
        private Texture2D myTextureDown;
        private Texture2D Ball;
        private Texture2D myTextureR;
        private Texture2D myTextureDownR;
        private Vector2 charpos;
        private Rectangle myRectangle;

        private bool isOnMenu = true;
        private bool GameStarted = false;
        private bool GameisWin = false;

        Rectangle BackRectangle;
        Rectangle BallRectangle;
        /// <summary>
        /// Ground-level start of the player; ResetAll puts the player back here and the idle shot
        /// at this point plus (25, 15).
        /// </summary>
        private int PosY = 435;
        private int PosX = 0;
        /// <summary>
        /// Cleared once 35 balls are destroyed, so the ball stops moving and stays parked during
        /// the boss phase; Cargar recomputes it from the loaded count.
        /// </summary>
        private bool permitirmovbala = true;


        /// <summary>
        /// Requests a respawn: when it is set, the next Update moves the ball back to X 800, picks
        /// a lane and clears it again.
        /// </summary>
        private bool ballisdestroy = false;

        //Shoot position
        private int PosXShot = 25;
        /// <summary>
        /// Equals the player start (0, 435) plus the (25, 15) offset that the idle shot keeps
        /// everywhere else.
        /// </summary>
        private int PosYShot = 450;
        //

        //Early game speed
        private int velocidad = 3;
        //


        private int gravedad = 5;
        /// <summary>
        /// Set by Space and cleared on landing; while it is set, each Update applies jumpspeed and
        /// gravity instead of reading Space.
        /// </summary>
        private bool onAir = false;
        /// <summary>
        /// While crouching, the left and right keys move nothing.
        /// </summary>
        private bool isDown = false;
        /// <summary>
        /// Walk animation counters: each held frame adds 0.3, each whole number passed selects the
        /// next frame image, past 10 the counter wraps to 1, and releasing the key resets it to 0.
        /// </summary>
        private float movimiento = 0.0f;
        private float movimientoAtras = 0.0f;
        //

        private bool posicion = true; //If posicion == true then the character move to the right else to the left

        /// <summary>
        /// Vertical speed in pixels per frame, where negative means up; a jump starts at -14.
        /// </summary>
        private float jumpspeed = 0.0f;
        private Texture2D HPBar;

        //HP
        private Rectangle HPRec;
        //

        private Texture2D GameOver;
        private Rectangle GameOverRec;

        private bool EnAire = false;


        private float score = 0;
        private int randomscore = 0;

        private bool BallisActive = true;
        private int HP = 0;
        private Texture2D HPCur;
        /// <summary>
        /// Player HP is kept as this filler's width: 91 px when full, reduced by ball contact, and
        /// the round ends at 0 or below.
        /// </summary>
        private Rectangle HPCurRec;
        private SpriteFont Verdana;
        private Vector2 vecVerdana;
        private Vector2 myVector;
        private SpriteFont GameOverFont;
        private Vector2 vecGameOverFont;
        /// <summary>
        /// Added to jumpspeed each frame. From -14 the upward speeds -14, -13.3 … -0.7 last 20
        /// frames and rise 0.7 × 210 = 147 px, so the peak is near Y 288.
        /// </summary>
        private float gravedad2 = 0.7f;
        /// <summary>
        /// Random.Next excludes the upper bound, so GetRandomInt(2, 7) yields 2 to 6.
        /// </summary>
        public int GetRandomInt(int min, int max)
        {
        return rnd.Next(min, max);
        }
        private Effect Effect1;
        //Shot
        private bool shotisactive = false;
        //
        private Texture2D Shell;
        private Rectangle ShellRec;
        private SpriteFont Ganaste;
        private Vector2 Ganastevec;
        private SoundEffect laser;

        //Animated sprited of the boss
        private TexturaAnimada SpriteTexture;
        Vector2 spritePos;
        /// <summary>
        /// Boss hitbox, 141 × 115 at (800, 365); hits use it while drawing uses
        /// SpriteTexture.position, so both move together.
        /// </summary>
        Rectangle spritePosREC;
        /// <summary>
        /// Full boss health; each frame a flying shot overlaps the boss box removes 100 to 174.
        /// </summary>
        public int BossHP = 20000;

        /// <summary>
        /// Count of balls shot down; exactly 35 starts the boss phase in Update and the boss
        /// drawing in Draw.
        /// </summary>
        private int Destoyed = 0;
        //
        private float percent = 0f;
        private SpriteFont ShellText;
        private Vector2 vecShellText;
        private SpriteFont Title;
        private Vector2 vecTitle;
        private SpriteFont ScoreText;
        private Vector2 vecScoreText;
        private bool isGameOver = false;
        /// <summary>
        /// Ground line; a jump ends when myVector.Y reaches or passes it.
        /// </summary>
        private float startY = 435;
        //Creditos del final
        private SpriteFont Creditos;
        private Vector2 vecCreditos;
        //

        //Hitboxs
        Texture2D hitBelow, hitUp;
        /// <summary>
        /// Fixed shell hitboxes: a ball overlapping either damages the shell each frame, and the
        /// boss touching the lower one ends the round.
        /// </summary>
        Rectangle hitBelowRec, hitUpRec;
        //

        private Texture2D ShellHPBar;
        private Rectangle ShellHPBarRec;
        private Texture2D ShellHPBarFiller;
        private Rectangle ShellHPBarRecFiller;
        /// <summary>
        /// Shot travel in px per frame; a flying shot is recycled at X 790.
        /// </summary>
        private float velocidadbala = 10;
        private Texture2D PlayerShot;
        private Rectangle PlayerShotRec;
        private Song song;
        /// <summary>
        /// Y of the ball's first pass only; later passes take a lane Y from the respawn draw.
        /// </summary>
        private int ballY = 300;
        /// <summary>
        /// Shell health, 10000 when full; 0 or below ends the round, and the bar filler width is
        /// ShellHP / 100.
        /// </summary>
        private float ShellHP = 10000;
        private SoundEffect jump;
        /// <summary>
        /// Left-button state of the previous frame; together with mpressed it detects a release,
        /// which is when a menu click counts.
        /// </summary>
        private bool prev_mpressed = false;
        /// <summary>
        /// Latches that turn true again only while the key is up, so holding an arrow moves the
        /// selection one step.
        /// </summary>
        private bool menuDown = false;
        private bool menuUp;
        private Menu mimenu;
        private int mx;
        private int my;
        private bool mpressed;
        /// <summary>
        /// Save file in the program's base directory; Guardar overwrites it and Cargar reads it.
        /// </summary>
        private string archivoPartida = Path.Combine(AppContext.BaseDirectory, "partida.txt");

        /// <summary>
        /// Creates the graphics manager and the boss animation at X 800 with the frame constants;
        /// the boss texture is loaded later in LoadContent.
        /// </summary>
        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
            spritePos = new Vector2(800, 365);
            spritePosREC = new Rectangle(800, 365, 141, 115);
            SpriteTexture = new TexturaAnimada(spritePos,
            Game1.FRAMES, Game1.FRAMESPERSEC);

        }
        /// <summary>
        /// Restores the values of a fresh round but leaves GameStarted alone, so R restarts in
        /// place while Escape also clears GameStarted to return to the menu. The shell bar catches
        /// up on the next Update; the boss filler keeps its width until the boss phase recomputes
        /// it.
        /// </summary>
        public void ResetAll()
        {

            myRectangle.X = PosX;
            myRectangle.Y = PosY;
            myVector.X = PosX;
            myVector.Y = PosY;
            BallRectangle.X = 800;
            isGameOver = false;
            // 91 is the full filler width set in LoadContent.
            HPCurRec.Width = 91;
            jumpspeed = 0;
            posicion = true;
            ShellHP = 10000;
            PlayerShotRec.X = PosX + 25;
            PlayerShotRec.Y = PosY + 15;
            shotisactive = false;
            Destoyed = 0;
            permitirmovbala = true;
            score = 0;
            // The drawn position and the hitbox are reset together, since the two must stay
            // aligned.
            SpriteTexture.position.X = 800;
            spritePosREC.X = 800;
            GameisWin = false;
            BossHP = 20000;
        }

        /// <summary>
        /// Writes the values that ResetAll restores to the save file, one per line.
        /// </summary>
        public void Guardar()
        {
            // Invariant formatting writes floats with '.', so the InvariantCulture parses in
            // Cargar read them back on any machine culture; bools are written as True and False,
            // which bool.Parse accepts. The line order must match the indexes Cargar reads.
            File.WriteAllText(archivoPartida, FormattableString.Invariant(
                $"{myVector.X}\n{myVector.Y}\n{HPCurRec.Width}\n{ShellHP}\n{score}\n{Destoyed}\n{BossHP}\n{SpriteTexture.position.X}\n{isGameOver}\n{GameisWin}\n"));
        }

        /// <summary>
        /// Reads the save file back into the round and starts it. Without a save file nothing changes.
        /// </summary>
        public void Cargar()
        {
            // Without a file, Cargar returns before touching any state.
            if (!File.Exists(archivoPartida))
                return;
            // A file with fewer than ten lines throws IndexOutOfRangeException and an unparsable
            // value throws FormatException; neither is caught here.
            string[] valores = File.ReadAllLines(archivoPartida);
            myVector.X = float.Parse(valores[0], CultureInfo.InvariantCulture);
            myVector.Y = float.Parse(valores[1], CultureInfo.InvariantCulture);
            // Hitbox positions are truncated from the float vector so hit tests line up with the
            // drawn sprite.
            myRectangle.X = (int)myVector.X;
            myRectangle.Y = (int)myVector.Y;
            HPCurRec.Width = int.Parse(valores[2]);
            ShellHP = float.Parse(valores[3], CultureInfo.InvariantCulture);
            score = float.Parse(valores[4], CultureInfo.InvariantCulture);
            Destoyed = int.Parse(valores[5]);
            BossHP = int.Parse(valores[6]);
            SpriteTexture.position.X = float.Parse(valores[7], CultureInfo.InvariantCulture);
            spritePosREC.X = (int)SpriteTexture.position.X;
            isGameOver = bool.Parse(valores[8]);
            GameisWin = bool.Parse(valores[9]);
            // Balls move again only if the loaded count is not the boss trigger 35.
            permitirmovbala = Destoyed != 35;
            // An idle shot has to follow the restored player; a shot in flight keeps its own
            // position.
            if (shotisactive == false)
            {
                PlayerShotRec.X = myRectangle.X + 25;
                PlayerShotRec.Y = myRectangle.Y + 15;
            }
            // Example: BossHP 15000 gives 15000 × 100 / 20000 = 75 px in integer math.
            BossHPBarFillerRec.Width = (BossHP) * 100 / 20000;
            GameStarted = true;
        }

        /// <summary>
        /// Bounds are inclusive: for a rectangle at X 100 with width 50, x from 100 to 150 counts,
        /// one pixel more than Rectangle.Contains allows.
        /// </summary>
        private bool clic_Item(Rectangle rect, int x, int y)
        {
            return (x >= rect.X && x <= rect.X + rect.Width && y >= rect.Y && y <= rect.Y + rect.Height);
        }

        /// <summary>
        /// The visible cursor lets the player click menu items.
        /// </summary>
        protected override void Initialize()
        {
            //Input
            IsMouseVisible = true;
            //

            charpos = new Vector2();
            base.Initialize(); // You always have to do this last. It does a lot of other initialization stuff.
        }

        /// <summary>
        /// Loads assets and sets the layout rectangles; it has to run before Update, since mimenu
        /// is created here.
        /// </summary>
        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            SpriteTexture.Load(Content, "guy");

            //Menu

            mimenu = new Menu(
                Color.White, Color.Red,
                Content.Load<SpriteFont>("SpriteFont2"),
                Content.Load<Texture2D>("select"));

            // Update acts on these by index: 0 starts, 1 saves, 2 loads, 3 exits, so the order of
            // these calls matters.
            mimenu.addItemMenu("Iniciar", new Vector2(100, 120));
            mimenu.addItemMenu("Guardar", new Vector2(100, 220));
            mimenu.addItemMenu("Cargar", new Vector2(100, 320));
            mimenu.addItemMenu("Salir", new Vector2(100, 420));

            laser = Content.Load<SoundEffect>("laser");
            jump = Content.Load<SoundEffect>("jump");

            HPBossText = Content.Load<SpriteFont>("Verdana");
            HPBossTextVec = new Vector2(600, 10);
            BossHPBar = Content.Load<Texture2D>("1");
            BossHPBarFiller = Content.Load<Texture2D>("2");
            BossHPBarRec = new Rectangle(600, 32, 104, 14);
            BossHPBarFillerRec = new Rectangle(602, 34, 100, 10);

            Ganaste = Content.Load<SpriteFont>("Ganaste");
            Ganastevec = new Vector2(base.Window.ClientBounds.Width / 2 - 50, base.Window.ClientBounds.Height / 2 - 50);

            Creditos = Content.Load<SpriteFont>("Verdana");

            vecCreditos = new Vector2(450, 450);
            Title = Content.Load<SpriteFont>("ShellText");
            vecTitle = new Vector2(base.Window.ClientBounds.Width / 2 - 100, 2);

            Controles = Content.Load<SpriteFont>("ControlesFont");
            vecControles = new Vector2(300, 200);

            song = Content.Load<Song>("Song");
            // The song loops for the whole program, menu included.
            MediaPlayer.Play(song);
            MediaPlayer.IsRepeating = true;

            //Player
            myTexture = Content.Load<Texture2D>("fighter");
            myTextureDown = Content.Load<Texture2D>("fighterdown");
            myTextureR = Content.Load<Texture2D>("Rfighter");
            myTextureDownR = Content.Load<Texture2D>("Rfighterdown");
            //

            //Enemy and background
            Ball = Content.Load<Texture2D>("Ball2");
            BallRectangle = new Rectangle(800, ballY, 68, 71);
            //

            //Environment
            Back = Content.Load<Texture2D>("Cubes");
            // Integer division makes both offsets 0 for any window under 10000 px, so the 1024 ×
            // 780 background sits at (0, 0) and covers the menu text drawn before it.
            BackRectangle = new Rectangle(0 + (base.Window.ClientBounds.Height / 10000), 0 + (base.Window.ClientBounds.Width / 100000), 1024, 780);
            //

            //Player rectangle and vector
            myRectangle = new Rectangle(PosX, PosY, 31, 41);
            // The rectangle is the integer hitbox and the vector is the float draw position;
            // movement updates both.
            myVector = new Vector2(PosX, PosY);
            //

            //HP

            //HPBar
            HPBar = Content.Load<Texture2D>("HPBar");
            HPRec = new Rectangle(10, 29, 97, 14);
            //

            //HPCur
            HPCur = Content.Load<Texture2D>("HPFiller");
            // Sits 3 px inside the 97 × 14 frame, so the width shrinks from 91 toward 0 as HP
            // drops.
            HPCurRec = new Rectangle(13, 32, 91, 8);
            //

            //

            //GameOverScreen
            GameOver = Content.Load<Texture2D>("GameOver");
            GameOverRec = new Rectangle(0 + base.Window.ClientBounds.Height / 50000, 0 + base.Window.ClientBounds.Width / 500000, 0, 0);
            //

            Verdana = Content.Load<SpriteFont>("Verdana");
            vecVerdana = new Vector2(12, 5);

            GameOverFont = Content.Load<SpriteFont>("GameOverFont");
            vecGameOverFont = new Vector2(250, 125);


            Shell = Content.Load<Texture2D>("shell1");
            ShellRec = new Rectangle(0, 290, 164, 181);

            ShellText = Content.Load<SpriteFont>("ShellText");
            vecShellText = new Vector2((base.Window.ClientBounds.Width / 2) - 50, 5);

            hitBelow = Content.Load<Texture2D>("HITBelow");
            hitBelowRec = new Rectangle(57, 400, 41, 66);

            hitUp = Content.Load<Texture2D>("HITUP");
            // Both hitboxes lie over the shell drawn at ShellRec, the lower one near its base.
            hitUpRec = new Rectangle(25, 320, 105, 77);

            ShellHPBar = Content.Load<Texture2D>("ShellHP");
            ShellHPBarRec = new Rectangle((base.Window.ClientBounds.Width / 2) - 50, 35, 104, 14);

            ShellHPBarFiller = Content.Load<Texture2D>("ShellHPFiller");
            // Inset 2 px in the 104-wide frame and 100 px wide, so its width in pixels equals the
            // shell's health percentage.
            ShellHPBarRecFiller = new Rectangle((base.Window.ClientBounds.Width / 2) - 48, 37, 100, 10);

            //Shots

            PlayerShot = Content.Load<Texture2D>("Shot2");
            PlayerShotRec = new Rectangle(PosXShot, PosYShot, 17, 8);
            //

            ScoreText = Content.Load<SpriteFont>("SpriteFont1");
            vecScoreText = new Vector2(5, 25);
        }

        protected override void UnloadContent()
        {

        }

        /// <summary>
        /// The menu input below runs every frame even while playing, but "Salir" exits only from
        /// the menu.
        /// </summary>
        protected override void Update(GameTime gameTime)
        {
            // Gamepad Back quits in any state.
            GamePadState gamepad_state = GamePad.GetState(PlayerIndex.One);
            GamePadButtons buttons = gamepad_state.Buttons;
            if (buttons.Back == ButtonState.Pressed) this.Exit();
            // Escape during play resets the round and shows the menu again; menu item 0 then
            // starts a fresh round.
            if (Keyboard.GetState().IsKeyDown(Keys.Escape) && GameStarted == true)
            {
                ResetAll();
                GameStarted = false;
            }
            // Animates the scale of the selected and unselected items.
            mimenu.Update(gameTime);
            MouseState mouse_state = Mouse.GetState();
            mx = mouse_state.X;
            my = mouse_state.Y;
            // Order matters: the old value has to be copied before mpressed is overwritten.
            prev_mpressed = mpressed;
            mpressed = mouse_state.LeftButton == ButtonState.Pressed;

            // Hovering selects an item, and a click acts on release: pressed last frame and up
            // now, with the cursor still over it.
            for (int i = 0; i < mimenu.totalItems; i++)
            {
                if (clic_Item(mimenu.tamanoItem(i), mx, my))
                {
                    mimenu.ItemActual = i;
                    if (!mpressed && prev_mpressed)
                    {
                        switch (mimenu.ItemActual)
                        {
                            case 0:
                                GameStarted = true;
                                break;
                            case 1:
                                Guardar();
                                break;
                            case 2:
                                Cargar();
                                break;
                            case 3:
                                // Exit works only from the menu; while playing, this choice does
                                // nothing.
                                if (GameStarted == false)
                                    this.Exit();
                                break;
                        }
                    }
                }
            }
            KeyboardState teclado = Keyboard.GetState();
            // Moves one step per press thanks to the latch.
            if (teclado.IsKeyDown(Keys.Up) && menuUp == true)
            {
                mimenu.seleccionarAnterior();
                menuUp = false;

            }
            else if (teclado.IsKeyUp(Keys.Up))
            {
                menuUp = true;
            }

            if (teclado.IsKeyDown(Keys.Down) && menuDown == true)
            {
                mimenu.seleccionarSiguiente();
                menuDown = false;
            }
            else if (teclado.IsKeyUp(Keys.Down))
            {
                menuDown = true;
            }
            // Enter is read by level, so its action runs on every frame the key is held, unlike
            // the arrows and mouse, which act once per press.
            if (teclado.IsKeyDown(Keys.Enter))
            {
                switch (mimenu.ItemActual)
                {
                    case 0:
                        GameStarted = true;
                        break;
                    case 1:
                        Guardar();
                        break;
                    case 2:
                        Cargar();
                        break;
                    case 3:
                        if (GameStarted == false)
                            this.Exit();
                        break;
                }
            }
            // Round logic; the menu input above keeps running during play.
            if(GameStarted == true)
            {
                
                    KeyboardState state = Keyboard.GetState();
                    //Movimiento para la derecha
                    if (state.IsKeyDown(Keys.Right) && isDown == false && isGameOver == false)
                    {
                        // Right bound: movement stops once X passes the window width minus the 31
                        // px player width.
                        if (myVector.X <= base.Window.ClientBounds.Width - myRectangle.Width)
                        {
                            myVector.X += velocidad;
                            myRectangle.X += velocidad;
                            if (shotisactive == false)
                            {
                                PlayerShotRec.X += velocidad;
                            }
                            movimiento += 0.3f;
                            myTexture = Content.Load<Texture2D>("fighter");
                        }

                        posicion = true;

                    }
                    //

                    //Movimiento para la izquierda
                    if (state.IsKeyDown(Keys.Left) && isDown == false && isGameOver == false)
                    {
                        if (myVector.X >= 1)
                        {
                            myVector.X -= velocidad;
                            myRectangle.X -= velocidad;
                            if (shotisactive == false)
                            {
                                PlayerShotRec.X -= velocidad;
                            }
                            movimientoAtras += 0.3f;
                            myTexture = Content.Load<Texture2D>("Rfighter");
                            posicion = false;
                        }

                    }
                    //

                    //Agaichado derecha
                    if (state.IsKeyDown(Keys.Down) && posicion == true && isGameOver == false)
                    {
                        isDown = true;
                        myTexture = Content.Load<Texture2D>("Rfighterdown");
                    }
                    //

                    //Basico derecha
                    if (state.IsKeyUp(Keys.Down) && posicion == true && isGameOver == false)
                    {
                        myTexture = Content.Load<Texture2D>("fighter");
                        isDown = false;
                    }
                    //

                    //Agachado izquierda
                    if (state.IsKeyDown(Keys.Down) && posicion == false && isGameOver == false)
                    {
                        isDown = true;
                        myTexture = Content.Load<Texture2D>("fighterdown");
                    }
                    //

                    //Basico izquierda
                    if (state.IsKeyUp(Keys.Down) && posicion == false && isGameOver == false)
                    {
                        myTexture = Content.Load<Texture2D>("Rfighter");
                        isDown = false;
                    }
                    //

                    if (state.IsKeyUp(Keys.Right) && isGameOver == false)
                    {
                        movimiento = 0;
                    }

                    if (state.IsKeyUp(Keys.Left) && isGameOver == false)
                    {
                        movimientoAtras = 0;
                    }

                    //Movimiento Derecha

                    if (movimiento > 1)
                    {
                        // The checks run in rising order, so the highest threshold passed wins:
                        // movimiento 4.2 ends on fighter4.
                        myTexture = Content.Load<Texture2D>("fighter1");
                    }
                    if (movimiento > 2)
                    {
                        myTexture = Content.Load<Texture2D>("fighter2");
                    }
                    if (movimiento > 3)
                    {
                        myTexture = Content.Load<Texture2D>("fighter3");
                    }
                    if (movimiento > 4)
                    {
                        myTexture = Content.Load<Texture2D>("fighter4");
                    }
                    if (movimiento > 5)
                    {
                        myTexture = Content.Load<Texture2D>("fighter5");
                    }
                    if (movimiento > 6)
                    {
                        myTexture = Content.Load<Texture2D>("fighter6");
                    }
                    if (movimiento > 7)
                    {
                        myTexture = Content.Load<Texture2D>("fighter7");
                    }
                    if (movimiento > 8)
                    {
                        myTexture = Content.Load<Texture2D>("fighter8");
                    }
                    if (movimiento > 9)
                    {
                        myTexture = Content.Load<Texture2D>("fighter9");
                    }
                    if (movimiento > 10)
                    {
                        myTexture = Content.Load<Texture2D>("fighter10");
                        // Wrapping to 1 instead of 0 keeps steady walking cycling fighter1 to
                        // fighter10 without the idle frame.
                        movimiento = 1;

                    }
                    //

                    //Movimiento izquierda

                    if (movimientoAtras > 1)
                    {
                        myTexture = Content.Load<Texture2D>("Rfighter1");
                    }
                    if (movimientoAtras > 2)
                    {
                        myTexture = Content.Load<Texture2D>("Rfighter2");
                    }
                    if (movimientoAtras > 3)
                    {
                        myTexture = Content.Load<Texture2D>("Rfighter3");
                    }
                    if (movimientoAtras > 4)
                    {
                        myTexture = Content.Load<Texture2D>("Rfighter4");
                    }
                    if (movimientoAtras > 5)
                    {
                        myTexture = Content.Load<Texture2D>("Rfighter5");
                    }
                    if (movimientoAtras > 6)
                    {
                        myTexture = Content.Load<Texture2D>("Rfighter6");
                    }
                    if (movimientoAtras > 7)
                    {
                        myTexture = Content.Load<Texture2D>("Rfighter7");
                    }
                    if (movimientoAtras > 8)
                    {
                        myTexture = Content.Load<Texture2D>("Rfighter8");
                    }
                    if (movimientoAtras > 9)
                    {
                        myTexture = Content.Load<Texture2D>("Rfighter9");
                    }
                    if (movimientoAtras > 10)
                    {
                        myTexture = Content.Load<Texture2D>("Rfighter10");
                        movimientoAtras = 1;
                    }
                    //

                


                //salto
                if (onAir == true && isGameOver == false)
                {
                    // The vector moves by the float speed, the hitbox by the truncated speed and
                    // the idle shot by the rounded speed; landing snaps all three back to startY.
                    myVector.Y += jumpspeed;

                    if (shotisactive == false)
                    {
                        PlayerShotRec.Y += Convert.ToInt32(jumpspeed);
                    }

                    myRectangle.Y += (int)jumpspeed;


                    jumpspeed += gravedad2;


                    if (myVector.Y > 0)
                    {
                        if (posicion == true)
                        {
                            myTexture = Content.Load<Texture2D>("fighterjump1");
                        }
                        if (posicion == false)
                        {
                            myTexture = Content.Load<Texture2D>("Rfighterjump1");
                        }
                    }

                    // Landing: Y is clamped to the ground and the idle shot is placed 15 px below
                    // it.
                    if (myVector.Y >= startY)
                    {
                        myVector.Y = startY;
                        myRectangle.Y = (int)startY;
                        if (shotisactive == false)
                        {
                            PlayerShotRec.Y = (int)startY + 15;

                        }
                        onAir = false;
                        EnAire = false;
                    }
                }
                else if (state.IsKeyDown(Keys.Space) && isGameOver == false)
                {
                    // This is reached only when not airborne, so Space cannot restart a jump in
                    // mid-air.
                    jump.Play();
                    onAir = true;

                    jumpspeed = -14;
                }

                if (myRectangle.Intersects(BallRectangle) && isGameOver == false)
                {
                    // Contact costs 2 to 6 px per frame of overlap, so a full 91 px bar lasts at
                    // least 16 frames of contact.
                    HPCurRec.Width -= GetRandomInt(2, 7);
                }

                // Respawns when the ball passes the left edge or was shot the frame before.
                if (BallRectangle.X <= 0 || ballisdestroy == true)
                {
                    BallRectangle.X = 800;
                    ballisdestroy = true;
                    if (ballisdestroy == true && isGameOver == false)
                    {

                        // Yields 1 to 4, which selects one lane.
                        int a = GetRandomInt(1, 5);

                        if (a == 1 && anterior != 1)
                        {

                            BallRectangle.Y = 410;
                            anterior = 1;
                        }
                        if (a == 2 && anterior != 2)
                        {

                            BallRectangle.Y = 350;
                            anterior = 2;
                        }
                        if (a == 3 && anterior != 3)
                        {

                            BallRectangle.Y = 320;
                            anterior = 3;
                        }
                        if (a == 4 && anterior != 4)
                        {

                            BallRectangle.Y = 300;
                            anterior = 4;
                        }
                        if (a == 5 && anterior != 5)
                        {

                            BallRectangle.Y = 340;
                            anterior = 5;
                        }
                        // Cleared so the respawn happens only once.
                        ballisdestroy = false;
                    }
                }



                if (BallisActive == true && isGameOver == false && permitirmovbala == true)
                {
                    // 8 px per frame with the default speed of 3, so from X 800 the ball reaches X
                    // 0 in 100 frames unless it is shot first.
                    BallRectangle.X -= velocidad + 5;
                }

                // A game-over flag set here stays set until ResetAll clears it.
                if (HPCurRec.Width <= 0 || ShellHP <= 0)
                {
                    isGameOver = true;
                }
                else
                {
                    Back = Content.Load<Texture2D>("Cubes");
                }

                // A flying shot uses the "Shot" texture and moves 10 px per frame; an idle one
                // uses "Shot2" and rides with the player.
                if (shotisactive == true && isGameOver == false)
                {
                    PlayerShot = Content.Load<Texture2D>("Shot");
                    PlayerShotRec.X += Convert.ToInt32(velocidadbala);
                    if (PlayerShotRec.X >= 790)
                    {
                        shotisactive = false;
                        PlayerShotRec.X = myRectangle.X + 25;
                        PlayerShotRec.Y = myRectangle.Y + 15;
                    }
                }
                else
                {
                    PlayerShot = Content.Load<Texture2D>("Shot2");
                }

                // Only one shot exists, so Z does nothing while it is in flight.
                if (state.IsKeyDown(Keys.Z) && shotisactive == false && isGameOver == false)
                {
                    shotisactive = true;
                    laser.Play();
                }
                if (GameisWin == false)
                {
                    // The boss phase runs only at exactly 35; the ball is parked at (800, 0) and
                    // stops.
                    if (Destoyed == 35 && isGameOver == false)
                    {
                        permitirmovbala = false;
                        BallRectangle.X = 800;
                        BallRectangle.Y = 0;
                        SpriteTexture.UpdateFrame((float)gameTime.ElapsedGameTime.TotalSeconds);
                        base.Update(gameTime);
                        // The boss walks left 1 px per frame; from X 800 its box reaches
                        // hitBelowRec (right edge 98) after about 703 frames and ends the round
                        // unless BossHP drops to 0 first.
                        SpriteTexture.position.X--;
                        spritePosREC.X--;
                        
                        // A boss hit does not consume the shot, so it deals damage on every frame
                        // it overlaps the boss box.
                        if (PlayerShotRec.Intersects(spritePosREC) && shotisactive == true)
                        {
                            
                            
                            BossHP -= GetRandomInt(100, 175);
                            randomscore = GetRandomInt(20, 75);
                            score += randomscore;
                        }

                        if (spritePosREC.Intersects(hitBelowRec))
                        {
                            isGameOver = true;
                        }

                        if (BossHP <= 0)
                        {
                            // Once GameisWin is set, this block stops running and the boss stops
                            // moving.
                            GameisWin = true;
                        }
                        if (spritePosREC.Intersects(myRectangle))
                        {
                            isGameOver = true;
                        }

                        //Set a number to multiply by 100
                        BossHPBarFillerRec.Width = (BossHP) * 100 / 20000;
                        //
                    }
                }
                // On a ball hit the shot returns to the player, the ball is flagged to respawn on
                // the next frame, and the count and score rise by 1 and 20 to 74.
                if (PlayerShotRec.Intersects(BallRectangle) && shotisactive == true)
                {
                    BallRectangle.X = 800;
                    shotisactive = false;
                    PlayerShotRec.X = myRectangle.X + 25;
                    PlayerShotRec.Y = myRectangle.Y + 15;
                    ballisdestroy = true;
                    Destoyed += 1;
                    randomscore = GetRandomInt(20, 75);
                    score += randomscore;
                }

                if (isGameOver == true)
                {
                    // R restarts the round without leaving play.
                    if (state.IsKeyDown(Keys.R) == true)
                    {
                        ResetAll();
                    }
                    if(state.IsKeyDown(Keys.Escape) == true)
                    {
                        isOnMenu = false;
                        GameStarted = false;
                        ResetAll();
                    }
                    
                }
                    
                // Overlap damages the shell on every frame: 25 to 49 from the lower box and 50 to
                // 74 from the upper one; a ball touching both loses both.
                if (BallRectangle.Intersects(hitBelowRec) == true)
                    {
                        isHit = true;
                        Shell = Content.Load<Texture2D>("shell1HIT");
                        ShellHP -= GetRandomInt(25, 50);
                    }

                    if (BallRectangle.Intersects(hitUpRec) == true)
                    {
                        isHit = true;
                    Shell = Content.Load<Texture2D>("shell1HIT");
                    ShellHP -= GetRandomInt(50, 75);
                }

                // Counts the flash down; once it passes 3 the normal shell texture returns.
                if (isHit == true)
                    {
                        percent += 0.2f;
                    if (percent > 3)
                    {
                        Shell = Content.Load<Texture2D>("shell1");
                        percent = 0;
                        isHit = false;
                    }
                }



                    // Example: ShellHP 7500 gives 7500 / 10000 × 100 = 75 px, computed in float
                    // and rounded by Convert.ToInt32.
                    ShellHPBarRecFiller.Width = Convert.ToInt32(ShellHP / 10000 * 100);
                }
            base.Update(gameTime);
            }
        protected override void Draw(GameTime gameTime)
        {
            // The menu and the texts are drawn on every frame; during a round the background drawn
            // later covers them.
            GraphicsDevice.Clear(Color.CornflowerBlue);
            GraphicsDevice.Clear(Color.White);

            GraphicsDevice.Clear(Color.CornflowerBlue);

            // The menu runs its own Begin and End, so it is drawn before the batches below begin.
            mimenu.Draw(spriteBatch);

            spriteBatch.Begin();

            spriteBatch.DrawString(Title, "Space Slayer 1.0", vecTitle, Color.White);

            spriteBatch.End();

            spriteBatch.Begin();

            spriteBatch.DrawString(Creditos, "Juego creado por Martin Ferreyra", vecCreditos, Color.White);

            spriteBatch.End();

            spriteBatch.Begin();

            spriteBatch.DrawString(Controles, "Controles\n\nMovimiento: Flecha Izquierda y derecha\nSalto: Espacio\nDisparo: Z\n\nObjetivo: Protejer al Shell de los \nataques del enemigo.", vecControles, Color.White);
            
            spriteBatch.End();
            // The scene, HUD and shot are drawn only while a round is running.
            if (GameStarted == true)
            {

                spriteBatch.Begin();

                spriteBatch.Draw(Back, BackRectangle, Color.White);

                spriteBatch.End();
                spriteBatch.Begin();

                // The player is drawn at the float vector, not at the hitbox rectangle.
                spriteBatch.Draw(myTexture, myVector, Color.White);

                spriteBatch.End();
                spriteBatch.Begin();

                spriteBatch.Draw(Ball, BallRectangle, Color.White);

                spriteBatch.End();
                spriteBatch.Begin();

                spriteBatch.Draw(HPBar, HPRec, Color.White);

                spriteBatch.End();

                spriteBatch.Begin();

                spriteBatch.Draw(HPCur, HPCurRec, Color.White);
                spriteBatch.End();

                spriteBatch.Begin();

                spriteBatch.DrawString(Verdana, "Player HP", vecVerdana, Color.White);

                spriteBatch.End();

                if (isGameOver == true )
                {
                    spriteBatch.Begin();

                    spriteBatch.DrawString(GameOverFont, "  GAME OVER\nPresiona: \nR: Reintentar\nEscape: Ir al Menu", vecGameOverFont, Color.White);
                    spriteBatch.End();
                }

                spriteBatch.Begin();

                spriteBatch.Draw(Shell, ShellRec, Color.White);

                spriteBatch.End();

                spriteBatch.Begin();

                spriteBatch.Draw(ShellHPBar, ShellHPBarRec, Color.White);

                spriteBatch.End();

                spriteBatch.Begin();

                spriteBatch.Draw(ShellHPBarFiller, ShellHPBarRecFiller, Color.White);

                spriteBatch.End();

                spriteBatch.Begin();

                spriteBatch.Draw(PlayerShot, PlayerShotRec, Color.White);

                spriteBatch.End();

                spriteBatch.Begin();
                // Clamps the field itself to 0 so the text never shows a negative value.
                if (ShellHP < 0)
                    ShellHP = 0;
                spriteBatch.DrawString(ShellText, "Shell HP\n\n " + ShellHP, vecShellText, Color.White);
                spriteBatch.End();
                spriteBatch.Begin();
        

            spriteBatch.DrawString(ScoreText, "  \nPuntaje: " + score, vecScoreText, Color.White);

                spriteBatch.End();

                // The boss, its health text and bar and the win text appear only at exactly 35
                // destroyed balls.
                if (Destoyed == 35)
                {
                    //Boss sprite
                    spriteBatch.Begin();

                    SpriteTexture.DrawFrame(spriteBatch);
                    spriteBatch.End();

                    //Boss HP Text

                    //Condition to verify that the hp is not lower than 0
                    if (BossHP < 0)
                        BossHP = 0;
                    //

                    spriteBatch.Begin();

                    spriteBatch.DrawString(HPBossText, "Boss HP\n\n" + BossHP, HPBossTextVec, Color.White);
                    

                    spriteBatch.End();
                    //Boss HPBar
                    spriteBatch.Begin();

                    spriteBatch.Draw(BossHPBar, BossHPBarRec, Color.White);
                    spriteBatch.End();
                    //

                    //Boss HP Filler
                    spriteBatch.Begin();

                    spriteBatch.Draw(BossHPBarFiller, BossHPBarFillerRec, Color.White);
                    spriteBatch.End();
                    //

                    if (GameisWin == true)
                    {
                        // The win text stays on screen over the boss until the round is reset.
                        spriteBatch.Begin();
                        spriteBatch.DrawString(Ganaste, "Ganaste!", Ganastevec, Color.Red);
                        spriteBatch.End();
                    }
                }
                
            }
            


            base.Draw(gameTime);
        }
    }
}
