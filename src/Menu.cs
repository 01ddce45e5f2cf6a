using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace MyFirstGame
{
    /// <summary>
    /// Vertical text menu with one selected index. Items are spaced 100 px apart.
    /// </summary>
    class Menu
    {
        private Texture2D imgCursorMenu;

        private SpriteFont fontMenu;

        private List<string> itemMenu;

        private Color colorNoSeleccionado, colorSeleccionado;

        private int itemActual, xImgCursor, yImgCursor;

        private Vector2 posMenu;

        private KeyboardState tecladoPasado, tecladoActual;

        public int ItemActual
        {
            get { return itemActual; }
            set { itemActual = value; }
        }

        public List<string> ItemMenu
        {
            get { return itemMenu; }
            set
            {
                // Null is rejected because Draw, totalItems and tamanoItem index the list.
                if (value == null)
                    throw new Exception("Lista de items no puede ser nula");
                itemMenu = value;
            }
        }

        public SpriteFont FontMenu
        {
            get { return fontMenu; }
            set
            {
                if (value == null)
                    throw new Exception("Fuente no puede ser nula");
                fontMenu = value;
            }
        }

        public Color ColorNoSeleccionado
        {
            get { return colorNoSeleccionado; }
            set { colorNoSeleccionado = value; }
        }

        public Color ColorSeleccionado
        {
            get { return colorSeleccionado; }
            set { colorSeleccionado = value; }
        }

        public int totalItems
        {
            get { return itemMenu.Count; }
        }

        /// <summary>
        /// Goes through FontMenu so a null font throws here rather than at draw time.
        /// </summary>
        public Menu(Color colorNoSeleccionado, Color colorSeleccionado, SpriteFont font, Texture2D imgCursorMenu)
        {
            FontMenu = font;
            this.colorNoSeleccionado = colorNoSeleccionado;
            this.colorSeleccionado = colorSeleccionado;
            itemMenu = new List<string>();
            ItemActual = 0;
            this.imgCursorMenu = imgCursorMenu;
        }

        public void addItemMenu(string nombreItem, Vector2 posicion)
        {
            itemMenu.Add(nombreItem);
            posMenu = posicion;
        }

        /// <summary>
        /// Keeps the previous and current keyboard snapshots for edge detection.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            tecladoPasado = tecladoActual;
            tecladoActual = Keyboard.GetState();
        }

        /// <summary>
        /// Calls Begin/End itself, so it must not be called inside an open SpriteBatch.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Begin();

            for (int i = 0; i < itemMenu.Count; i++)
            {
                // The selected item uses colorSeleccionado. The i * 100 offset must match
                // tamanoItem so clicks line up with the text.
                if (i == itemActual)
                    spriteBatch.DrawString(fontMenu, itemMenu[i], posMenu + new Vector2(0, i * 100),
                        colorSeleccionado);
                else
                    spriteBatch.DrawString(fontMenu, itemMenu[i], posMenu + new Vector2(0, i * 100),
                        colorNoSeleccionado);

            }

            if (imgCursorMenu != null)
                spriteBatch.Draw(imgCursorMenu, new Rectangle(xImgCursor, yImgCursor, 83, 83), Color.Aqua);


            spriteBatch.End();
        }

        /// <summary>
        /// Hit box for item: the same 100 px spacing as Draw, sized to the measured text.
        /// </summary>
        public Rectangle tamanoItem(int item)
        {
            return new Rectangle((int)posMenu.X, (int)posMenu.Y + item * 100, (int)fontMenu.MeasureString(itemMenu[item]).X, (int)fontMenu.MeasureString(itemMenu[item]).Y);
        }
        /// <summary>
        /// Stops at the first item. There is no wrap-around.
        /// </summary>
        public void seleccionarAnterior()
        {
            if (itemActual > 0)
            {
                itemActual--;
            }
        }

        /// <summary>
        /// Stops at the last item. With an empty list Count - 1 is -1, so nothing changes.
        /// </summary>
        public void seleccionarSiguiente()
        {
            if (itemActual < itemMenu.Count - 1)
                itemActual++;
        }
    }
}
