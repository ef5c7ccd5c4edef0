/// <summary>
/// Declares callback signatures that return nothing; nine take no arguments, Del_NewUpdates carries
/// a DataSet, and Del_PGBDownLoadStatus carries a total size and a downloaded size as doubles.
/// </summary>
public delegate void Del_Close();
public delegate void Del_DownloadException();
public delegate void Del_DownLoadClose();
public delegate void Del_DownLoadAbort();
public delegate void Del_NewUpdates(System.Data.DataSet Ds);
public delegate void Del_NoUpdates();
public delegate void Del_Exception();
public delegate void Del_Internet();
public delegate void Del_UpdateException();
public delegate void Del_PGBDownLoadStatus(double totalsize, double downloadedsize);
public delegate void Del_ShowProgress();
