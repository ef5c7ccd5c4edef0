using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace EventScheduler
{
    /// <summary>
    /// Helpers shared by the forms that create and edit schedules.
    /// </summary>
    public class SchedulerUtilities
    {
        /// <summary>
        /// Sets the days a schedule may run on from RunOnlyOn: day names joined by ",", either
        /// the English names ("Monday") or their first two letters ("Mo"). An empty list leaves
        /// every day allowed.
        /// </summary>
        public static void SetScheduleWeekDays(ref Schedule sc, string strWeekDays)
        {
            if (sc == null || strWeekDays == null || strWeekDays.Trim() == "")
                return;
            string[] arrWeekDays = strWeekDays.Split(',');
            foreach (DayOfWeek day in Enum.GetValues(typeof(DayOfWeek)))
            {
                bool allowed = false;
                foreach (string strDay in arrWeekDays)
                {
                    string name = strDay.Trim();
                    if (name.Length >= 2 && day.ToString().StartsWith(name, StringComparison.OrdinalIgnoreCase))
                        allowed = true;
                }
                sc.SetWeekDay(day, allowed);
            }
        }

        /// <summary>
        /// Deletes the named schedule: its row in Schedules.xml next to the executable, and its
        /// entry in the Scheduler.
        /// </summary>
        public static void RemoveSchedule(string scheduleName)
        {
            Scheduler.RemoveSchedule(scheduleName);
            string strPath = Path.Combine(Application.StartupPath, "Schedules.xml");
            if (!File.Exists(strPath))
                return;
            DataSet ds = new DataSet();
            ds.ReadXml(strPath);
            if (ds.Tables.Count == 0)
                return;
            bool removed = false;
            foreach (DataRow row in ds.Tables[0].Select())
            {
                if (row["ScheduleName"].ToString() == scheduleName)
                {
                    row.Delete();
                    removed = true;
                }
            }
            if (removed)
            {
                ds.AcceptChanges();
                ds.WriteXml(strPath);
            }
        }
    }
}
