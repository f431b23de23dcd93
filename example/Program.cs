// The start: does the Unity player's part for the project's scripts.
public static class Program
{
	public static int Main(string[] args)
	{
		return 0;
	}
}
