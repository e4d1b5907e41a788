/*
 * Implements a tree of event logs in which each log forwards its line, usage and error events to
 * the parent it registered with, so a subscriber on an ancestor also sees the events of its
 * descendants. Children are held through weak references and pruned whenever they are read.
 * WriteLine, LogError and ReportErrorInternal raise LineAppended, while ReportError and
 * ReportErrorInternal pass through ReportErrorCore, which sends every error to the event source
 * and, for standard errors, may also produce a dump and raise ErrorReported. Per-key usage and
 * text counts build up until FlushCounters sends them out and clears them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using NationalInstruments.Core.IO;
using NationalInstruments.UsageDataLogging;

namespace NationalInstruments.Core
{
	public class DefaultLog : CoreEventLog
	{
		/// <summary>
		/// This field has no initializer, so the id that RegisterCounters writes while the static
		/// _counter is being initialized is kept.
		/// </summary>
		private static int _totalReportErrorInternalCounter;

		/// <summary>
		/// This counter is shared by every log and by both LogError and ReportErrorInternal, and it
		/// is incremented atomically. Each dump and text file pair therefore gets its own number in
		/// the process, starting at 1.
		/// </summary>
		private static int _logErrorId;

		/// <summary>
		/// The references are weak so that a parent does not keep its children alive by itself.
		/// Dead entries are removed in Children.
		/// </summary>
		private readonly List<WeakReference> _children = new List<WeakReference>();

		/// <summary>
		/// Each dictionary is created only on the first IncrementCounter for its counter type, and
		/// FlushCounters uses IsValueCreated to skip the ones never touched.
		/// </summary>
		private Lazy<Dictionary<string, int>> _textCountDictionary;

		private Lazy<Dictionary<string, int>> _usageCountDictionary;

		private readonly string _fullName;

		private readonly string _name;

		private readonly CoreEventLog _parent;

		private string _productName;

		private static PlatformPerformanceCounter _counter = RegisterCounters();

		/// <summary>
		/// The getter returns the log's own registered name when it is non-empty, and otherwise
		/// asks the parent, recursing up the chain. A root log with nothing registered returns its
		/// raw null or empty value.
		/// </summary>
		public override string ProductName
		{
			get
			{
				if (!string.IsNullOrEmpty(_productName))
				{
					return _productName;
				}
				if (_parent != null)
				{
					return _parent.ProductName;
				}
				return _productName;
			}
		}

		private static PlatformPerformanceCounter RegisterCounters()
		{
			PlatformPerformanceCounter platformPerformanceCounter = new PlatformPerformanceCounter("Default Log");
			_totalReportErrorInternalCounter = platformPerformanceCounter.AddEtwTrackedCounter("Total Internal Errors", "Number of ReportErrorInternal calls");
			platformPerformanceCounter.Register();
			return platformPerformanceCounter;
		}

		/// <summary>
		/// This constructor builds a root log with no parent. Unlike the public constructor, it
		/// accepts an empty name and a name containing periods.
		/// </summary>
		internal DefaultLog(string name)
		{
			Verifier.VerifyArgumentIsNotNull(name, "name");
			_parent = null;
			_name = name;
			_fullName = _name;
			_usageCountDictionary = new Lazy<Dictionary<string, int>>();
			_textCountDictionary = new Lazy<Dictionary<string, int>>();
		}

		/// <summary>
		/// Periods are rejected because FullName uses them as separators. For example, a parent "A"
		/// and a child "B" give the full name "A.B", while children of Log.Global keep just their
		/// own name. The constructor registers itself with the parent last, so the parent
		/// subscribes to an object that is already fully set up.
		/// </summary>
		public DefaultLog(CoreEventLog parent, string name)
		{
			Verifier.VerifyArgumentIsNotNull(parent, "parent");
			Verifier.VerifyArgumentIsNotNullOrEmpty(name, "name");
			if (name.Contains("."))
			{
				throw new ArgumentException("Name cannot contain a period.");
			}
			_parent = parent;
			_name = name;
			if (_parent == Log.Global)
			{
				_fullName = _name;
			}
			else
			{
				_fullName = _parent.FullName + "." + _name;
			}
			_usageCountDictionary = new Lazy<Dictionary<string, int>>();
			_textCountDictionary = new Lazy<Dictionary<string, int>>();
			_parent.AddChildLog(this);
		}

		public override string Name => _name;

		public override string FullName => _fullName;

		public override CoreEventLog Parent => _parent;

		/// <summary>
		/// An object can be collected between the IsAlive pruning and the Target read, so null
		/// targets are filtered out again before the snapshot list is returned.
		/// </summary>
		public override ReadOnlyCollection<CoreEventLog> Children
		{
			get
			{
				lock (_children)
				{
					ListHelper.RemoveWhere(_children, (WeakReference reference) => !reference.IsAlive);
					return _children.Select((WeakReference reference) => reference.Target as CoreEventLog).Where((CoreEventLog log) => log != null).ToList().AsReadOnly();
				}
			}
		}

		/// <summary>
		/// The constructor already adds the new log to this log's children, and the caller receives
		/// it with WriteLineEnabled turned on.
		/// </summary>
		public override CoreEventLog AddChildLog(string name)
		{
			Verifier.VerifyArgumentIsNotNull(name, "name");
			return new DefaultLog(this, name)
			{
				WriteLineEnabled = true
			};
		}

		/// <summary>
		/// The Children getter takes the same lock again, which is allowed because Monitor locks
		/// are reentrant. A log that is already present is returned without a second subscription,
		/// which would otherwise forward each of its events twice. The subscription itself happens
		/// outside the lock.
		/// </summary>
		public override CoreEventLog AddChildLog(CoreEventLog log)
		{
			Verifier.VerifyArgumentIsNotNull(log, "log");
			bool flag;
			lock (_children)
			{
				flag = !Children.Contains(log);
				if (flag)
				{
					_children.Add(new WeakReference(log));
				}
			}
			if (flag)
			{
				PropagateChildEventsToSelf(log);
			}
			return log;
		}

		/// <summary>
		/// Returns the children's short names joined by ", ", or "(none)" when no child is alive.
		/// </summary>
		private string GetChildrenNames()
		{
			List<string> list = Children.Select((CoreEventLog log) => log.Name).ToList();
			if (!list.Any())
			{
				return "(none)";
			}
			return string.Join(", ", list);
		}

		public override event EventHandler<LineAppendedEventArgs> LineAppended;

		public override event EventHandler<ErrorReportedEventArgs> ErrorReported;

		public override event EventHandler<UsageReportedEventArgs> UsageReported;

		protected virtual void OnLineAppended(LineAppendedEventArgs e)
		{
			Verifier.VerifyArgumentIsNotNull(e, "e");
			this.LineAppended?.Invoke(this, e);
		}

		protected virtual void OnErrorReported(ErrorReportedEventArgs e)
		{
			Verifier.VerifyArgumentIsNotNull(e, "e");
			this.ErrorReported?.Invoke(this, e);
		}

		protected virtual void OnUsageReported(UsageReportedEventArgs e)
		{
			Verifier.VerifyArgumentIsNotNull(e, "e");
			this.UsageReported?.Invoke(this, e);
		}

		/// <summary>
		/// Line events are forwarded only while this log's WriteLineEnabled is true at the moment
		/// the event fires, whereas usage and error events are always forwarded. Because the
		/// handlers raise this log's own events, which its own parent subscribed to, events climb
		/// the whole chain. The handlers capture this log, so a living child also keeps its parent
		/// reachable.
		/// </summary>
		protected virtual void PropagateChildEventsToSelf(CoreEventLog child)
		{
			Verifier.VerifyArgumentIsNotNull(child, "child");
			child.LineAppended += delegate(object sender, LineAppendedEventArgs e)
			{
				if (WriteLineEnabled)
				{
					OnLineAppended(e);
				}
			};
			child.UsageReported += delegate(object sender, UsageReportedEventArgs e)
			{
				OnUsageReported(e);
			};
			child.ErrorReported += delegate(object sender, ErrorReportedEventArgs e)
			{
				OnErrorReported(e);
			};
		}

		/// <summary>
		/// UsageReported subscribers are not counted here.
		/// </summary>
		public virtual bool HasEventListeners => this.LineAppended != null || this.ErrorReported != null;

		public override bool WriteLineEnabled { get; set; }

		public override bool PreventErrorsFromHavingStackTraces { get; set; }

		/// <summary>
		/// A null message is sent as an empty string.
		/// </summary>
		public override void WriteLine(string message)
		{
			if (WriteLineEnabled)
			{
				DateTime utcNow = DateTime.UtcNow;
				Thread currentThread = Thread.CurrentThread;
				OnLineAppended(new LineAppendedEventArgs(utcNow, currentThread, this, message ?? string.Empty));
			}
		}

		/// <summary>
		/// Cancellation and thread-abort exceptions are ignored completely. Otherwise, outside
		/// tests and while nonfatal logging is on, a dump and a text file are written; for example,
		/// counter value 3 gives NonfatalMiniDump_3.dmp and NonfatalLoggedError_3.txt. Any caught
		/// failure in that block turns nonfatal logging off globally. A line event is then raised
		/// whatever WriteLineEnabled is.
		/// </summary>
		public override void LogError(uint errorId, Exception exception, string message)
		{
			if (exception is OperationCanceledException || exception is ThreadAbortException)
			{
				return;
			}
			string text;
			if (!GlobalTestingState.IsInTestCode && Log.LogNonfatalErrors)
			{
				try
				{
					int num = Interlocked.Increment(ref _logErrorId);
					string path = LongPath.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "National Instruments", ProductName);
					LongPathDirectory.CreateDirectory(path);
					try
					{
						string path2 = LongPath.Combine(path, "NonfatalMiniDump_" + num.ToString(CultureInfo.InvariantCulture) + ".dmp");
						// The counter restarts in every process, so a file with the same number
						// may already exist and is deleted before the new dump is written.
						LongPathFile.Delete(path2);
						// A failed dump is swallowed here, so the text file is still written.
						NativeMethods.MiniDumpToFile(path2, NierHelper.GetMiniDumpType());
					}
					catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
					{
					}
					string path3 = LongPath.Combine(path, "NonfatalLoggedError_" + num.ToString(CultureInfo.InvariantCulture) + ".txt");
					text = "Error Occurred: \n" + message + "\n\nException: " + exception + "\n\n";
					StackTrace stackTrace = new StackTrace(fNeedFileInfo: true);
					text += stackTrace.ToString();
					LongPathFile.WriteAllText(path3, text);
				}
				catch (Exception ex4) when (ExceptionHelper.ShouldExceptionBeCaught(ex4))
				{
					Log.LogNonfatalErrors = false;
				}
			}
			// The text file content is not reused; the event carries only the message and the
			// exception.
			text = message + "\n\nException: " + exception;
			DateTime utcNow = DateTime.UtcNow;
			Thread currentThread = Thread.CurrentThread;
			OnLineAppended(new LineAppendedEventArgs(utcNow, currentThread, this, text));
		}

		public override void ReportUsage(string key, string value, string uniqueIdentifier, UsageDetail usageDetail)
		{
			UsageReportedEventArgs e = new UsageReportedEventArgs(DateTime.UtcNow, Thread.CurrentThread, this, value, key, uniqueIdentifier, usageDetail);
			OnUsageReported(e);
		}

		/// <summary>
		/// Any counter type other than Usage goes to the text dictionary. For a missing key,
		/// TryGetValue leaves the value at 0, so the first call stores 1.
		/// </summary>
		public override void IncrementCounter(string key, CounterType counterToUse)
		{
			Dictionary<string, int> dictionary = ((counterToUse != CounterType.Usage) ? this._textCountDictionary.Value : this._usageCountDictionary.Value);
			int value = 0;
			lock (dictionary)
			{
				dictionary.TryGetValue(key, out value);
				dictionary[key] = ++value;
			}
		}

		/// <summary>
		/// Usage entries are written as "key,count;" and sent in chunks of at most about 1000
		/// characters. For example, with 990 characters already buffered, key "Open" with count 12
		/// needs 990+4+2+2=998 characters, so it is appended; key "OpenFile" would need 1002, so
		/// the buffer is sent first. The dictionary is cleared after it is sent.
		/// </summary>
		public override void FlushCounters()
		{
			Dictionary<string, int> value;
			bool lockTaken;
			if (_usageCountDictionary.IsValueCreated)
			{
				value = this._usageCountDictionary.Value;
				lockTaken = false;
				try
				{
					// The lock is the same dictionary that IncrementCounter locks, so increments
					// cannot interleave with a flush.
					Monitor.Enter(value, ref lockTaken);
					if (this._usageCountDictionary.Value.Count > 0)
					{
						StringBuilder stringBuilder = new StringBuilder();
						foreach (KeyValuePair<string, int> item in this._usageCountDictionary.Value)
						{
							if (stringBuilder.Length + item.Key.Length + item.Value.ToString(CultureInfo.InvariantCulture).Length + 2 > 1000)
							{
								CoreEventSource.Log.LogUsage("NG_COUNTER_USAGE", stringBuilder.ToString(), "]NM^\\XcL\\dZKVL");
								stringBuilder.Clear();
							}
							stringBuilder.Append(item.Key);
							stringBuilder.Append(",");
							stringBuilder.Append(item.Value.ToString(CultureInfo.InvariantCulture));
							stringBuilder.Append(";");
						}
						if (stringBuilder.Length > 0)
						{
							CoreEventSource.Log.LogUsage("NG_COUNTER_USAGE", stringBuilder.ToString(), "]NM^\\XcL\\dZKVL");
						}
						this._usageCountDictionary.Value.Clear();
					}
				}
				finally
				{
					if (lockTaken)
					{
						Monitor.Exit(value);
					}
				}
			}
			// Returns early when no text counter was ever incremented.
			if (!_textCountDictionary.IsValueCreated)
			{
				return;
			}
			value = this._textCountDictionary.Value;
			lockTaken = false;
			try
			{
				Monitor.Enter(value, ref lockTaken);
				if (this._textCountDictionary.Value.Count <= 0)
				{
					return;
				}
				StringBuilder stringBuilder2 = new StringBuilder();
				foreach (KeyValuePair<string, int> item2 in this._textCountDictionary.Value)
				{
					stringBuilder2.Append(item2.Key);
					stringBuilder2.Append(",");
					stringBuilder2.Append(item2.Value.ToString(CultureInfo.InvariantCulture));
					stringBuilder2.Append(";");
				}
				this._textCountDictionary.Value.Clear();
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(value);
				}
			}
		}

		/// <summary>
		/// Registering a null or empty name makes ProductName fall back to the parent again.
		/// </summary>
		public override void RegisterProductName(string productName)
		{
			_productName = productName;
		}

		/// <summary>
		/// Every call increments the performance counter. Outside tests, CrashNonfatalErrors also
		/// sends the error down the standard path, with its dump and ErrorReported event, and
		/// LogNonfatalErrors writes a normal minidump plus a text file that leaves out the
		/// exception. After that, a line event, an internal report (which reaches only the event
		/// source) and the debug notification always follow. Unlike LogError, cancellation
		/// exceptions are not skipped at this level.
		/// </summary>
		public override void ReportErrorInternal(uint errorId, Exception exception, string message)
		{
			_counter.IncrementCounter(_totalReportErrorInternalCounter);
			if (!GlobalTestingState.IsInTestCode)
			{
				if (Log.CrashNonfatalErrors)
				{
					ReportErrorCore(errorId, ReportedErrorType.Standard, exception, message);
				}
				if (Log.LogNonfatalErrors)
				{
					try
					{
						int num = Interlocked.Increment(ref _logErrorId);
						string path = LongPath.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "National Instruments", ProductName);
						LongPathDirectory.CreateDirectory(path);
						try
						{
							string path2 = LongPath.Combine(path, "NonfatalMiniDump_" + num.ToString(CultureInfo.InvariantCulture) + ".dmp");
							LongPathFile.Delete(path2);
							NativeMethods.MiniDumpToFile(path2, MinidumpType.MiniDumpNormal);
						}
						catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
						{
						}
						string path3 = LongPath.Combine(path, "NonfatalLoggedError_" + num.ToString(CultureInfo.InvariantCulture) + ".txt");
						string contents = "Error Occurred: \n" + message + "\n\n";
						StackTrace stackTrace = new StackTrace(fNeedFileInfo: true);
						contents += stackTrace.ToString();
						LongPathFile.WriteAllText(path3, contents);
					}
					catch (Exception ex3) when (ExceptionHelper.ShouldExceptionBeCaught(ex3))
					{
						Log.LogNonfatalErrors = false;
					}
				}
			}
			DateTime utcNow = DateTime.UtcNow;
			Thread currentThread = Thread.CurrentThread;
			OnLineAppended(new LineAppendedEventArgs(utcNow, currentThread, this, message ?? string.Empty));
			ReportErrorCore(errorId, ReportedErrorType.Internal, exception, message);
			DebugSupport.OnInternalErrorReported(exception, message);
		}

		public override void ReportError(uint errorId, Exception exception, string message)
		{
			ReportErrorCore(errorId, ReportedErrorType.Standard, exception, message);
		}

		/// <summary>
		/// Every error reaches the event source, internal and cancellation errors included, before
		/// the early returns. The originating trace prefers the exception's own stack trace and
		/// otherwise uses the user stack trace. Both stay null when
		/// PreventErrorsFromHavingStackTraces is set. The dump and the event happen only without an
		/// attached debugger, unless AlwaysShowErrorDialog or SuppressDialogs forces them.
		/// </summary>
		private void ReportErrorCore(uint errorId, ReportedErrorType errorType, Exception exception, string message)
		{
			CoreEventSource.Log.ReportError(errorId, errorType, exception, message);
			if (errorType == ReportedErrorType.Internal)
			{
				return;
			}
			if (exception is OperationCanceledException || exception is ThreadAbortException)
			{
				return;
			}
			string originatingStackTrace = null;
			StackTrace userStackTrace = null;
			if (!PreventErrorsFromHavingStackTraces)
			{
				userStackTrace = Log.GetUserStackTrace(1);
				originatingStackTrace = ((exception != null && exception.StackTrace != null) ? exception.StackTrace : userStackTrace.ToString());
			}
			if (!PlatformDebuggerAttached.IsAttached || Log.AlwaysShowErrorDialog || AutomationState.SuppressDialogs)
			{
				NIErrorReporting.GenerateDump(errorId, errorType, exception, message, userStackTrace);
				ErrorReportedEventArgs e = new ErrorReportedEventArgs(errorType, DateTime.UtcNow, Thread.CurrentThread, this, message ?? string.Empty, exception, originatingStackTrace, ProductName, errorId);
				OnErrorReported(e);
			}
		}

		/// <summary>
		/// Produces output such as "FullName = A.B, WriteLineEnabled = True, Children = (none)".
		/// </summary>
		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "FullName = {0}, WriteLineEnabled = {1}, Children = {2}", FullName, WriteLineEnabled, GetChildrenNames());
		}
	}
}
