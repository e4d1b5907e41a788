using System.Diagnostics;
using System.Globalization;
using System.Text;
using NationalInstruments.Composition;
using NationalInstruments.Core;
namespace NationalInstruments.VI.Compiler
{
	/// <summary>
	/// Class to log compile times for sample VIs and OpenG single VIs
	/// </summary>
	public class CompileTimeLogger
	{
		/// <summary>
		/// Marked not localized because it is a preference key, not user-facing text.
		/// </summary>
		private static readonly string LogCompileTimesPreferenceKey = LocalizationHelpers.NotLocalized("LogCompileTimes");

		/// <summary>
		/// CompileTimeLogger constructor
		/// </summary>
		/// <param name="viName">VI to compile</param>
		/// <param name="targetName">Target for the VI</param>
		/// <param name="host">CompositionHost for the VI</param>
		public CompileTimeLogger(string viName, string targetName, ICompositionHost host)
		{
			// The preference is read once at construction, so changing it later does not affect an
			// existing logger.
			this._logMessage = LogCompileTimes;
			this._viName = viName;
			this._targetName = targetName;
			this._host = host;
			// The watch does not run until Start is called; any Begin/End before then records 0.
			_watch = new MillisecondWatch();
		}

		/// <summary>
		/// Since an instance of CompileTimeLogger may be used for multiple entries,
		/// we may want to change what VI we're testing
		/// </summary>
		[Conditional("LogCompileTimes")]
		public void SetVIName(string viName)
		{
			this._viName = viName;
		}

		/// <summary>
		/// The Current Time
		/// </summary>
		private long CurrentTime
		{
			get
			{
				return _watch.CurrentTime;
			}
		}

		/// <summary>
		/// Time when VI is going to be compiled
		/// </summary>
		[Conditional("LogCompileTimes")]
		public void Start()
		{
			_watch.Start();
			// All other timestamps are milliseconds since Start, so only the differences between
			// them are meaningful.
			_beginTime = CurrentTime;
		}

		/// <summary>
		/// Time when Dfir to Code Model Conversion (a VI function) begins
		/// </summary>
		[Conditional("LogCompileTimes")]
		public void BeginDfirToCodeModelConversion()
		{
			this._dfirToCodeModelTime = CurrentTime;
		}

		/// <summary>
		/// Time when Dfir to Code Model Conversion (a VI function) ends
		/// </summary>
		[Conditional("LogCompileTimes")]
		public void EndDfirToCodeModelConversion()
		{
			// The period is correct only if the matching Begin ran first; otherwise it measures
			// from 0, the default.
			this._dfirToCodeModelPeriod = CurrentTime - this._dfirToCodeModelTime;
		}

		/// <summary>
		/// Time when conversion of code model to Backend Code model begins
		/// </summary>
		[Conditional("LogCompileTimes")]
		public void BeginVICodeModelToBackEndModel()
		{
			this._viCodeModelToBackEndModelTime = CurrentTime;
		}

		/// <summary>
		/// Time when conversion of code model to Backend Code model ends
		/// </summary>
		[Conditional("LogCompileTimes")]
		public void EndVICodeModelToBackEndModel()
		{
			this._viCodeModelToBackEndModelPeriod = CurrentTime - this._viCodeModelToBackEndModelTime;
		}

		/// <summary>
		/// Time when save of compile results
		/// </summary>
		[Conditional("LogCompileTimes")]
		public void SaveStarted()
		{
			this._saveTimeBegin = CurrentTime;
		}

		/// <summary>
		/// Time when end save of compile results
		/// </summary>
		[Conditional("LogCompileTimes")]
		public void SaveEnded()
		{
			this._saveTimePeriod = CurrentTime - this._saveTimeBegin;
		}

		/// <summary>
		/// Time when Serialize Back End Model begins.
		/// </summary>
		[Conditional("LogCompileTimes")]
		public void BeginSerializeBackEndModel()
		{
			this._serializeModelStartTime = CurrentTime;
		}

		/// <summary>
		/// Time when Serialize Back End Model ends
		/// </summary>
		[Conditional("LogCompileTimes")]
		public void EndSerializeBackEndModel()
		{
			this._SerializeBackendModelPeriod = CurrentTime - this._serializeModelStartTime;
		}

		/// <summary>
		/// Time when loading of the assembly begins
		/// </summary>
		[Conditional("LogCompileTimes")]
		public void BeginLoad()
		{
			this._loadStartTime = CurrentTime;
		}

		/// <summary>
		/// Time when loading of the assembly ends
		/// </summary>
		[Conditional("LogCompileTimes")]
		public void EndLoad()
		{
			this._loadPeriod = CurrentTime - this._loadStartTime;
		}

		/// <summary>
		/// Time when GetDependencies begins
		/// </summary>
		[Conditional("LogCompileTimes")]
		public void BeginGetDependencies()
		{
			_getDependenciesBegin = CurrentTime;
		}

		/// <summary>
		/// Time when GetDependencies ends
		/// </summary>
		/// <param name="subVIs">Number of subVIs</param>
		[Conditional("LogCompileTimes")]
		public void EndGetDependencies(int subVIs)
		{
			this._getDependenciesPeriod = CurrentTime - this._getDependenciesBegin;
			this._numSubVIs = subVIs;
		}

		/// <summary>
		/// Time when IsDirty begins
		/// </summary>
		[Conditional("LogCompileTimes")]
		public void BeginIsDirty()
		{
			this._beginIsDirty = CurrentTime;
		}

		/// <summary>
		/// Time when IsDirty ends
		/// </summary>
		/// <param name="wasDirty">Whether the VI was dirty</param>
		[Conditional("LogCompileTimes")]
		public void EndIsDirty(bool wasDirty)
		{
			this._isDirtyPeriod = CurrentTime - this._beginIsDirty;
			this._wasDirty = wasDirty;
		}

		/// <summary>
		/// Time when CalcDeltas begins
		/// </summary>
		[Conditional("LogCompileTimes")]
		public void BeginCalcDelta()
		{
			this._beginCalcDeltaTime = CurrentTime;
		}

		/// <summary>
		/// Time when CalcDeltas ends
		/// </summary>
		[Conditional("LogCompileTimes")]
		public void EndCalcDelta()
		{
			this._calcDeltaPeriod = CurrentTime - this._beginCalcDeltaTime;
		}

		/// <summary>
		/// Time when GetDfirPanels begins
		/// </summary>
		[Conditional("LogCompileTimes")]
		public void BeginGetDfirPanels()
		{
			this._beginGetDfirPanels = CurrentTime;
		}

		/// <summary>
		/// Time when GetDfirPanels ends
		/// </summary>
		/// <param name="numberOfPanels">Number of panels</param>
		[Conditional("LogCompileTimes")]
		public void EndGetDfirPanels(int numberOfPanels)
		{
			_getDfirPanelsPeriod = CurrentTime - _beginGetDfirPanels;
			this._numberOfPanels = numberOfPanels;
		}

		/// <summary>
		/// Time when SaveDfirToTemp begins
		/// </summary>
		[Conditional("LogCompileTimes")]
		public void BeginSaveToStream()
		{
			this._beginSaveToTemp = CurrentTime;
		}

		/// <summary>
		/// Time when SaveDfirToTemp ends
		/// </summary>
		[Conditional("LogCompileTimes")]
		public void EndSaveToStream()
		{
			this._saveToTempPeriod = CurrentTime - this._beginSaveToTemp;
		}

		/// <summary>
		/// Time when RemoveOldCode begins
		/// </summary>
		[Conditional("LogCompileTimes")]
		public void BeginRemoveOldCode()
		{
			this._beginRemoveOldCode = CurrentTime;
		}

		/// <summary>
		/// Time when RemoveOldCode ends
		/// </summary>
		/// <param name="numberOfRemovedReplaced">Number of removed or replaced items</param>
		[Conditional("LogCompileTimes")]
		public void EndRemoveOldCode(int numberOfRemovedReplaced)
		{
			this._removeOldCodePeriod = CurrentTime - this._beginRemoveOldCode;
			this._numberOfRemovedReplaced = numberOfRemovedReplaced;
		}

		/// <summary>
		/// Time when ReadModuleFromBuffer begins
		/// </summary>
		[Conditional("LogCompileTimes")]
		public void BeginReadModule()
		{
			this._beginReadModule = CurrentTime;
		}

		/// <summary>
		/// Time when ReadModuleFromBuffer ends
		/// </summary>
		[Conditional("LogCompileTimes")]
		public void EndReadModule()
		{
			this._readModulePeriod = CurrentTime - this._beginReadModule;
		}

		/// <summary>
		/// Time when UpdateFileHeader begins
		/// </summary>
		[Conditional("LogCompileTimes")]
		public void BeginCopyIntoMutable()
		{
			this._beginCopyIntoMutable = CurrentTime;
		}

		/// <summary>
		/// Time when UpdateFileHeader ends
		/// </summary>
		[Conditional("LogCompileTimes")]
		public void EndCopyIntoMutable()
		{
			this._copyIntoMutablePeriod = CurrentTime - this._beginCopyIntoMutable;
		}

		/// <summary>
		/// Time when PreloadDlls begins
		/// </summary>
		[Conditional("LogCompileTimes")]
		public void BeginPreloadDlls()
		{
			this._beginPreloadDlls = CurrentTime;
		}

		/// <summary>
		/// Time when PreloadDlls ends
		/// </summary>
		[Conditional("LogCompileTimes")]
		public void EndPreloadDlls()
		{
			this._preloadDllsPeriod = CurrentTime - this._beginPreloadDlls;
		}

		/// <summary>
		/// Time when compilation ends; builds the log message of the collected periods
		/// </summary>
		[Conditional("LogCompileTimes")]
		public void Done()
		{
			if (this._logMessage)
			{
				this._endTime = CurrentTime;
				// Example: Start at 0 and Done at 1500 give a total of 1500 ms.
				long totalPeriod = this._endTime - this._beginTime;
				long codeModelConversionPeriod = this._dfirToCodeModelPeriod;
				long backEndModelPeriod = this._SerializeBackendModelPeriod;

				// The invariant culture keeps the number format fixed whatever the machine locale.
				StringBuilder logStringMessage = new StringBuilder
					(string.Format(CultureInfo.InvariantCulture, "{0}={1}ms, {2}({3}) :", _targetName, totalPeriod, this._viName, _numSubVIs));


				// Steps with a 0 period are left out, so a step that never ran, or that took under
				// 1 ms, does not appear.
				if (this._getDependenciesPeriod != 0)
					logStringMessage.AppendFormat(CultureInfo.InvariantCulture, "GetDep={0}, ", this._getDependenciesPeriod);

				if (this._isDirtyPeriod != 0)
					logStringMessage.AppendFormat(CultureInfo.InvariantCulture, "IsDirty({0})={1}, ", this._wasDirty, this._isDirtyPeriod);

				if (this._calcDeltaPeriod != 0)
					logStringMessage.AppendFormat(CultureInfo.InvariantCulture, "Delta={0}, ", this._calcDeltaPeriod);
		
				if (this._getDfirPanelsPeriod != 0)
					logStringMessage.AppendFormat(CultureInfo.InvariantCulture, "DfirsPnls({0})={1}, ", this._numberOfPanels, this._getDfirPanelsPeriod);

				if (this._saveToTempPeriod != 0)
					logStringMessage.AppendFormat(CultureInfo.InvariantCulture, "SvToTemp={0}, ", this._saveToTempPeriod);

				if (this._preloadDllsPeriod != 0)
					logStringMessage.AppendFormat(CultureInfo.InvariantCulture, "PreLdDLLs={0}, ", this._preloadDllsPeriod);

				if (this._readModulePeriod != 0)
					logStringMessage.AppendFormat(CultureInfo.InvariantCulture, "RdBin={0}, ", this._readModulePeriod);

				if (this._copyIntoMutablePeriod != 0)
					logStringMessage.AppendFormat(CultureInfo.InvariantCulture, "MutableCpy={0}, ", this._copyIntoMutablePeriod);

				if (this._removeOldCodePeriod != 0)
					logStringMessage.AppendFormat(CultureInfo.InvariantCulture, "RemvCode({0})={1}, ", this._numberOfRemovedReplaced, this._removeOldCodePeriod);

				if (codeModelConversionPeriod != 0)
					logStringMessage.AppendFormat(CultureInfo.InvariantCulture, "ToVICodeMdl={0}, ", codeModelConversionPeriod);

				if (this._viCodeModelToBackEndModelPeriod != 0)
					logStringMessage.AppendFormat(CultureInfo.InvariantCulture, "ToBkCodeMdl={0}, ", this._viCodeModelToBackEndModelPeriod);

				if (backEndModelPeriod != 0)
					logStringMessage.AppendFormat(CultureInfo.InvariantCulture, "CompModel={0}, ", backEndModelPeriod);

				if (_loadPeriod != 0)
					logStringMessage.AppendFormat(CultureInfo.InvariantCulture, "LoadAsm={0}, ", this._loadPeriod);

				if (this._saveTimePeriod != 0)
					logStringMessage.AppendFormat(CultureInfo.InvariantCulture, "Sv={0}", this._saveTimePeriod);

				Trace.WriteLine(logStringMessage.ToString());
			}
		}

		public static bool LogCompileTimes
		{
			get
			{
				// Stored under the VICompilerService preference scope with a default of false, so
				// logging is off unless it is turned on.
				return PreferencesHelper.GetPreference(typeof(VICompilerService), LogCompileTimesPreferenceKey, false);
			}
			set
			{
				PreferencesHelper.SetPreference(typeof(VICompilerService), LogCompileTimesPreferenceKey, value);
			}
		}

		private ICompositionHost _host;
		private readonly bool _logMessage;
		private string _viName;

		private long _beginTime;

		private long _dfirToCodeModelTime;
		private long _dfirToCodeModelPeriod;
		private long _serializeModelStartTime; //serialize model
		private long _SerializeBackendModelPeriod;
		private long _endTime;

		private long _loadStartTime;
		private long _loadPeriod;

		private string _targetName;
		private MillisecondWatch _watch;
		// VICodeModel to back end model conversion
		private long _viCodeModelToBackEndModelTime;
		private long _viCodeModelToBackEndModelPeriod;

		// save time
		private long _saveTimeBegin;
		private long _saveTimePeriod;

		// GetDependencies time
		private long _getDependenciesBegin;
		private long _getDependenciesPeriod;
		private int _numSubVIs;

		// IsDirty time
		private long _beginIsDirty;
		private long _isDirtyPeriod;
		private bool _wasDirty;

		// CalcDeltas time
		private long _beginCalcDeltaTime;
		private long _calcDeltaPeriod;

		// GetDfirPanels time
		private long _beginGetDfirPanels;
		private long _getDfirPanelsPeriod;
		private int _numberOfPanels;

		// SaveDfirToTemp time
		private long _beginSaveToTemp;
		private long _saveToTempPeriod;

		// RemoveOldCode time
		private long _beginRemoveOldCode;
		private long _removeOldCodePeriod;
		private int _numberOfRemovedReplaced;

		// ReadModuleFromBuffer time
		private long _beginReadModule;
		private long _readModulePeriod;

		// UpdateFileHeader time
		private long _beginCopyIntoMutable;
		private long _copyIntoMutablePeriod;

		// PreloadDlls time
		private long _beginPreloadDlls;
		private long _preloadDllsPeriod;

	}
        // class CompileTimeLogger

	internal class MillisecondWatch
	{
		internal MillisecondWatch()
		{
			_timer = new Stopwatch();
		}

		internal long CurrentTime
		{
			// Whole milliseconds only; shorter intervals are truncated to 0.
			get
			{ return _timer.ElapsedMilliseconds;}
		}

		internal void Start()
		{
			_timer.Start();
		}
		private Stopwatch _timer;
	}
}
