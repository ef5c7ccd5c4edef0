using System;

namespace EventScheduler
{
    /// <summary>
    /// The kinds of schedule; their names are what Schedules.xml stores in ScheduleType.
    /// </summary>
    public enum ScheduleType
    {
        ONETIME,
        INTERVAL,
        DAILY,
        WEEKLY,
        MONTHLY
    }

    /// <summary>
    /// Called when a schedule fires, with the schedule's name.
    /// </summary>
    public delegate void Invoke(string scheduleName);

    /// <summary>
    /// A named schedule with the time it fires next. After it fires, NextInvokeTime moves on to
    /// the kind's next run that lies after now and falls on an allowed week day.
    /// </summary>
    public abstract class Schedule
    {
        private string name;
        private DateTime nextInvokeTime;
        // Indexed by DayOfWeek; every day is allowed until SetWeekDay says otherwise.
        private bool[] weekDays = new bool[] { true, true, true, true, true, true, true };

        public event Invoke OnTrigger;

        protected Schedule(string name, DateTime nextInvokeTime)
        {
            this.name = name;
            this.nextInvokeTime = nextInvokeTime;
        }

        public string Name
        {
            get { return name; }
        }

        public DateTime NextInvokeTime
        {
            get { return nextInvokeTime; }
            set { nextInvokeTime = value; }
        }

        public abstract ScheduleType Type { get; }

        public void SetWeekDay(DayOfWeek day, bool allowed)
        {
            weekDays[(int)day] = allowed;
        }

        private bool IsWeekDayAllowed(DayOfWeek day)
        {
            return weekDays[(int)day];
        }

        /// <summary>
        /// The run that follows the given one, before the week-day rule is applied.
        /// DateTime.MaxValue when the kind does not run again.
        /// </summary>
        protected abstract DateTime NextRun(DateTime run);

        /// <summary>
        /// Moves NextInvokeTime to the first run after now on an allowed day; false when there is none.
        /// </summary>
        public bool SetNextInvokeTime(DateTime now)
        {
            bool anyDay = Array.IndexOf(weekDays, true) >= 0;
            DateTime run = nextInvokeTime;
            while (anyDay && run != DateTime.MaxValue && (run <= now || !IsAllowed(run)))
                run = NextRun(run);
            if (!anyDay || run == DateTime.MaxValue)
                return false;
            nextInvokeTime = run;
            return true;
        }

        /// <summary>
        /// Whether a run at this moment may fire (its week day is allowed, and for interval
        /// schedules it lies inside the day's window).
        /// </summary>
        protected virtual bool IsAllowed(DateTime run)
        {
            return IsWeekDayAllowed(run.DayOfWeek);
        }

        /// <summary>
        /// Whether the run at NextInvokeTime may fire (its day is allowed).
        /// </summary>
        internal bool IsDue()
        {
            return IsAllowed(nextInvokeTime);
        }

        internal void Trigger()
        {
            Invoke handler = OnTrigger;
            if (handler != null)
                handler(name);
        }
    }

    /// <summary>Fires once, at its time.</summary>
    public class OneTimeSchedule : Schedule
    {
        public OneTimeSchedule(string name, DateTime time) : base(name, time)
        {
        }

        public override ScheduleType Type
        {
            get { return ScheduleType.ONETIME; }
        }

        protected override DateTime NextRun(DateTime run)
        {
            return DateTime.MaxValue;
        }
    }

    /// <summary>
    /// Fires every interval (in seconds) from its start, only between runFrom and runTo in the
    /// day (when both are zero, all day) and on allowed week days.
    /// </summary>
    public class IntervalSchedule : Schedule
    {
        private int interval;
        private TimeSpan runFrom;
        private TimeSpan runTo;

        public IntervalSchedule(string name, DateTime start, int interval, TimeSpan runFrom, TimeSpan runTo) : base(name, start)
        {
            this.interval = interval > 0 ? interval : 60;
            this.runFrom = runFrom;
            this.runTo = runTo;
        }

        public override ScheduleType Type
        {
            get { return ScheduleType.INTERVAL; }
        }

        private bool AllDay
        {
            get { return runFrom == TimeSpan.Zero && runTo == TimeSpan.Zero; }
        }

        protected override DateTime NextRun(DateTime run)
        {
            DateTime next = run.AddSeconds(interval);
            if (!AllDay && runFrom <= runTo)
            {
                // Outside the day's window the next run is the window's start: the same day
                // before it, the following day after it.
                if (next.TimeOfDay > runTo)
                    return next.Date.AddDays(1).Add(runFrom);
                if (next.TimeOfDay < runFrom)
                    return next.Date.Add(runFrom);
            }
            return next;
        }

        protected override bool IsAllowed(DateTime run)
        {
            if (!AllDay && runFrom <= runTo && (run.TimeOfDay < runFrom || run.TimeOfDay > runTo))
                return false;
            return base.IsAllowed(run);
        }
    }

    /// <summary>Fires every day at the same time, on allowed week days.</summary>
    public class DailySchedule : Schedule
    {
        public DailySchedule(string name, DateTime time) : base(name, time)
        {
        }

        public override ScheduleType Type
        {
            get { return ScheduleType.DAILY; }
        }

        protected override DateTime NextRun(DateTime run)
        {
            return run.AddDays(1);
        }
    }

    /// <summary>Fires every week on the same day and time.</summary>
    public class WeeklySchedule : Schedule
    {
        public WeeklySchedule(string name, DateTime time) : base(name, time)
        {
        }

        public override ScheduleType Type
        {
            get { return ScheduleType.WEEKLY; }
        }

        protected override DateTime NextRun(DateTime run)
        {
            return run.AddDays(7);
        }
    }

    /// <summary>
    /// Fires every month on the same day and time (the month's last day when it is shorter).
    /// </summary>
    public class MonthlySchedule : Schedule
    {
        private int months;
        private DateTime first;

        public MonthlySchedule(string name, DateTime time) : base(name, time)
        {
            this.first = time;
        }

        public override ScheduleType Type
        {
            get { return ScheduleType.MONTHLY; }
        }

        protected override DateTime NextRun(DateTime run)
        {
            // Counted from the first run, so a run on the 31st comes back to the 31st after a
            // shorter month.
            months++;
            return first.AddMonths(months);
        }
    }
}
