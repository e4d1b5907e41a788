/*
 * Gives a scriptable test double for the IDaqTask members that get, set and reset pause-trigger,
 * arm-start-trigger, trigger-sync and watchdog-expiration settings. Each explicit interface method
 * forwards its call to a public delegate property with the same name. A test assigns only the
 * delegates it needs, and every other call does nothing. Getters first store a default in their
 * out argument and then let the assigned delegate overwrite it, so a getter with no handler yields
 * 0, null or the type's default. Get, Set and Reset delegates share no state, so a value passed to
 * a setter is seen by the matching getter only when the test's handlers wire both to the same
 * variable.
 */
using System;
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.DAQmx.Api.Test.Internal
{
    partial class DaqTask : IDaqTask
    {
		/// <summary>
		/// Every member here has three parts: a delegate type, a public settable property that
		/// holds the test's handler, and an explicit IDaqTask implementation that calls that
		/// handler.
		/// </summary>
		public delegate void ResetDigLvlPauseTrigWhenDelegate();
		/// <summary>
		/// The property starts as null. While it is null, the interface call below does nothing and
		/// raises no error, so a test that never expects this reset does not have to assign it.
		/// </summary>
		public ResetDigLvlPauseTrigWhenDelegate ResetDigLvlPauseTrigWhen { get; set; }
		void IDaqTask.ResetDigLvlPauseTrigWhen()
		{
			// The null-conditional operator reads the property once. A handler cleared on another
			// thread between the check and the call therefore cannot cause a
			// NullReferenceException, while an exception thrown by the handler itself reaches the
			// caller unchanged.
			ResetDigLvlPauseTrigWhen?.Invoke();
		}
				/// <summary>
				/// Getters need a named delegate type because the generic Action and Func types
				/// cannot declare an out parameter.
				/// </summary>
				public delegate void GetDigLvlPauseTrigDigFltrEnableDelegate(out int data);
		public GetDigLvlPauseTrigDigFltrEnableDelegate GetDigLvlPauseTrigDigFltrEnable { get; set; }
		/// <summary>
		/// This is an explicit implementation, so the method can be called only through an IDaqTask
		/// reference, and the public name stays free for the delegate property that tests assign.
		/// </summary>
		void IDaqTask.GetDigLvlPauseTrigDigFltrEnable(out int data)
		{
			// An out argument must be assigned on every path, and the call below is skipped when
			// no handler is set, so this line supplies the 0 that callers then read.
			data = 0;
			// A set handler's own out assignment replaces the 0. If the property holds a multicast
			// delegate, each handler writes the same variable in turn and the last write wins.
			GetDigLvlPauseTrigDigFltrEnable?.Invoke(out data);
		}
        

        /// <summary>
        /// Setters pass the value through as given, including values the device would reject, and
        /// store nothing on this object. A test that wants to assert on the value must capture it
        /// inside its handler.
        /// </summary>
        public delegate void SetDigLvlPauseTrigDigFltrEnableDelegate(int data);
		public SetDigLvlPauseTrigDigFltrEnableDelegate SetDigLvlPauseTrigDigFltrEnable { get; set; }
		void IDaqTask.SetDigLvlPauseTrigDigFltrEnable(int data)
		{
			SetDigLvlPauseTrigDigFltrEnable?.Invoke(data);
		}
				/// <summary>
				/// Reset handlers take no arguments, so a test can only observe that a reset
				/// happened, for example by counting calls in the handler.
				/// </summary>
				public delegate void ResetDigLvlPauseTrigDigFltrEnableDelegate();
		public ResetDigLvlPauseTrigDigFltrEnableDelegate ResetDigLvlPauseTrigDigFltrEnable { get; set; }
		void IDaqTask.ResetDigLvlPauseTrigDigFltrEnable()
		{
			ResetDigLvlPauseTrigDigFltrEnable?.Invoke();
		}
				/// <summary>
				/// With no handler the caller reads 0.0, and a test cannot tell that apart from a
				/// handler that reports 0.0.
				/// </summary>
				public delegate void GetDigLvlPauseTrigDigFltrMinPulseWidthDelegate(out double data);
		public GetDigLvlPauseTrigDigFltrMinPulseWidthDelegate GetDigLvlPauseTrigDigFltrMinPulseWidth { get; set; }
		void IDaqTask.GetDigLvlPauseTrigDigFltrMinPulseWidth(out double data)
		{
			data = 0;
			GetDigLvlPauseTrigDigFltrMinPulseWidth?.Invoke(out data);
		}
		

        /// <summary>
        /// No range check happens here, so NaN, infinities and negative widths all reach the
        /// handler exactly as passed.
        /// </summary>
        public delegate void SetDigLvlPauseTrigDigFltrMinPulseWidthDelegate(double data);
		public SetDigLvlPauseTrigDigFltrMinPulseWidthDelegate SetDigLvlPauseTrigDigFltrMinPulseWidth { get; set; }
		void IDaqTask.SetDigLvlPauseTrigDigFltrMinPulseWidth(double data)
		{
			SetDigLvlPauseTrigDigFltrMinPulseWidth?.Invoke(data);
		}
				public delegate void ResetDigLvlPauseTrigDigFltrMinPulseWidthDelegate();
		public ResetDigLvlPauseTrigDigFltrMinPulseWidthDelegate ResetDigLvlPauseTrigDigFltrMinPulseWidth { get; set; }
		void IDaqTask.ResetDigLvlPauseTrigDigFltrMinPulseWidth()
		{
			ResetDigLvlPauseTrigDigFltrMinPulseWidth?.Invoke();
		}
				/// <summary>
				/// String getters fall back to null, not to an empty string, so code that reads
				/// through the interface must handle null when no handler is assigned.
				/// </summary>
				public delegate void GetDigLvlPauseTrigDigFltrTimebaseSrcDelegate(out string data);
		public GetDigLvlPauseTrigDigFltrTimebaseSrcDelegate GetDigLvlPauseTrigDigFltrTimebaseSrc { get; set; }
		void IDaqTask.GetDigLvlPauseTrigDigFltrTimebaseSrc(out string data)
		{
			// Once the handler runs, whatever it assigns replaces this null, and that value may
			// itself be null.
			data = null;
			GetDigLvlPauseTrigDigFltrTimebaseSrc?.Invoke(out data);
		}

        /// <summary>
        /// A null string argument is forwarded as it is, and the handler alone decides whether to
        /// accept it.
        /// </summary>
        public delegate void SetDigLvlPauseTrigDigFltrTimebaseSrcDelegate(string data);
		public SetDigLvlPauseTrigDigFltrTimebaseSrcDelegate SetDigLvlPauseTrigDigFltrTimebaseSrc { get; set; }
		void IDaqTask.SetDigLvlPauseTrigDigFltrTimebaseSrc(string data)
		{
			SetDigLvlPauseTrigDigFltrTimebaseSrc?.Invoke(data);
		}
				public delegate void ResetDigLvlPauseTrigDigFltrTimebaseSrcDelegate();
		public ResetDigLvlPauseTrigDigFltrTimebaseSrcDelegate ResetDigLvlPauseTrigDigFltrTimebaseSrc { get; set; }
		void IDaqTask.ResetDigLvlPauseTrigDigFltrTimebaseSrc()
		{
			ResetDigLvlPauseTrigDigFltrTimebaseSrc?.Invoke();
		}
				/// <summary>
				/// The timebase rate and the timebase source have separate delegates, so stubbing
				/// one does not make the other return a related value.
				/// </summary>
				public delegate void GetDigLvlPauseTrigDigFltrTimebaseRateDelegate(out double data);
		public GetDigLvlPauseTrigDigFltrTimebaseRateDelegate GetDigLvlPauseTrigDigFltrTimebaseRate { get; set; }
		void IDaqTask.GetDigLvlPauseTrigDigFltrTimebaseRate(out double data)
		{
			data = 0;
			GetDigLvlPauseTrigDigFltrTimebaseRate?.Invoke(out data);
		}

        public delegate void SetDigLvlPauseTrigDigFltrTimebaseRateDelegate(double data);
		public SetDigLvlPauseTrigDigFltrTimebaseRateDelegate SetDigLvlPauseTrigDigFltrTimebaseRate { get; set; }
		void IDaqTask.SetDigLvlPauseTrigDigFltrTimebaseRate(double data)
		{
			SetDigLvlPauseTrigDigFltrTimebaseRate?.Invoke(data);
		}
				public delegate void ResetDigLvlPauseTrigDigFltrTimebaseRateDelegate();
		public ResetDigLvlPauseTrigDigFltrTimebaseRateDelegate ResetDigLvlPauseTrigDigFltrTimebaseRate { get; set; }
		void IDaqTask.ResetDigLvlPauseTrigDigFltrTimebaseRate()
		{
			ResetDigLvlPauseTrigDigFltrTimebaseRate?.Invoke();
		}
				/// <summary>
				/// An integer enable value defaults to 0 when unset, so any nonzero result the
				/// caller sees came from the handler.
				/// </summary>
				public delegate void GetDigLvlPauseTrigDigSyncEnableDelegate(out int data);
		public GetDigLvlPauseTrigDigSyncEnableDelegate GetDigLvlPauseTrigDigSyncEnable { get; set; }
		void IDaqTask.GetDigLvlPauseTrigDigSyncEnable(out int data)
		{
			data = 0;
			GetDigLvlPauseTrigDigSyncEnable?.Invoke(out data);
		}
        

        public delegate void SetDigLvlPauseTrigDigSyncEnableDelegate(int data);
		public SetDigLvlPauseTrigDigSyncEnableDelegate SetDigLvlPauseTrigDigSyncEnable { get; set; }
		void IDaqTask.SetDigLvlPauseTrigDigSyncEnable(int data)
		{
			SetDigLvlPauseTrigDigSyncEnable?.Invoke(data);
		}
				public delegate void ResetDigLvlPauseTrigDigSyncEnableDelegate();
		public ResetDigLvlPauseTrigDigSyncEnableDelegate ResetDigLvlPauseTrigDigSyncEnable { get; set; }
		void IDaqTask.ResetDigLvlPauseTrigDigSyncEnable()
		{
			ResetDigLvlPauseTrigDigSyncEnable?.Invoke();
		}
				/// <summary>
				/// The pattern pause-trigger members reuse the same forwarding shape as the
				/// digital-level ones above but use their own delegates, so the two trigger kinds
				/// can be stubbed independently.
				/// </summary>
				public delegate void GetDigPatternPauseTrigSrcDelegate(out string data);
		public GetDigPatternPauseTrigSrcDelegate GetDigPatternPauseTrigSrc { get; set; }
		void IDaqTask.GetDigPatternPauseTrigSrc(out string data)
		{
			data = null;
			GetDigPatternPauseTrigSrc?.Invoke(out data);
		}

        public delegate void SetDigPatternPauseTrigSrcDelegate(string data);
		public SetDigPatternPauseTrigSrcDelegate SetDigPatternPauseTrigSrc { get; set; }
		void IDaqTask.SetDigPatternPauseTrigSrc(string data)
		{
			SetDigPatternPauseTrigSrc?.Invoke(data);
		}
				public delegate void ResetDigPatternPauseTrigSrcDelegate();
		public ResetDigPatternPauseTrigSrcDelegate ResetDigPatternPauseTrigSrc { get; set; }
		void IDaqTask.ResetDigPatternPauseTrigSrc()
		{
			ResetDigPatternPauseTrigSrc?.Invoke();
		}
				/// <summary>
				/// The pattern string goes in and comes out unparsed, and nothing here checks its
				/// length or characters.
				/// </summary>
				public delegate void GetDigPatternPauseTrigPatternDelegate(out string data);
		public GetDigPatternPauseTrigPatternDelegate GetDigPatternPauseTrigPattern { get; set; }
		void IDaqTask.GetDigPatternPauseTrigPattern(out string data)
		{
			data = null;
			GetDigPatternPauseTrigPattern?.Invoke(out data);
		}

        public delegate void SetDigPatternPauseTrigPatternDelegate(string data);
		public SetDigPatternPauseTrigPatternDelegate SetDigPatternPauseTrigPattern { get; set; }
		void IDaqTask.SetDigPatternPauseTrigPattern(string data)
		{
			SetDigPatternPauseTrigPattern?.Invoke(data);
		}
				public delegate void ResetDigPatternPauseTrigPatternDelegate();
		public ResetDigPatternPauseTrigPatternDelegate ResetDigPatternPauseTrigPattern { get; set; }
		void IDaqTask.ResetDigPatternPauseTrigPattern()
		{
			ResetDigPatternPauseTrigPattern?.Invoke();
		}
				/// <summary>
				/// Enum-typed getters fall back to default(DigitalPatternCondition1), the enum's
				/// zero value, which might not match any named member.
				/// </summary>
				public delegate void GetDigPatternPauseTrigWhenDelegate(out DigitalPatternCondition1 data);
		public GetDigPatternPauseTrigWhenDelegate GetDigPatternPauseTrigWhen { get; set; }
		void IDaqTask.GetDigPatternPauseTrigWhen(out DigitalPatternCondition1 data)
		{
			// A test asserting on an enum result should either assign the handler or compare
			// against default of that enum, not against a particular named member.
			data = default(DigitalPatternCondition1);
			GetDigPatternPauseTrigWhen?.Invoke(out data);
		}

        public delegate void SetDigPatternPauseTrigWhenDelegate(DigitalPatternCondition1 data);
		public SetDigPatternPauseTrigWhenDelegate SetDigPatternPauseTrigWhen { get; set; }
		void IDaqTask.SetDigPatternPauseTrigWhen(DigitalPatternCondition1 data)
		{
			SetDigPatternPauseTrigWhen?.Invoke(data);
		}
				public delegate void ResetDigPatternPauseTrigWhenDelegate();
		public ResetDigPatternPauseTrigWhenDelegate ResetDigPatternPauseTrigWhen { get; set; }
		void IDaqTask.ResetDigPatternPauseTrigWhen()
		{
			ResetDigPatternPauseTrigWhen?.Invoke();
		}
				/// <summary>
				/// The arm-start trigger type is held apart from the digital-edge arm-start
				/// settings that follow, so changing it through SetArmStartTrigType does not alter
				/// what those getters report.
				/// </summary>
				public delegate void GetArmStartTrigTypeDelegate(out TriggerType4 data);
		public GetArmStartTrigTypeDelegate GetArmStartTrigType { get; set; }
		void IDaqTask.GetArmStartTrigType(out TriggerType4 data)
		{
			// The TriggerType4 fallback here matches the one used by GetWatchdogExpirTrigType, so
			// both return the same zero value when unset.
			data = default(TriggerType4);
			GetArmStartTrigType?.Invoke(out data);
		}

        public delegate void SetArmStartTrigTypeDelegate(TriggerType4 data);
		public SetArmStartTrigTypeDelegate SetArmStartTrigType { get; set; }
		void IDaqTask.SetArmStartTrigType(TriggerType4 data)
		{
			SetArmStartTrigType?.Invoke(data);
		}
				public delegate void ResetArmStartTrigTypeDelegate();
		public ResetArmStartTrigTypeDelegate ResetArmStartTrigType { get; set; }
		void IDaqTask.ResetArmStartTrigType()
		{
			ResetArmStartTrigType?.Invoke();
		}
				/// <summary>
				/// This getter returns null unless its handler assigns data, and no delegate
				/// declared here writes this terminal name.
				/// </summary>
				public delegate void GetArmStartTermDelegate(out string data);
		public GetArmStartTermDelegate GetArmStartTerm { get; set; }
		void IDaqTask.GetArmStartTerm(out string data)
		{
			data = null;
			GetArmStartTerm?.Invoke(out data);
		}
				/// <summary>
				/// The edge source getter and GetDigEdgeWatchdogExpirTrigSrc are distinct handlers,
				/// even though both return a string source name.
				/// </summary>
				public delegate void GetDigEdgeArmStartTrigSrcDelegate(out string data);
		public GetDigEdgeArmStartTrigSrcDelegate GetDigEdgeArmStartTrigSrc { get; set; }
		void IDaqTask.GetDigEdgeArmStartTrigSrc(out string data)
		{
			data = null;
			GetDigEdgeArmStartTrigSrc?.Invoke(out data);
		}

        public delegate void SetDigEdgeArmStartTrigSrcDelegate(string data);
		public SetDigEdgeArmStartTrigSrcDelegate SetDigEdgeArmStartTrigSrc { get; set; }
		void IDaqTask.SetDigEdgeArmStartTrigSrc(string data)
		{
			SetDigEdgeArmStartTrigSrc?.Invoke(data);
		}
				public delegate void ResetDigEdgeArmStartTrigSrcDelegate();
		public ResetDigEdgeArmStartTrigSrcDelegate ResetDigEdgeArmStartTrigSrc { get; set; }
		void IDaqTask.ResetDigEdgeArmStartTrigSrc()
		{
			ResetDigEdgeArmStartTrigSrc?.Invoke();
		}
				/// <summary>
				/// With no handler, the caller sees default(Edge1), the zero value of that enum.
				/// </summary>
				public delegate void GetDigEdgeArmStartTrigEdgeDelegate(out Edge1 data);
		public GetDigEdgeArmStartTrigEdgeDelegate GetDigEdgeArmStartTrigEdge { get; set; }
		void IDaqTask.GetDigEdgeArmStartTrigEdge(out Edge1 data)
		{
			data = default(Edge1);
			GetDigEdgeArmStartTrigEdge?.Invoke(out data);
		}

        /// <summary>
        /// The handler receives the enum value unchecked, so a cast integer outside the named
        /// members also arrives here.
        /// </summary>
        public delegate void SetDigEdgeArmStartTrigEdgeDelegate(Edge1 data);
		public SetDigEdgeArmStartTrigEdgeDelegate SetDigEdgeArmStartTrigEdge { get; set; }
		void IDaqTask.SetDigEdgeArmStartTrigEdge(Edge1 data)
		{
			SetDigEdgeArmStartTrigEdge?.Invoke(data);
		}
				public delegate void ResetDigEdgeArmStartTrigEdgeDelegate();
		public ResetDigEdgeArmStartTrigEdgeDelegate ResetDigEdgeArmStartTrigEdge { get; set; }
		void IDaqTask.ResetDigEdgeArmStartTrigEdge()
		{
			ResetDigEdgeArmStartTrigEdge?.Invoke();
		}
				/// <summary>
				/// These arm-start filter members mirror the digital-level pause-trigger filter
				/// members above with separate properties, so configuring one set in a test leaves
				/// the other unconfigured.
				/// </summary>
				public delegate void GetDigEdgeArmStartTrigDigFltrEnableDelegate(out int data);
		public GetDigEdgeArmStartTrigDigFltrEnableDelegate GetDigEdgeArmStartTrigDigFltrEnable { get; set; }
		void IDaqTask.GetDigEdgeArmStartTrigDigFltrEnable(out int data)
		{
			data = 0;
			GetDigEdgeArmStartTrigDigFltrEnable?.Invoke(out data);
		}
        

        public delegate void SetDigEdgeArmStartTrigDigFltrEnableDelegate(int data);
		public SetDigEdgeArmStartTrigDigFltrEnableDelegate SetDigEdgeArmStartTrigDigFltrEnable { get; set; }
		void IDaqTask.SetDigEdgeArmStartTrigDigFltrEnable(int data)
		{
			SetDigEdgeArmStartTrigDigFltrEnable?.Invoke(data);
		}
				public delegate void ResetDigEdgeArmStartTrigDigFltrEnableDelegate();
		public ResetDigEdgeArmStartTrigDigFltrEnableDelegate ResetDigEdgeArmStartTrigDigFltrEnable { get; set; }
		void IDaqTask.ResetDigEdgeArmStartTrigDigFltrEnable()
		{
			ResetDigEdgeArmStartTrigDigFltrEnable?.Invoke();
		}
				/// <summary>
				/// The minimum pulse width is returned as a double with 0 as the unset result, the
				/// same as the pause-trigger filter width.
				/// </summary>
				public delegate void GetDigEdgeArmStartTrigDigFltrMinPulseWidthDelegate(out double data);
		public GetDigEdgeArmStartTrigDigFltrMinPulseWidthDelegate GetDigEdgeArmStartTrigDigFltrMinPulseWidth { get; set; }
		void IDaqTask.GetDigEdgeArmStartTrigDigFltrMinPulseWidth(out double data)
		{
			data = 0;
			GetDigEdgeArmStartTrigDigFltrMinPulseWidth?.Invoke(out data);
		}
		

        public delegate void SetDigEdgeArmStartTrigDigFltrMinPulseWidthDelegate(double data);
		public SetDigEdgeArmStartTrigDigFltrMinPulseWidthDelegate SetDigEdgeArmStartTrigDigFltrMinPulseWidth { get; set; }
		void IDaqTask.SetDigEdgeArmStartTrigDigFltrMinPulseWidth(double data)
		{
			SetDigEdgeArmStartTrigDigFltrMinPulseWidth?.Invoke(data);
		}
				public delegate void ResetDigEdgeArmStartTrigDigFltrMinPulseWidthDelegate();
		public ResetDigEdgeArmStartTrigDigFltrMinPulseWidthDelegate ResetDigEdgeArmStartTrigDigFltrMinPulseWidth { get; set; }
		void IDaqTask.ResetDigEdgeArmStartTrigDigFltrMinPulseWidth()
		{
			ResetDigEdgeArmStartTrigDigFltrMinPulseWidth?.Invoke();
		}
				/// <summary>
				/// Like the other string getters, this returns null when unassigned, so code that
				/// passes the result on must handle null.
				/// </summary>
				public delegate void GetDigEdgeArmStartTrigDigFltrTimebaseSrcDelegate(out string data);
		public GetDigEdgeArmStartTrigDigFltrTimebaseSrcDelegate GetDigEdgeArmStartTrigDigFltrTimebaseSrc { get; set; }
		void IDaqTask.GetDigEdgeArmStartTrigDigFltrTimebaseSrc(out string data)
		{
			data = null;
			GetDigEdgeArmStartTrigDigFltrTimebaseSrc?.Invoke(out data);
		}

        public delegate void SetDigEdgeArmStartTrigDigFltrTimebaseSrcDelegate(string data);
		public SetDigEdgeArmStartTrigDigFltrTimebaseSrcDelegate SetDigEdgeArmStartTrigDigFltrTimebaseSrc { get; set; }
		void IDaqTask.SetDigEdgeArmStartTrigDigFltrTimebaseSrc(string data)
		{
			SetDigEdgeArmStartTrigDigFltrTimebaseSrc?.Invoke(data);
		}
				public delegate void ResetDigEdgeArmStartTrigDigFltrTimebaseSrcDelegate();
		public ResetDigEdgeArmStartTrigDigFltrTimebaseSrcDelegate ResetDigEdgeArmStartTrigDigFltrTimebaseSrc { get; set; }
		void IDaqTask.ResetDigEdgeArmStartTrigDigFltrTimebaseSrc()
		{
			ResetDigEdgeArmStartTrigDigFltrTimebaseSrc?.Invoke();
		}
				/// <summary>
				/// With no handler the caller reads a rate of 0, so code that divides by this value
				/// would divide by zero in a test that leaves it unset.
				/// </summary>
				public delegate void GetDigEdgeArmStartTrigDigFltrTimebaseRateDelegate(out double data);
		public GetDigEdgeArmStartTrigDigFltrTimebaseRateDelegate GetDigEdgeArmStartTrigDigFltrTimebaseRate { get; set; }
		void IDaqTask.GetDigEdgeArmStartTrigDigFltrTimebaseRate(out double data)
		{
			data = 0;
			GetDigEdgeArmStartTrigDigFltrTimebaseRate?.Invoke(out data);
		}

        public delegate void SetDigEdgeArmStartTrigDigFltrTimebaseRateDelegate(double data);
		public SetDigEdgeArmStartTrigDigFltrTimebaseRateDelegate SetDigEdgeArmStartTrigDigFltrTimebaseRate { get; set; }
		void IDaqTask.SetDigEdgeArmStartTrigDigFltrTimebaseRate(double data)
		{
			SetDigEdgeArmStartTrigDigFltrTimebaseRate?.Invoke(data);
		}
				public delegate void ResetDigEdgeArmStartTrigDigFltrTimebaseRateDelegate();
		public ResetDigEdgeArmStartTrigDigFltrTimebaseRateDelegate ResetDigEdgeArmStartTrigDigFltrTimebaseRate { get; set; }
		void IDaqTask.ResetDigEdgeArmStartTrigDigFltrTimebaseRate()
		{
			ResetDigEdgeArmStartTrigDigFltrTimebaseRate?.Invoke();
		}
				/// <summary>
				/// The synchronization flag is an int that defaults to 0, and the handler decides
				/// every other value.
				/// </summary>
				public delegate void GetDigEdgeArmStartTrigDigSyncEnableDelegate(out int data);
		public GetDigEdgeArmStartTrigDigSyncEnableDelegate GetDigEdgeArmStartTrigDigSyncEnable { get; set; }
		void IDaqTask.GetDigEdgeArmStartTrigDigSyncEnable(out int data)
		{
			data = 0;
			GetDigEdgeArmStartTrigDigSyncEnable?.Invoke(out data);
		}
        

        public delegate void SetDigEdgeArmStartTrigDigSyncEnableDelegate(int data);
		public SetDigEdgeArmStartTrigDigSyncEnableDelegate SetDigEdgeArmStartTrigDigSyncEnable { get; set; }
		void IDaqTask.SetDigEdgeArmStartTrigDigSyncEnable(int data)
		{
			SetDigEdgeArmStartTrigDigSyncEnable?.Invoke(data);
		}
				public delegate void ResetDigEdgeArmStartTrigDigSyncEnableDelegate();
		public ResetDigEdgeArmStartTrigDigSyncEnableDelegate ResetDigEdgeArmStartTrigDigSyncEnable { get; set; }
		void IDaqTask.ResetDigEdgeArmStartTrigDigSyncEnable()
		{
			ResetDigEdgeArmStartTrigDigSyncEnable?.Invoke();
		}
				/// <summary>
				/// DateTime getters fall back to default(DateTime), which equals DateTime.MinValue,
				/// so a test that checks a trigger time should assign this handler or expect that
				/// value.
				/// </summary>
				public delegate void GetArmStartTrigTrigWhenDelegate(out DateTime data);
		public GetArmStartTrigTrigWhenDelegate GetArmStartTrigTrigWhen { get; set; }
		void IDaqTask.GetArmStartTrigTrigWhen(out DateTime data)
		{
			data = default(DateTime);
			GetArmStartTrigTrigWhen?.Invoke(out data);
		}

        /// <summary>
        /// DateTime is a value type, so the handler receives a copy, and changes it makes to its
        /// parameter never reach the caller.
        /// </summary>
        public delegate void SetArmStartTrigTrigWhenDelegate(DateTime data);
		public SetArmStartTrigTrigWhenDelegate SetArmStartTrigTrigWhen { get; set; }
		void IDaqTask.SetArmStartTrigTrigWhen(DateTime data)
		{
			SetArmStartTrigTrigWhen?.Invoke(data);
		}
				public delegate void ResetArmStartTrigTrigWhenDelegate();
		public ResetArmStartTrigTrigWhenDelegate ResetArmStartTrigTrigWhen { get; set; }
		void IDaqTask.ResetArmStartTrigTrigWhen()
		{
			ResetArmStartTrigTrigWhen?.Invoke();
		}
				/// <summary>
				/// With no handler the caller reads default(Timescale2), the enum's zero value.
				/// </summary>
				public delegate void GetArmStartTrigTimescaleDelegate(out Timescale2 data);
		public GetArmStartTrigTimescaleDelegate GetArmStartTrigTimescale { get; set; }
		void IDaqTask.GetArmStartTrigTimescale(out Timescale2 data)
		{
			data = default(Timescale2);
			GetArmStartTrigTimescale?.Invoke(out data);
		}

        public delegate void SetArmStartTrigTimescaleDelegate(Timescale2 data);
		public SetArmStartTrigTimescaleDelegate SetArmStartTrigTimescale { get; set; }
		void IDaqTask.SetArmStartTrigTimescale(Timescale2 data)
		{
			SetArmStartTrigTimescale?.Invoke(data);
		}
				public delegate void ResetArmStartTrigTimescaleDelegate();
		public ResetArmStartTrigTimescaleDelegate ResetArmStartTrigTimescale { get; set; }
		void IDaqTask.ResetArmStartTrigTimescale()
		{
			ResetArmStartTrigTimescale?.Invoke();
		}
				/// <summary>
				/// An int-typed timestamp enable flag returns 0 when unset, the same as the other
				/// enable getters in this class.
				/// </summary>
				public delegate void GetArmStartTrigTimestampEnableDelegate(out int data);
		public GetArmStartTrigTimestampEnableDelegate GetArmStartTrigTimestampEnable { get; set; }
		void IDaqTask.GetArmStartTrigTimestampEnable(out int data)
		{
			data = 0;
			GetArmStartTrigTimestampEnable?.Invoke(out data);
		}
        

        public delegate void SetArmStartTrigTimestampEnableDelegate(int data);
		public SetArmStartTrigTimestampEnableDelegate SetArmStartTrigTimestampEnable { get; set; }
		void IDaqTask.SetArmStartTrigTimestampEnable(int data)
		{
			SetArmStartTrigTimestampEnable?.Invoke(data);
		}
				public delegate void ResetArmStartTrigTimestampEnableDelegate();
		public ResetArmStartTrigTimestampEnableDelegate ResetArmStartTrigTimestampEnable { get; set; }
		void IDaqTask.ResetArmStartTrigTimestampEnable()
		{
			ResetArmStartTrigTimestampEnable?.Invoke();
		}
				/// <summary>
				/// This getter shares the Timescale2 type with GetArmStartTrigTimescale but uses
				/// its own delegate, so a test must assign both when the code under test reads
				/// both.
				/// </summary>
				public delegate void GetArmStartTrigTimestampTimescaleDelegate(out Timescale2 data);
		public GetArmStartTrigTimestampTimescaleDelegate GetArmStartTrigTimestampTimescale { get; set; }
		void IDaqTask.GetArmStartTrigTimestampTimescale(out Timescale2 data)
		{
			data = default(Timescale2);
			GetArmStartTrigTimestampTimescale?.Invoke(out data);
		}

        public delegate void SetArmStartTrigTimestampTimescaleDelegate(Timescale2 data);
		public SetArmStartTrigTimestampTimescaleDelegate SetArmStartTrigTimestampTimescale { get; set; }
		void IDaqTask.SetArmStartTrigTimestampTimescale(Timescale2 data)
		{
			SetArmStartTrigTimestampTimescale?.Invoke(data);
		}
				public delegate void ResetArmStartTrigTimestampTimescaleDelegate();
		public ResetArmStartTrigTimestampTimescaleDelegate ResetArmStartTrigTimestampTimescale { get; set; }
		void IDaqTask.ResetArmStartTrigTimestampTimescale()
		{
			ResetArmStartTrigTimestampTimescale?.Invoke();
		}
				/// <summary>
				/// This getter returns DateTime.MinValue unless its handler writes data, and
				/// nothing here links it to the value given to SetArmStartTrigTrigWhen.
				/// </summary>
				public delegate void GetArmStartTrigTimestampValDelegate(out DateTime data);
		public GetArmStartTrigTimestampValDelegate GetArmStartTrigTimestampVal { get; set; }
		void IDaqTask.GetArmStartTrigTimestampVal(out DateTime data)
		{
			data = default(DateTime);
			GetArmStartTrigTimestampVal?.Invoke(out data);
		}
				/// <summary>
				/// The sync type falls back to default(SyncType) when unassigned, and tests that
				/// need a specific mode must supply it through the handler.
				/// </summary>
				public delegate void GetTriggerSyncTypeDelegate(out SyncType data);
		public GetTriggerSyncTypeDelegate GetTriggerSyncType { get; set; }
		void IDaqTask.GetTriggerSyncType(out SyncType data)
		{
			data = default(SyncType);
			GetTriggerSyncType?.Invoke(out data);
		}

        public delegate void SetTriggerSyncTypeDelegate(SyncType data);
		public SetTriggerSyncTypeDelegate SetTriggerSyncType { get; set; }
		void IDaqTask.SetTriggerSyncType(SyncType data)
		{
			SetTriggerSyncType?.Invoke(data);
		}
				public delegate void ResetTriggerSyncTypeDelegate();
		public ResetTriggerSyncTypeDelegate ResetTriggerSyncType { get; set; }
		void IDaqTask.ResetTriggerSyncType()
		{
			ResetTriggerSyncType?.Invoke();
		}
				/// <summary>
				/// A watchdog timeout read without a handler comes back as 0, which is
				/// indistinguishable from a stubbed timeout of 0.
				/// </summary>
				public delegate void GetWatchdogTimeoutDelegate(out double data);
		public GetWatchdogTimeoutDelegate GetWatchdogTimeout { get; set; }
		void IDaqTask.GetWatchdogTimeout(out double data)
		{
			data = 0;
			GetWatchdogTimeout?.Invoke(out data);
		}

        /// <summary>
        /// The timeout is forwarded without validation, so negative or special double values reach
        /// the handler unchanged.
        /// </summary>
        public delegate void SetWatchdogTimeoutDelegate(double data);
		public SetWatchdogTimeoutDelegate SetWatchdogTimeout { get; set; }
		void IDaqTask.SetWatchdogTimeout(double data)
		{
			SetWatchdogTimeout?.Invoke(data);
		}
				public delegate void ResetWatchdogTimeoutDelegate();
		public ResetWatchdogTimeoutDelegate ResetWatchdogTimeout { get; set; }
		void IDaqTask.ResetWatchdogTimeout()
		{
			ResetWatchdogTimeout?.Invoke();
		}
				/// <summary>
				/// The watchdog expiration trigger type uses the TriggerType4 enum, the same as the
				/// arm-start trigger, but through a separate delegate.
				/// </summary>
				public delegate void GetWatchdogExpirTrigTypeDelegate(out TriggerType4 data);
		public GetWatchdogExpirTrigTypeDelegate GetWatchdogExpirTrigType { get; set; }
		void IDaqTask.GetWatchdogExpirTrigType(out TriggerType4 data)
		{
			data = default(TriggerType4);
			GetWatchdogExpirTrigType?.Invoke(out data);
		}

        public delegate void SetWatchdogExpirTrigTypeDelegate(TriggerType4 data);
		public SetWatchdogExpirTrigTypeDelegate SetWatchdogExpirTrigType { get; set; }
		void IDaqTask.SetWatchdogExpirTrigType(TriggerType4 data)
		{
			SetWatchdogExpirTrigType?.Invoke(data);
		}
				public delegate void ResetWatchdogExpirTrigTypeDelegate();
		public ResetWatchdogExpirTrigTypeDelegate ResetWatchdogExpirTrigType { get; set; }
		void IDaqTask.ResetWatchdogExpirTrigType()
		{
			ResetWatchdogExpirTrigType?.Invoke();
		}
				/// <summary>
				/// The network connection loss flag is an int that returns 0 when unset, and any
				/// other value comes from the handler.
				/// </summary>
				public delegate void GetWatchdogExpirTrigTrigOnNetworkConnLossDelegate(out int data);
		public GetWatchdogExpirTrigTrigOnNetworkConnLossDelegate GetWatchdogExpirTrigTrigOnNetworkConnLoss { get; set; }
		void IDaqTask.GetWatchdogExpirTrigTrigOnNetworkConnLoss(out int data)
		{
			data = 0;
			GetWatchdogExpirTrigTrigOnNetworkConnLoss?.Invoke(out data);
		}

        public delegate void SetWatchdogExpirTrigTrigOnNetworkConnLossDelegate(int data);
		public SetWatchdogExpirTrigTrigOnNetworkConnLossDelegate SetWatchdogExpirTrigTrigOnNetworkConnLoss { get; set; }
		void IDaqTask.SetWatchdogExpirTrigTrigOnNetworkConnLoss(int data)
		{
			SetWatchdogExpirTrigTrigOnNetworkConnLoss?.Invoke(data);
		}
				public delegate void ResetWatchdogExpirTrigTrigOnNetworkConnLossDelegate();
		public ResetWatchdogExpirTrigTrigOnNetworkConnLossDelegate ResetWatchdogExpirTrigTrigOnNetworkConnLoss { get; set; }
		void IDaqTask.ResetWatchdogExpirTrigTrigOnNetworkConnLoss()
		{
			ResetWatchdogExpirTrigTrigOnNetworkConnLoss?.Invoke();
		}
				/// <summary>
				/// The watchdog edge source is a string that returns null without a handler, so
				/// consumers must treat null as a possible result.
				/// </summary>
				public delegate void GetDigEdgeWatchdogExpirTrigSrcDelegate(out string data);
		public GetDigEdgeWatchdogExpirTrigSrcDelegate GetDigEdgeWatchdogExpirTrigSrc { get; set; }
		void IDaqTask.GetDigEdgeWatchdogExpirTrigSrc(out string data)
		{
			data = null;
			GetDigEdgeWatchdogExpirTrigSrc?.Invoke(out data);
		}

        public delegate void SetDigEdgeWatchdogExpirTrigSrcDelegate(string data);
		public SetDigEdgeWatchdogExpirTrigSrcDelegate SetDigEdgeWatchdogExpirTrigSrc { get; set; }
		void IDaqTask.SetDigEdgeWatchdogExpirTrigSrc(string data)
		{
			SetDigEdgeWatchdogExpirTrigSrc?.Invoke(data);
		}
				public delegate void ResetDigEdgeWatchdogExpirTrigSrcDelegate();
		public ResetDigEdgeWatchdogExpirTrigSrcDelegate ResetDigEdgeWatchdogExpirTrigSrc { get; set; }
		void IDaqTask.ResetDigEdgeWatchdogExpirTrigSrc()
		{
			ResetDigEdgeWatchdogExpirTrigSrc?.Invoke();
		}
				/// <summary>
				/// The edge fallback is default(Edge1), the same zero value the arm-start edge
				/// getter gives when unset.
				/// </summary>
				public delegate void GetDigEdgeWatchdogExpirTrigEdgeDelegate(out Edge1 data);
		public GetDigEdgeWatchdogExpirTrigEdgeDelegate GetDigEdgeWatchdogExpirTrigEdge { get; set; }
		void IDaqTask.GetDigEdgeWatchdogExpirTrigEdge(out Edge1 data)
		{
			data = default(Edge1);
			GetDigEdgeWatchdogExpirTrigEdge?.Invoke(out data);
		}

        public delegate void SetDigEdgeWatchdogExpirTrigEdgeDelegate(Edge1 data);
		public SetDigEdgeWatchdogExpirTrigEdgeDelegate SetDigEdgeWatchdogExpirTrigEdge { get; set; }
		void IDaqTask.SetDigEdgeWatchdogExpirTrigEdge(Edge1 data)
		{
			SetDigEdgeWatchdogExpirTrigEdge?.Invoke(data);
		}
				/// <summary>
				/// As with every reset here, an unassigned handler makes this call a silent no-op,
				/// so a test cannot detect a missing reset unless it assigns a handler that records
				/// the call.
				/// </summary>
				public delegate void ResetDigEdgeWatchdogExpirTrigEdgeDelegate();
		public ResetDigEdgeWatchdogExpirTrigEdgeDelegate ResetDigEdgeWatchdogExpirTrigEdge { get; set; }
		void IDaqTask.ResetDigEdgeWatchdogExpirTrigEdge()
		{
			ResetDigEdgeWatchdogExpirTrigEdge?.Invoke();
		}
	}
}
