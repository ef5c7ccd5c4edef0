using System;

namespace DeviceManager.UI.modules
{
	/// <summary>ImportData's progress: all rows, and the rows processed so far.</summary>
	public delegate void Update_ImportProgress(int TotalRecords, int ProcessedRecords);
	/// <summary>ImportData has finished: rows imported, rows rejected, all rows.</summary>
	public delegate void Stop_ImportData(int ValidRecords, int InvalidRecords, int TotalRecords);
	/// <summary>ImportData's per-row log: row index, 0 when imported (else the reject code), the reason and the row count.</summary>
	public delegate void WriteLogProcess(int RecordNo, int Status, string Reason, int TotalRecords);

	/// <summary>Stopdevice's events; the argument is the Stopdevice itself.</summary>
	public delegate void NotifyFinish(object obj);
	public delegate void NotifyError(object obj);
	public delegate void NotifyConnction(object obj);
}
