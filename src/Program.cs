namespace MyFirstGame
{
    /// <summary>
    /// The main class.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(string[] args)
        {
            // Disposing the game when Run returns releases its graphics device and content.
            using (Game1 game = new Game1())
            {
                // Run blocks until the game exits.
                game.Run();
            }
        }
    }
}
