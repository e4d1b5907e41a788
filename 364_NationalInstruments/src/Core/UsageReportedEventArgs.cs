/*
 * Log event arguments for a usage report add a log key, a unique identifier and a usage detail to
 * the base time, thread, source and message. All three are set only by the constructor.
 */
using System;
using System.Globalization;
using System.Threading;
using NationalInstruments.Core.Resources;
using NationalInstruments.UsageDataLogging;
namespace NationalInstruments.Core
{
	public sealed class UsageReportedEventArgs : LoggingEventArgs
	{
		private string _logKey;

		private UsageDetail _usageDetail;

		private string _uniqueIdentifier;
		public string LogKey
		{
			get
			{
				return this._logKey;
			}
		}
		public UsageDetail UsageDetail
		{
			get
			{
				return this._usageDetail;
			}
		}
		public string UniqueIdentifier
		{
			get
			{
				return this._uniqueIdentifier;
			}
		}
		public UsageReportedEventArgs(DateTime time, Thread thread, CoreEventLog source, string message, string key, string uniqueIdentifier, UsageDetail usageDetail) : base(time, thread, source, message)
		{
			this._logKey = key;
			this._usageDetail = usageDetail;
			this._uniqueIdentifier = uniqueIdentifier;
		}
		public override string DisplayMessage
		{
			get
			{
				// The localized format receives the key, the base message and the usage detail in
				// that order. UniqueIdentifier is not part of the displayed text.
				return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.UsageReportedEventArgs_DisplayMessage_Format, this.LogKey, base.Message, this.UsageDetail);
			}
		}
	}
}
