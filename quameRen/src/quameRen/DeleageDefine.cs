/*
 * Delegate types for the events raised by the update check and the file download; the progress
 * delegate carries total and downloaded sizes.
 */
using System.Data;

namespace quameRen
{
    public delegate void Del_NoUpdates();
    public delegate void Del_NewUpdates(DataSet Ds);
    public delegate void Del_UpdateException();
    public delegate void Del_PGBDownLoadStatus(double Totalsize,double downloadedsize);
    public delegate void Del_ShowProgress();
    public delegate void Del_DownLoadClose();
    public delegate void Del_DownLoadAbort();
    public delegate void Del_DownloadException();
}
