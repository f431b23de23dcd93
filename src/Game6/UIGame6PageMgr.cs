using System.IO;

namespace Game6
{
	/// <summary>
	/// Opens a seven-card poker page that is not shown, or closes it when it is.
	/// </summary>
	public static class UIGame6PageMgr
	{
		public static void OpenOrClosePage(string path)
		{
			if (UIManager.IsExistPage(Path.GetFileName(path)))
			{
				UIManager.HidePage(path);
			}
			else
			{
				UIManager.ShowPage(path, false);
			}
		}
	}
}
