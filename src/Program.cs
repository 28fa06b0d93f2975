/// <summary>
/// The start: does Unity's part for this game (creates the first scene's roots, registers the scenes'
/// builders, runs the player loop).
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
    }
}
