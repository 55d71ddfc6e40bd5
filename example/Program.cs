// The start: level 0, the main menu, then the actions on the command line (see README.md).
public static class Program
{
    public static void Main(string[] args)
    {
        Player.NewGame();
        Player.Run(args);
    }
}
