/// <summary>
/// Progress of one game package's download, from 0 to 1.
/// </summary>
public class MobileDownloader
{
	public float MProcess;
}
