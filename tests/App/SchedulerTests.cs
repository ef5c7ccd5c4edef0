using System;
using System.Threading;
using EventScheduler;
using Xunit;

namespace DeviceManager.Tests.App
{
	/// <summary>
	/// The EventScheduler engine that fires the program's schedules.
	/// </summary>
	public class SchedulerTests
	{
		// A Monday.
		static readonly DateTime Now = new DateTime(2026, 12, 14, 10, 0, 0);

		[Fact]
		public void EachKindMovesToItsNextRunAfterNow()
		{
			Schedule daily = new DailySchedule("daily", new DateTime(2026, 12, 10, 9, 0, 0));
			SchedulerUtilities.SetScheduleWeekDays(ref daily, "Friday,Saturday");
			Assert.True(daily.SetNextInvokeTime(Now));
			Assert.Equal(new DateTime(2026, 12, 18, 9, 0, 0), daily.NextInvokeTime);

			// Every 30 minutes between 09:00 and 17:00; after the window, the next day's start.
			Schedule interval = new IntervalSchedule("interval", new DateTime(2026, 12, 14, 8, 0, 0), 1800, new TimeSpan(9, 0, 0), new TimeSpan(17, 0, 0));
			Assert.True(interval.SetNextInvokeTime(Now));
			Assert.Equal(new DateTime(2026, 12, 14, 10, 30, 0), interval.NextInvokeTime);
			Assert.True(interval.SetNextInvokeTime(new DateTime(2026, 12, 14, 17, 0, 0)));
			Assert.Equal(new DateTime(2026, 12, 15, 9, 0, 0), interval.NextInvokeTime);

			Schedule weekly = new WeeklySchedule("weekly", new DateTime(2026, 11, 30, 9, 0, 0));
			Assert.True(weekly.SetNextInvokeTime(Now));
			Assert.Equal(new DateTime(2026, 12, 21, 9, 0, 0), weekly.NextInvokeTime);

			// The 31st comes back after a shorter month.
			Schedule monthly = new MonthlySchedule("monthly", new DateTime(2026, 1, 31, 9, 0, 0));
			Assert.True(monthly.SetNextInvokeTime(new DateTime(2026, 3, 1)));
			Assert.Equal(new DateTime(2026, 3, 31, 9, 0, 0), monthly.NextInvokeTime);

			Schedule once = new OneTimeSchedule("once", new DateTime(2026, 12, 14, 11, 0, 0));
			Assert.True(once.SetNextInvokeTime(Now));
			Assert.Equal(new DateTime(2026, 12, 14, 11, 0, 0), once.NextInvokeTime);
			Assert.False(once.SetNextInvokeTime(new DateTime(2026, 12, 14, 11, 0, 1)));
		}

		[Fact]
		public void SchedulerFiresADueScheduleOnceAndNotARemovedOne()
		{
			string fired = null;
			int count = 0;
			ManualResetEvent done = new ManualResetEvent(false);
			Schedule once = new OneTimeSchedule("SchedulerTests once", DateTime.Now.AddMilliseconds(500));
			once.OnTrigger += new Invoke(delegate(string name) { fired = name; Interlocked.Increment(ref count); done.Set(); });
			bool removedFired = false;
			Schedule removed = new OneTimeSchedule("SchedulerTests removed", DateTime.Now.AddMilliseconds(500));
			removed.OnTrigger += new Invoke(delegate(string name) { removedFired = true; });

			Scheduler.AddSchedule(once, "");
			Scheduler.AddSchedule(removed, "");
			Scheduler.RemoveSchedule("SchedulerTests removed");

			Assert.True(done.WaitOne(5000));
			Thread.Sleep(2500);
			Assert.Equal("SchedulerTests once", fired);
			Assert.Equal(1, count);
			Assert.False(removedFired);
		}
	}
}
