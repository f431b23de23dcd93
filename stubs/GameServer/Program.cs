// Stand-in for the game's server (not a rebuild): started by `dotnet run --project stubs/GameServer`.
namespace GameServer
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			return 0;
		}
	}
}
