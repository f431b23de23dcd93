using System.Collections;

public partial class UIDownloadTest
{
	/// <summary>
	/// Runs the download again. The game packages ship with the app, so it ends at once, full.
	/// </summary>
	private IEnumerator DownLoadGameThread()
	{
		IsLoading = true;
		yield return null;
		SetProgress(1f, false);
		IsLoading = false;
	}
}
