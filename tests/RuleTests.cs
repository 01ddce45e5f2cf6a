/*
 * Checks two rules without running the game: the menu's item cap with wraparound selection, and
 * how an animated texture advances and cycles its frames from elapsed time.
 */
using Microsoft.Xna.Framework;
using Xunit;

namespace MyFirstGame.Tests
{
    public class RuleTests
    {
        [Fact]
        public void Menu_KeepsAtMost20Items_AndWrapsBothWays()
        {
            Menu menu = new Menu(Color.White, Color.Red, null, null);
            for (int i = 0; i < 25; i++)
                menu.addItemMenu("item" + i, new Vector2(0, i));
            // Items past 20 are dropped; from 0, previous wraps to 19, and next from 19 returns to
            // 0.
            Assert.Equal(20, menu.totalItems);
            menu.seleccionarAnterior();
            Assert.Equal(19, menu.ItemActual);
            menu.seleccionarSiguiente();
            Assert.Equal(0, menu.ItemActual);
            menu.seleccionarSiguiente();
            Assert.Equal(1, menu.ItemActual);
        }

        [Fact]
        public void TexturaAnimada_AdvancesOneFramePerFrameTime_AndCyclesOverItsFrames()
        {
            TexturaAnimada boss = new TexturaAnimada(Vector2.Zero, 20, 10);
            // 0.05 s alone does not advance; 0.11 s in total advances one frame, and the step
            // after frame 19 returns to 0.
            boss.UpdateFrame(0.05f);
            Assert.Equal(0, Play.Of<int>(boss, "frame"));
            boss.UpdateFrame(0.06f);
            Assert.Equal(1, Play.Of<int>(boss, "frame"));
            for (int i = 0; i < 18; i++)
                boss.UpdateFrame(0.1f);
            Assert.Equal(19, Play.Of<int>(boss, "frame"));
            boss.UpdateFrame(0.1f);
            Assert.Equal(0, Play.Of<int>(boss, "frame"));
        }
    }
}
