/*
 * Exposes the menu's item list, font and the two item colours as read-write properties over the
 * partial class's own private fields, refusing only a null list or a null font.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace MyFirstGame
{
    partial class Menu
    {
        public List<string> ItemMenu
        {
            get { return itemsMenu; }
            set
            {
                // A null list or font throws a plain Exception and keeps the old value; the colour
                // setters accept any value.
                if (value == null)
                    throw new Exception("Lista de items no puede ser nula");
                itemsMenu = value;
            }
        }

        public SpriteFont FontMenu
        {
            get { return fuente; }
            set
            {
                if (value == null)
                    throw new Exception("Fuente no puede ser nula");
                fuente = value;
            }
        }

        public Color ColorNoSeleccionado
        {
            get { return noSeleccionado; }
            set { noSeleccionado = value; }
        }

        public Color ColorSeleccionado
        {
            get { return seleccionado; }
            set { seleccionado = value; }
        }
    }
}
