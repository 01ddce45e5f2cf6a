/*
 * Drives a real game instance frame by frame through the Play helper to check the menu, walking,
 * jumping, shooting, damage, game over, the boss, saving, loading and exiting. Each test builds a
 * fresh Play, sometimes already past the menu with started: true. It then holds keys for counted
 * frames and sets private Game1 fields by name through reflection. It reads back those fields or
 * the pixels of a rendered 800x480 frame. The save tests share one file on disk.
 */
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace MyFirstGame.Tests
{
    public class JobTests
    {
        [Fact]
        public void Start_LoadsTheContent_ShowsTheMenuWithIniciarSelected_AndLoopsTheSong()
        {
            using (Play play = new Play())
            {
                // Loads every compiled asset in the output's Content folder, so a missing or
                // unreadable asset fails here.
                foreach (string file in Directory.GetFiles(Path.Combine(System.AppContext.BaseDirectory, "Content"), "*.xnb"))
                    play.Game.Content.Load<object>(Path.GetFileNameWithoutExtension(file));
                // Four items with index 0 selected, and the song already looping and playing
                // straight after construction.
                Assert.Equal(4, play.Menu.totalItems);
                Assert.Equal(0, play.Menu.ItemActual);
                Assert.True(MediaPlayer.IsRepeating);
                Assert.Equal(MediaState.Playing, MediaPlayer.State);
                Color[] pixels = play.Render();
                // Shows needs an exact pixel match, so red inside item 0's rectangle but not item
                // 1's means only the selected item is drawn red.
                Assert.True(Play.Shows(pixels, play.Menu.tamanoItem(0), Color.Red));
                Assert.False(Play.Shows(pixels, play.Menu.tamanoItem(1), Color.Red));
            }
        }

        [Fact]
        public void MenuKeys_MoveOneStepPerPress_WrapFromIniciarToSalir_AndGrowTheSelection()
        {
            using (Play play = new Play())
            {
                // Six frames with Down held move the selection once, so the menu steps per press,
                // not per held frame.
                play.Frames(6, Keys.Down);
                Assert.Equal(1, play.Menu.ItemActual);
                // Press holds a key for two frames then releases it for one; from 1, two Up
                // presses go to 0, then wrap to 3.
                play.Press(Keys.Up);
                play.Press(Keys.Up);
                Assert.Equal(3, play.Menu.ItemActual);
                // Down from the last item wraps to 0, and the 40 idle frames let the selected
                // item's scale grow.
                play.Press(Keys.Down);
                play.Frames(40);
                Assert.Equal(0, play.Menu.ItemActual);
                // escala holds one scale per item: the selected one reaches at least 2, the others
                // stay at about 1.
                List<double> escala = Play.Of<List<double>>(play.Menu, "escala");
                Assert.True(escala[0] >= 2);
                Assert.All(escala.GetRange(1, 3), e => Assert.InRange(e, 0.95, 1.0001));
            }
        }

        [Fact]
        public void Mouse_HoverSelectsAnItem_AndReleasingOverIniciarRunsIt()
        {
            using (Play play = new Play())
            {
                Rectangle guardar = play.Menu.tamanoItem(1);
                // Hovering over an item's centre for one frame selects it without a click.
                play.Point(guardar.Center.X, guardar.Center.Y);
                Assert.Equal(1, play.Menu.ItemActual);
                Rectangle iniciar = play.Menu.tamanoItem(0);
                play.Point(iniciar.Center.X, iniciar.Center.Y);
                // Button uses the real pointer; a held button over Iniciar does nothing for two
                // frames, and the round starts only after release.
                Play.Button("mousedown");
                play.Frames(2);
                Assert.False(play.Get<bool>("GameStarted"));
                Play.Button("mouseup");
                play.Frames(1);
                Assert.True(play.Get<bool>("GameStarted"));
            }
        }

        [Fact]
        public void Iniciar_DrawsTheRoundOverTheMenu()
        {
            using (Play play = new Play(started: true))
            {
                Assert.True(play.Get<bool>("GameStarted"));
                Color[] pixels = play.Render();
                Assert.False(Play.Shows(pixels, play.Menu.tamanoItem(0), Color.Red));
                // Flat reads the top-left pixel of a flat placeholder texture, so each check finds
                // that texture's colour where the element is drawn.
                Assert.True(Play.Shows(pixels, new Rectangle(600, 300, 1, 1), play.Flat("Back")));
                Assert.True(Play.Shows(pixels, new Rectangle(0, 472, 31, 4), play.Flat("myTexture")));
                Assert.True(Play.Shows(pixels, play.Get<Rectangle>("BallRectangle"), play.Flat("Ball")));
                Assert.True(Play.Shows(pixels, new Rectangle(80, 300, 1, 1), play.Flat("Shell")));
                Assert.True(Play.Shows(pixels, play.Get<Rectangle>("HPCurRec"), play.Flat("HPCur")));
                Assert.True(Play.Shows(pixels, play.Get<Rectangle>("ShellHPBarRecFiller"), play.Flat("ShellHPBarFiller")));
                Assert.True(Play.Shows(pixels, new Rectangle(5, 25, 200, 50), Color.White));
            }
        }

        [Fact]
        public void Player_WalksWithTheWalkFrames_CannotWalkCrouched_AndJumpsBackToTheGround()
        {
            using (Play play = new Play(started: true))
            {
                // Twenty frames of Right move the player 60 pixels, 3 per frame, and the shot
                // rectangle sits at the player's X plus 25.
                play.Frames(20, Keys.Right);
                Assert.Equal(60, play.Get<Vector2>("myVector").X);
                Assert.Equal(60, play.Get<Rectangle>("myRectangle").X);
                Assert.Equal(85, play.Get<Rectangle>("PlayerShotRec").X);
                Assert.Matches("^fighter[0-9]+$", play.Get<Texture2D>("myTexture").Name);
                // Thirty frames of Left would be 90 pixels, but the player stops at X 0.
                play.Frames(30, Keys.Left);
                Assert.Equal(0, play.Get<Vector2>("myVector").X);
                // One frame of Down crouches first; holding Right while crouched then leaves X at
                // 0.
                play.Frames(1, Keys.Down);
                play.Frames(10, Keys.Down, Keys.Right);
                Assert.Equal(0, play.Get<Vector2>("myVector").X);
                // Space jumps: five frames later the player and its shot are above the ground
                // line.
                play.Frames(1, Keys.Space);
                play.Frames(5);
                Assert.True(play.Get<Vector2>("myVector").Y < 400);
                Assert.True(play.Get<Rectangle>("PlayerShotRec").Y < 420);
                // Sixty frames later the player is back on the ground at Y 435, with the shot
                // rectangle 15 lower.
                play.Frames(60);
                Assert.Equal(435, play.Get<Vector2>("myVector").Y);
                Assert.Equal(435, play.Get<Rectangle>("myRectangle").Y);
                Assert.Equal(450, play.Get<Rectangle>("PlayerShotRec").Y);
            }
        }

        [Fact]
        public void Z_FiresAShotThatKillsTheProjectile_ScoresAndRearms()
        {
            using (Play play = new Play(started: true))
            {
                // The projectile is parked in the shot's path at ground height.
                play.Set("BallRectangle", new Rectangle(300, 410, 68, 71));
                play.Frames(1, Keys.Z);
                play.Frames(1);
                // Two frames after Z the shot has left its resting X of 25, beside the player at X
                // 0.
                Assert.Equal(35, play.Get<Rectangle>("PlayerShotRec").X);
                play.Frames(20);
                // Within 20 frames it hits: one kill, a score of 20 to 74, and the shot is
                // inactive and back at rest.
                Assert.Equal(1, play.Get<int>("Destoyed"));
                Assert.InRange(play.Get<float>("score"), 20, 74);
                Assert.False(play.Get<bool>("shotisactive"));
                Assert.Equal(25, play.Get<Rectangle>("PlayerShotRec").X);
                // The projectile respawns to the right, between 650 and 800, at one of four
                // heights.
                Rectangle ball = play.Get<Rectangle>("BallRectangle");
                Assert.InRange(ball.X, 650, 800);
                Assert.Contains(ball.Y, new[] { 410, 350, 320, 300 });
            }
        }

        [Fact]
        public void Projectile_HurtsThePlayerAndTheShell_WhichShowsItsHitTextureForAWhile()
        {
            using (Play play = new Play(started: true))
            {
                // At X 60 the projectile overlaps the player and the shell at once.
                play.Set("BallRectangle", new Rectangle(60, 410, 68, 71));
                play.Frames(10);
                // Ten frames of contact cut the HP bar below its full width of 91 and the shell
                // below 10000 HP.
                Assert.InRange(play.Get<Rectangle>("HPCurRec").Width, 61, 89);
                Assert.InRange(play.Get<float>("ShellHP"), 8000, 9825);
                Assert.True(play.Get<Rectangle>("ShellHPBarRecFiller").Width < 99);
                // The shell shows its hit texture, then goes back to the normal one within 20 more
                // frames.
                Assert.Equal("shell1HIT", play.Get<Texture2D>("Shell").Name);
                play.Frames(20);
                Assert.Equal("shell1", play.Get<Texture2D>("Shell").Name);
            }
        }

        [Fact]
        public void GameOver_StopsTheRound_RRetries_AndEscapeGoesBackToTheMenu()
        {
            using (Play play = new Play(started: true))
            {
                // A 1-pixel HP bar with the projectile on the player ends the round on the next
                // frame.
                play.Set("HPCurRec", new Rectangle(13, 32, 1, 8));
                play.Set("BallRectangle", new Rectangle(28, 410, 68, 71));
                play.Frames(1);
                Assert.True(play.Get<bool>("isGameOver"));
                Assert.True(Play.Shows(play.Render(), new Rectangle(250, 125, 300, 200), Color.White));
                // During game over, Right does not move the player, and the projectile keeps a
                // positive X.
                play.Frames(5, Keys.Right);
                Assert.Equal(0, play.Get<Vector2>("myVector").X);
                Assert.True(play.Get<Rectangle>("BallRectangle").X > 0);
                // R restarts the round with the HP bar back at 91 wide; shell HP at 0 is a second
                // way to lose.
                play.Frames(1, Keys.R);
                Assert.False(play.Get<bool>("isGameOver"));
                Assert.Equal(91, play.Get<Rectangle>("HPCurRec").Width);
                play.Set("ShellHP", 0f);
                play.Frames(1);
                Assert.True(play.Get<bool>("isGameOver"));
                // Escape from game over returns to the menu and resets the round, with shell HP
                // back to 10000.
                play.Frames(1, Keys.Escape);
                Assert.False(play.Get<bool>("GameStarted"));
                Assert.False(play.Get<bool>("isGameOver"));
                Assert.Equal(10000, play.Get<float>("ShellHP"));
            }
        }

        [Fact]
        public void Escape_DuringARound_GoesBackToTheMenuWithTheRoundReset()
        {
            using (Play play = new Play(started: true))
            {
                play.Frames(10, Keys.Right);
                play.Set("score", 50f);
                play.Frames(1, Keys.Escape);
                Assert.False(play.Get<bool>("GameStarted"));
                // The walk and the score set just before show that Escape resets both.
                Assert.Equal(new Vector2(0, 435), play.Get<Vector2>("myVector"));
                Assert.Equal(0, play.Get<float>("score"));
            }
        }

        [Fact]
        public void Boss_ComesAt35Kills_LosesHPToShots_IsBeaten_AndEndsTheRoundWhenItReachesTheShellOrThePlayer()
        {
            using (Play play = new Play(started: true))
            {
                // One kill short of 35, so the kill below brings the boss in and parks the
                // projectile at (800, 0).
                play.Set("Destoyed", 34);
                play.Set("BallRectangle", new Rectangle(300, 410, 68, 71));
                play.Frames(1, Keys.Z);
                play.Frames(20);
                Assert.Equal(35, play.Get<int>("Destoyed"));
                Assert.Equal(new Rectangle(800, 0, 68, 71), play.Get<Rectangle>("BallRectangle"));
                TexturaAnimada boss = play.Get<TexturaAnimada>("SpriteTexture");
                Assert.True(boss.position.X < 800);
                // BossAt sets both the drawn position and the collision rectangle spritePosREC,
                // and keeps the kill count at 35.
                void BossAt(int x)
                {
                    boss.position.X = x;
                    play.Set("spritePosREC", new Rectangle(x, 365, 141, 115));
                    play.Set("Destoyed", 35);
                }
                BossAt(300);
                float score = play.Get<float>("score");
                play.Frames(1, Keys.Z);
                play.Frames(30);
                // A shot lowers BossHP and adds score; the bar width is BossHP / 200 in whole
                // numbers, so 19900 HP draws 99 pixels.
                Assert.InRange(play.Get<int>("BossHP"), 0, 19900);
                Assert.True(play.Get<float>("score") > score);
                Assert.Equal(play.Get<int>("BossHP") / 200, play.Get<Rectangle>("BossHPBarFillerRec").Width);
                // With 50 HP left, one hit beats the boss, and the win text shows red near the
                // centre.
                play.Set("BossHP", 50);
                play.Frames(1, Keys.Z);
                play.Frames(30);
                Assert.True(play.Get<bool>("GameisWin"));
                Assert.True(Play.Shows(play.Render(), new Rectangle(350, 190, 150, 60), Color.Red));

                play.Game.ResetAll();
                // After ResetAll, a boss at X 100 ends the round within five frames.
                BossAt(100);
                play.Frames(5);
                Assert.True(play.Get<bool>("isGameOver"));

                play.Frames(1, Keys.R);
                // After a retry the player walks right for 100 frames, so the boss placed at 320
                // meets the player.
                play.Frames(100, Keys.Right);
                BossAt(320);
                play.Frames(1);
                Assert.True(play.Get<bool>("isGameOver"));
            }
        }

        [Fact]
        public void Guardar_SavesTheRound_AndCargarBringsItBackAfterTheGameIsStartedAgain()
        {
            // Removing the file leaves the save made here as the only one Cargar can find.
            File.Delete(Play.SaveFile);
            Vector2 posicion;
            using (Play play = new Play(started: true))
            {
                play.Frames(10, Keys.Right);
                play.Set("BallRectangle", new Rectangle(300, 410, 68, 71));
                play.Frames(1, Keys.Z);
                play.Frames(20);
                posicion = play.Get<Vector2>("myVector");
                // Guardar (item 1) saves mid-round; Escape then resets the round, so later values
                // can only come from the file.
                play.Choose(1);
                play.Frames(1, Keys.Escape);
                Assert.Equal(0, play.Get<int>("Destoyed"));
            }
            using (Play play = new Play())
            {
                // A new instance's Cargar (item 2) starts the round with the saved kills, score
                // and position, and the shot again at X plus 25.
                play.Choose(2);
                Assert.True(play.Get<bool>("GameStarted"));
                Assert.Equal(1, play.Get<int>("Destoyed"));
                Assert.InRange(play.Get<float>("score"), 20, 74);
                Assert.Equal(posicion, play.Get<Vector2>("myVector"));
                Assert.Equal((int)posicion.X + 25, play.Get<Rectangle>("PlayerShotRec").X);
            }
        }

        [Fact]
        public void Cargar_WithNoSaveFile_ChangesNothing()
        {
            File.Delete(Play.SaveFile);
            using (Play play = new Play())
            {
                // With no file, Cargar neither starts a round nor changes the score.
                play.Choose(2);
                Assert.False(play.Get<bool>("GameStarted"));
                Assert.Equal(0, play.Get<float>("score"));
            }
        }

        [Fact]
        public void Salir_ExitsTheGameFromTheMenu_ButNotDuringARound()
        {
            using (Play play = new Play(started: true))
            {
                // During a round, Up wraps to Salir, but neither Enter nor a mouse click on it
                // sets the platform's _isExiting.
                play.Press(Keys.Up);
                play.Frames(1, Keys.Enter);
                Rectangle salir = play.Menu.tamanoItem(3);
                play.Point(salir.Center.X, salir.Center.Y);
                Play.Button("mousedown");
                play.Frames(2);
                Play.Button("mouseup");
                play.Frames(1);
                Assert.Equal(0, Play.Of<int>(play.Get<object>("Platform"), "_isExiting"));
                // Back at the menu, Enter on the still-selected Salir sets _isExiting to 1.
                play.Frames(1, Keys.Escape);
                play.Frames(1, Keys.Enter);
                Assert.Equal(1, Play.Of<int>(play.Get<object>("Platform"), "_isExiting"));
            }
        }
    }
}
