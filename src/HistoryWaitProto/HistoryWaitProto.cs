using System;
using System.Collections.Generic;

/// <summary>
/// The player's lottery bets, newest first, as the history page reads them (the answer of cmd 106).
/// </summary>
[Serializable]
public class HistoryWaitProto
{
	public int cmd;
	public List<HistoryWaitProto.hisBriefEntry> hisBriefEntrys = new List<HistoryWaitProto.hisBriefEntry>();

	/// <summary>
	/// One bet: its draw (periode), play and number, the stake paid and, once drawn, the win.
	/// </summary>
	[Serializable]
	public class hisBriefEntry
	{
		public string time;
		public int countryType;
		public string periode;
		public int roomType;
		public int betType;
		public string betNumber;
		public long betJetton;
		public long betActualJetton;
		public long winJetton;
		public string status;
	}
}
