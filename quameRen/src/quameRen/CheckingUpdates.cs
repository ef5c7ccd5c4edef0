/*
 * Decides whether a newer application version is available and reports the result through one of
 * three events. GettingFileVersions gets a DataSet from the update web service and reads the local
 * version from App.config under the path given to the constructor. It then compares the two
 * Appversion strings. An equal or lower remote version raises Eevent_NoUpdates, and a higher one
 * raises Eevent_NewUpdates with the remote DataSet. A missing value on either side, or any
 * exception, raises Event_Exception, so callers subscribe to the events before calling
 * GettingFileVersions.
 */
using System;
using System.Data;
using quameRen.Updater;

namespace quameRen
{
    public class CheckingUpdates
    {
        string strremotefileversion = "";
        string strlocalfileversion = "";

        string strapppath = string.Empty;

        public event Del_NoUpdates Eevent_NoUpdates;
        public event Del_NewUpdates Eevent_NewUpdates;
        public event Del_UpdateException Event_Exception;

        public CheckingUpdates(string strAppPath)
        {
            strapppath = strAppPath;
        }

        // <summary>Getting Remote Fileinfo using Webservice </summary>
        /// <returns>returns Dataset</returns> 
        private DataSet GettingRemoteFileInfo()
        {
            // Returned as is if the call fails, so a service error looks like an empty reply with
            // no tables, which GettingFileVersions treats as no remote version.
            DataSet Ds = new DataSet();

            try
            {
                UpdateVersionInfo ObjUpdate = new UpdateVersionInfo();
                Ds = ObjUpdate.NewversionInfo();
                return Ds;
            }
            catch (Exception ex)
            {

                return Ds;
            }
        }

        //<summary>Gettig the Local File Info</summary>
        ///<returns>returns string version</returns>
        private string GettingLocalFileInfo()
        {
            string strlocalversion = "";

            try
            {
                DataSet Ds = new DataSet();
                // ReadXml infers tables from the config's elements; the first table's first row
                // must have an Appversion column, or the catch returns an empty string.
                Ds.ReadXml(strapppath + "\\App.config");
                strlocalversion = (Ds.Tables[0].Rows[0]["Appversion"]).ToString();
                return strlocalversion;
            }
            catch (Exception)
            {

                return strlocalversion;
            }
        }

        private static Version ParseVersion(string strversion)
        {
            string strtrimmed = strversion.Trim();
            // Version needs at least major.minor, so a bare "3" becomes "3.0"; a non-numeric
            // string throws, and GettingFileVersions turns that into Event_Exception.
            return new Version(strtrimmed.Contains(".") ? strtrimmed : strtrimmed + ".0");
        }

        //<summary>checking for version upadtes</summary>
        public void GettingFileVersions()
        {
            try
            {
                DataSet Dsremoteversion = new DataSet();
                Dsremoteversion = GettingRemoteFileInfo();

                if(Dsremoteversion.Tables.Count>0 && Dsremoteversion.Tables[0].Rows.Count>0)
                {
                    strremotefileversion = Dsremoteversion.Tables[0].Rows[0]["Appversion"].ToString();
                }
                strlocalfileversion = GettingLocalFileInfo();
                if (strremotefileversion != "" && strlocalfileversion != "")
                {

                    if (String.Equals(strremotefileversion, strlocalfileversion))
                    {
                        Eevent_NoUpdates();//No updates event triggers
                    }
                    else
                    {
                        // Compared as numbers: remote "1.10" against local "1.9" gives 1.10 > 1.9,
                        // so new updates, though "1.10" sorts lower as a string; a remote version
                        // below the local one falls to no updates.
                        if (ParseVersion(strremotefileversion) > ParseVersion(strlocalfileversion))
                        {
                            Eevent_NewUpdates(Dsremoteversion);//New updates Event Trigger
                        }
                        else
                        {
                            Eevent_NoUpdates();//No updates event triggers
                        }
                    }

                }
                else
                {

                        Event_Exception();//Version Exception event trigger
                }

            }
            catch (Exception)
            {

                    Event_Exception();
            }
        }
    }
}
