using System;
using System.Collections;

namespace GsmLink
{
	/// <summary>
	/// An ordered, thread-safe list of SmsMessage instances (the inbox, outbox and sent caches).
	/// </summary>
	public class SmsMessageCollection : IEnumerable
	{
		private ArrayList list = new ArrayList();

		public int Count
		{
			get { return list.Count; }
		}

		/// <summary>
		/// The object to lock while enumerating.
		/// </summary>
		public object SyncRoot
		{
			get { return list.SyncRoot; }
		}

		public void Add(SmsMessage message)
		{
			lock (SyncRoot)
			{
				list.Add(message);
			}
		}

		public void Insert(int index, SmsMessage message)
		{
			lock (SyncRoot)
			{
				list.Insert(index, message);
			}
		}

		/// <summary>
		/// Removes the message at index and returns it; null when there is none there.
		/// </summary>
		public SmsMessage GetMessage(int index)
		{
			lock (SyncRoot)
			{
				if (index < 0 || index >= list.Count)
				{
					return null;
				}
				SmsMessage message = (SmsMessage)list[index];
				list.RemoveAt(index);
				return message;
			}
		}

		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}
	}
}
