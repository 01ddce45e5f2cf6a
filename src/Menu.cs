using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace MyFirstGame
{
    /// <summary>
    /// Three parallel lists (text, position, scale) share one index per item and must always grow
    /// together.
    /// </summary>
    partial class Menu
    {
        /// <summary>
        /// Once this many items exist, further addItemMenu calls are ignored without any signal.
        /// </summary>
        static int MAX = 20; // cuantos items quiero maximo
        private List<string> itemsMenu;
        private List<Vector2> posicionItems;
        private List<double> escala;
        private Color noSeleccionado; // Color de los items que no estan seleccionados
        private Color seleccionado; // Color de los items que estan seleccionados
        private SpriteFont fuente;

        // Texture de la flor, para indicar el item seleccionado
        Texture2D check;

        // Indicador del item que actualmente podemos modificar
        private int itemActual;
        public int ItemActual
        {
            get { return itemActual; }
            set { itemActual = value; }
        }

        // Total de items
        public int totalItems
        {
            get { return itemsMenu.Count; }
        }

        // Devuelve el alto y ancho del item dado su indice
        public Rectangle tamanoItem(int indexItem)
        {
            // Width and height are the unscaled text size, so they do not follow the growth drawn
            // for the selected item.
            return new Rectangle((int)posicionItems[indexItem].X, (int)posicionItems[indexItem].Y,
                (int)fuente.MeasureString(itemsMenu[indexItem]).X,
                (int)fuente.MeasureString(itemsMenu[indexItem]).Y);

        }

        /// <param name="noSeleccionadoColor">
        /// Color de los items que no esten seleccionados
        /// </param>
        /// <param name="seleccionadoColor">
        /// Color de los items que estan seleccionados
        /// </param>
        /// <param name="sp">
        /// Fuente a utilizar
        /// </param>
        public Menu(Color noSeleccionadoColor, Color seleccionadoColor,
            SpriteFont sp, Texture2D textura)
        {
            // la flor para indicar item seleccionado
            if (textura != null)
            {
                check = textura;
            }
            fuente = sp;
            itemsMenu = new List<string>();
            posicionItems = new List<Vector2>();
            escala = new List<double>();
            noSeleccionado = noSeleccionadoColor;
            seleccionado = seleccionadoColor;
            ItemActual = 0;
        }
        
        /// <summary>
        /// Agrega un item al menu
        /// </summary>
        /// <param name="descripcion">
        /// El texto del item
        /// </param>
        /// <param name="posicion">
        /// Su posicion en la pantalla
        /// </param>
        public void addItemMenu(string descripcion, Vector2 posicion)
        {
            // All three lists are appended together, keeping their indices aligned; every item
            // starts at scale 1.
            if (totalItems < MAX)
            {
                itemsMenu.Add(descripcion);
                posicionItems.Add(posicion);
                escala.Add(1);
            }
        }

        /// <summary>
        /// Selecciona el menu que se encuentra abajo del actual
        /// </summary>
        public void seleccionarSiguiente()
        {
            // With no items, this sets the selection to 0 even though no item exists.
            if (ItemActual < totalItems - 1)
                ItemActual++;
            // si esta en el ultimo item pasa al primero (efecto cíclico)
            else
                ItemActual = 0;
        }

        /// <summary>
        /// Selecciona el menu anterior al actual
        /// </summary>
        public void seleccionarAnterior()
        {
            // With no items, wrapping sets the selection to -1.
            if (ItemActual > 0)
                ItemActual--;
            // si esta en el primero item pasa al último (efecto cíclico)
            else
                ItemActual = totalItems - 1;
        }
        
        /// <summary>
        /// Update
        /// </summary>
        /// <param name="gameTime">Parámetro obligatorio del update.</param>
        public void Update(GameTime gameTime)
        {
            // el item seleccionado aumentara su tamanyo hasta 2
            // el resto disminuira hasta 1
            for (int indexItem = 0; indexItem < totalItems; indexItem++)
            {
                // Each call moves the scale by a fixed step, so the animation speed depends on how
                // often Update runs. ElapsedGameTime.Seconds is the whole-second part, so it is 0
                // for any frame shorter than one second. The scale can overshoot the limit by up
                // to one step: from 1.98 it goes to 2.02 and then stops.
                if (indexItem == ItemActual)
                {
                    // aumenta el tamanyo hasta 2 de escala
                    if (escala[indexItem] < 2)
                        escala[indexItem] += 0.04 + 10f * gameTime.ElapsedGameTime.Seconds;
                }
                else
                {
                    // disminuye el tamanyo hasta 1 de escala
                    if (escala[indexItem] > 1)
                        if( indexItem != ItemActual)
                        escala[indexItem] -= 0.04 + 10f * gameTime.ElapsedGameTime.Seconds;
                }
            }

        }

        /// <summary>
        /// Dibuja el menu
        /// </summary>
        /// <param name="spriteBatch">
        /// Obligatorio para dibujar
        /// </param>
        public void Draw(SpriteBatch spriteBatch)
        {
            // Begin and End are called inside this method, so the caller must not already have a
            // batch open.
            spriteBatch.Begin();

            for (int indexItem = 0; indexItem < totalItems; indexItem++)
            {
                // El item esta seleccionado
                if (indexItem == ItemActual)
                {
                    Vector2 posicion = posicionItems[indexItem];
                    // The offset is half the scale in pixels (at scale 2 that is 1 pixel), so the
                    // text grows from its top-left corner, not its center.
                    posicion.X -= (float)(escala[indexItem]/2);
                    posicion.Y -= (float)(escala[indexItem]/2);
                    if (check != null)
                    {
                        // The icon sits just left of the text, one texture width away, and keeps
                        // its own size.
                        spriteBatch.Draw(check,
                            new Vector2(posicion.X - check.Width, posicion.Y), Color.White);
                    }
                    spriteBatch.DrawString(fuente, itemsMenu[indexItem], posicion, seleccionado,
                        0.0f, new Vector2(0, 0), (float)escala[indexItem], SpriteEffects.None, 0);
                }
                    // El item no esta seleccionado
                else
                {
                    Vector2 posicion = posicionItems[indexItem];
                    posicion.X -= (float)(escala[indexItem] / 2);
                    posicion.Y -= (float)(escala[indexItem] / 2);
                    spriteBatch.DrawString(fuente, itemsMenu[indexItem], posicion, noSeleccionado,
                        0.0f, new Vector2(0,0), (float)escala[indexItem], SpriteEffects.None, 0);
                }
            }
            spriteBatch.End();
        }
    }
}
