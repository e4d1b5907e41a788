/*
 * Serves as the base for log event data, capturing time, thread, source log and message when it is
 * constructed. Display text comes from an overridable title and message. FullMessage and ToString
 * are computed once and cached, so later changes in what the overrides return are not reflected.
 */
using System;
using System.Globalization;
using System.Threading;

namespace NationalInstruments.Core
{
	public abstract class LoggingEventArgs : EventArgs
	{
		private string _stringRepresentationCached;

		private string _fullMessageCached;

		public DateTime Time { get; private set; }

		public TimeSpan TimeOffsetFromStart => Time.Subtract(Log.StartTime);

		public Thread Thread { get; private set; }

		public CoreEventLog Source { get; private set; }

		public string Message { get; private set; }

		public virtual string DisplayTitle => string.Empty;

		public virtual string DisplayMessage => Message;

		public string FullMessage
		{
			get
			{
				if (_fullMessageCached == null)
				{
					if (string.IsNullOrEmpty(DisplayTitle))
					{
						_fullMessageCached = DisplayMessage;
					}
					else
					{
						_fullMessageCached = DisplayTitle + ": " + DisplayMessage;
					}
				}
				return _fullMessageCached;
			}
		}

		protected LoggingEventArgs(DateTime time, Thread thread, CoreEventLog source, string message)
		{
			Time = time;
			Thread = thread;
			Source = source;
			Message = message;
		}

		public sealed override string ToString()
		{
			if (_stringRepresentationCached == null)
			{
				TimeSpan timeSpan = TimeOffsetFromStart;
				string fullMessage = FullMessage;
				// The output is the offset from the log start as zero-padded seconds and
				// milliseconds, the source's full name unless it equals the global log's name, and
				// then the message. For example, 65.042 s, source "A.B" and message "x" give
				// "065.042 A.B x".
				_stringRepresentationCached = string.Format(CultureInfo.InvariantCulture, "{0:000}.{1:000} {2}{3}", (int)timeSpan.TotalSeconds, timeSpan.Milliseconds, (Source.FullName == Log.Global.Name) ? string.Empty : (Source.FullName + " "), fullMessage);
			}
			return _stringRepresentationCached;
		}
	}
}
