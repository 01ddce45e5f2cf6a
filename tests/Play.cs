using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MyFirstGame.Tests
{
    /// <summary>
    /// The real Game1 as Program starts it, on the Xvfb display, driven one frame at a time.
    /// </summary>
    sealed class Play : IDisposable
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        public static readonly string SaveFile = Path.Combine(AppContext.BaseDirectory, "partida.txt");
        public readonly Game1 Game = new Game1();

        public Play(bool started = false)
        {
            // One Update a frame, so the frame-based rules can be counted.
            Game.IsFixedTimeStep = false;
            Point(700, 20);
            if (started)
                Frames(1, Keys.Enter);
        }

        public Menu Menu => Get<Menu>("mimenu");

        /// <summary>
        /// Runs n frames as the platform's loop does, SDL's events first, with the keys held
        /// through the list that SDL's key events fill.
        /// </summary>
        public void Frames(int n, params Keys[] held)
        {
            typeof(Keyboard).GetMethod("SetKeys", Any).Invoke(null, new object[] { new List<Keys>(held) });
            object platform = Of<object>(Game, "Platform");
            for (int i = 0; i < n; i++)
            {
                platform.GetType().GetMethod("SdlRunLoop", Any).Invoke(platform, null);
                Game.RunOneFrame();
            }
        }

        public void Press(Keys key)
        {
            Frames(2, key);
            Frames(1);
        }

        /// <summary>
        /// Moves the selection down to item with the Down key, then Enter runs it.
        /// </summary>
        public void Choose(int item)
        {
            while (Menu.ItemActual != item)
                Press(Keys.Down);
            Frames(1, Keys.Enter);
        }

        public void Point(int x, int y)
        {
            Mouse.SetPosition(x, y);
            Frames(1);
        }

        /// <summary>
        /// Presses or releases the real left button on the display.
        /// </summary>
        public static void Button(string action)
        {
            Process.Start("xdotool", action + " 1").WaitForExit();
        }

        public T Get<T>(string name) => Of<T>(Game, name);

        public void Set(string name, object value) => Field(Game, name).SetValue(Game, value);

        public static T Of<T>(object owner, string name) => (T)Field(owner, name).GetValue(owner);

        static FieldInfo Field(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, Any);
                if (field != null)
                    return field;
            }
            throw new MissingFieldException(name);
        }

        /// <summary>
        /// Runs Game1.Draw into a render target and returns its 800x480 pixels.
        /// </summary>
        public Color[] Render()
        {
            GraphicsDevice device = Game.GraphicsDevice;
            using (RenderTarget2D target = new RenderTarget2D(device, 800, 480))
            {
                device.SetRenderTarget(target);
                typeof(Game1).GetMethod("Draw", Any).Invoke(Game, new object[] { new GameTime() });
                device.SetRenderTarget(null);
                Color[] pixels = new Color[800 * 480];
                target.GetData(pixels);
                return pixels;
            }
        }

        public static bool Shows(Color[] pixels, Rectangle area, Color color)
        {
            for (int y = area.Top; y < area.Bottom; y++)
                for (int x = area.Left; x < area.Right; x++)
                    if (pixels[y * 800 + x] == color)
                        return true;
            return false;
        }

        /// <summary>
        /// The colour of one of Game1's flat placeholder textures.
        /// </summary>
        public Color Flat(string texture)
        {
            Color[] one = new Color[1];
            Get<Texture2D>(texture).GetData(0, new Rectangle(0, 0, 1, 1), one, 0, 1);
            return one[0];
        }

        public void Dispose()
        {
            Game.Dispose();
        }
    }
}
