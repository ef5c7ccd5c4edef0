using System;
using System.Collections;
using System.Threading;

namespace EventScheduler
{
    /// <summary>
    /// Keeps the program's schedules and fires each one's OnTrigger when its NextInvokeTime
    /// comes. A timer looks once a second; after a schedule fires it moves to its next run, and
    /// a schedule with no next run (a one-time schedule that has fired) is dropped.
    /// </summary>
    public class Scheduler
    {
        private static ArrayList schedules = new ArrayList();
        private static Timer timer;
        private static bool busy;

        /// <summary>
        /// Adds a schedule. A non-empty oldName first removes the schedule of that name (an edit).
        /// A null schedule is ignored.
        /// </summary>
        public static void AddSchedule(Schedule schedule, string oldName)
        {
            lock (schedules)
            {
                if (oldName != null && oldName != "")
                    Remove(oldName);
                if (schedule == null)
                    return;
                Remove(schedule.Name);
                schedules.Add(schedule);
                if (timer == null)
                    timer = new Timer(new TimerCallback(Tick), null, 1000, 1000);
            }
        }

        /// <summary>
        /// Removes the schedule of that name, if there is one.
        /// </summary>
        public static void RemoveSchedule(string name)
        {
            lock (schedules)
            {
                Remove(name);
            }
        }

        private static void Remove(string name)
        {
            for (int i = schedules.Count - 1; i >= 0; i--)
            {
                if (((Schedule)schedules[i]).Name == name)
                    schedules.RemoveAt(i);
            }
        }

        private static void Tick(object state)
        {
            ArrayList due = new ArrayList();
            lock (schedules)
            {
                if (busy)
                    return;
                busy = true;
                DateTime now = DateTime.Now;
                for (int i = schedules.Count - 1; i >= 0; i--)
                {
                    Schedule schedule = (Schedule)schedules[i];
                    if (schedule.NextInvokeTime > now)
                        continue;
                    if (schedule.IsDue())
                        due.Add(schedule);
                    if (!schedule.SetNextInvokeTime(now))
                        schedules.RemoveAt(i);
                }
                busy = false;
            }
            foreach (Schedule schedule in due)
                ThreadPool.QueueUserWorkItem(new WaitCallback(Fire), schedule);
        }

        private static void Fire(object state)
        {
            try
            {
                ((Schedule)state).Trigger();
            }
            catch (Exception)
            {
                // A failing handler must not end the program; the next run still comes.
            }
        }
    }
}
