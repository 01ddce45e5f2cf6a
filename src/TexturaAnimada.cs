using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace MyFirstGame
{
    /// <summary>
    /// The texture is one horizontal strip of frames of equal width.
    /// </summary>
    public class TexturaAnimada
    {

        //Cuadros en la animación
        int framecount;
        //Textura con todos los frames de nuestros animación
        Texture2D myTexture;
        //Duración de nuestros frames
        float timePerFrame;
        //Frame actual
        int frame;
        //Total tiempo transcurrido
        float totalElapsed;
        //Posición en la que se dibuja
        public Vector2 position;

        /// <summary>
        /// Cons
        /// </summary>
        /// <param name="pos">Posición en la que aparece</param>
        /// <param name="frameCount">Total de fotogramas por animación</param>
        /// <param name="framesPerSec">Controla la duración de los fotogramas</param>
        public TexturaAnimada(Vector2 pos, int frameCount, int framesPerSec)
        {
            //Inicialización de las variables
            position = pos;
            // A frameCount of 0 makes the modulo in UpdateFrame and the division in DrawFrame
            // throw.
            framecount = frameCount;
            // Integer frames per second become seconds per frame, for example 8 gives 0.125
            // seconds. A value of 0 makes this infinity, so the frame never advances.
            timePerFrame = 1.0f / framesPerSec;
            frame = 0;
            totalElapsed = 0;
        }

        /// <summary>
        /// Carga la textura y lo en myTexture
        /// </summary>
        /// <param name="content">contenido</param>
        /// <param name="textName">textura a cargar</param>
        public void Load(ContentManager content, string textName)
        {
            // Load must be called before any DrawFrame, because the frame width is taken from this
            // texture.
            myTexture = content.Load<Texture2D>(textName);
        }

        /// <summary>
        /// Actualiza el fotograma
        /// </summary>
        /// <param name="elapsed">parámetro que indica el tiempo correspondiente a un frame</param>
        public void UpdateFrame(float elapsed)
        {
            // Elapsed time is in seconds and is added up across calls.
            totalElapsed += elapsed;

            // At most one frame advances per call. If elapsed is larger than timePerFrame, the
            // extra time carries over and is used up on later calls.
            if (totalElapsed > timePerFrame)
            {
                frame++;

                // cuando frame supere el total de la textura volvemos a 0
                frame = frame % framecount;

                // Subtracting the frame time instead of resetting to zero keeps the leftover, so
                // the average rate stays true.
                totalElapsed -= timePerFrame;
            }
        }
        
        /// <summary>
        /// Llamada al DrawFrame, dándole un nuevo parámetro antes del call
        /// </summary>
        /// <param name="batch"></param>
        public void DrawFrame(SpriteBatch batch)
        {
            // The public overload accepts any frame; values outside 0 to framecount-1 point
            // outside the sheet.
            DrawFrame(batch, frame);
        }

        /// <summary>
        /// Dibuja el fotograma actual.
        /// Con un draw normal dibujaríamos todo la textura con todos los fotogramas.
        /// Por eso solo dibujamos el rectángulo que queremos y lo posicionamos en <paramref name="position">posición</paramref>
        /// </summary>
        /// <param name="batch">Nos permite dar la orden de dibujar</param>
        /// <param name="frame">fotograma en el que nos encontramos</param>
        public void DrawFrame(SpriteBatch batch, int frame)
        {
            //calcula el ancho (rectángulo) para dibujar
            int FrameWidth = myTexture.Width / framecount;

            // caja delimitadora para dibujar
            Rectangle SourceRect = new Rectangle(FrameWidth * frame, 0, FrameWidth, myTexture.Height);
            
            //Dibujar las texturas
            batch.Draw(myTexture, position, SourceRect, Color.White, 0f, new Vector2(0, 0), 1f, SpriteEffects.None, 1f);
        }
    }
}
