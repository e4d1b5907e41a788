/*
 * Provides an `IDaqTask` implementation for tests that routes each counter-input edge-counting and
 * duty-cycle attribute call to a delegate that a test can assign. Every attribute comes as a Get,
 * Set and Reset triple. Each member of the triple has its own nested delegate type, a public
 * settable property that holds the handler, and an explicit interface method that calls the
 * handler when one is present. With no handler assigned, a Get yields the default of its type and
 * a Set or Reset does nothing, so a test only wires up the calls it cares about. No member reads
 * another's handler, and no call order is required.
 */
using System;
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.DAQmx.Api.Test.Internal
{
	internal partial class DaqTask : IDaqTask
	{
		/// <summary>
		/// Declared as a custom delegate rather than Action or Func because the value comes back
		/// through an out parameter, which the generic delegate types cannot express. The parameter
		/// list matches the interface method exactly, so a test can assign a lambda of the same
		/// shape.
		/// </summary>
		public delegate void GetCICountEdgesCountDirDigFltrTimebaseRateDelegate(string channel, out double data);
		/// <summary>
		/// A test assigns this handler to control what the interface getter returns. It shares its
		/// name with the interface method below, which compiles only because that method is
		/// implemented explicitly. Leaving it null makes the getter report 0.0.
		/// </summary>
		public GetCICountEdgesCountDirDigFltrTimebaseRateDelegate GetCICountEdgesCountDirDigFltrTimebaseRate { get; set; }
		/// <summary>
		/// Only reachable through an IDaqTask reference. On a DaqTask-typed variable the same name
		/// resolves to the property, so tests arrange behavior through the class and exercise it
		/// through the interface.
		/// </summary>
		void IDaqTask.GetCICountEdgesCountDirDigFltrTimebaseRate(string channel, out double data)
		{
			// The out parameter must be definitely assigned on every path, including the path with
			// no handler, so it is set first and any handler then overwrites it. For example, with
			// no handler the caller receives 0.0.
			data = default(double);
			// If the handler was built with += from several targets, each runs in turn and writes
			// the same out variable, so the caller ends up with the value from the last target
			// invoked.
			if (GetCICountEdgesCountDirDigFltrTimebaseRate != null)
				GetCICountEdgesCountDirDigFltrTimebaseRate(channel, out data);
		}

		/// <summary>
		/// Setter counterpart. The incoming value is handed on unchanged with no range checking, so
		/// any validation or recording is up to the test's handler.
		/// </summary>
		public delegate void SetCICountEdgesCountDirDigFltrTimebaseRateDelegate(string channel, double data);
		/// <summary>
		/// A test usually assigns a lambda that captures the channel and value into locals to
		/// assert on afterwards. Reassigning replaces the previous handler, and assigning null
		/// brings back the do-nothing behavior.
		/// </summary>
		public SetCICountEdgesCountDirDigFltrTimebaseRateDelegate SetCICountEdgesCountDirDigFltrTimebaseRate { get; set; }
		/// <summary>
		/// With no handler the value is dropped silently rather than throwing, so code under test
		/// that sets attributes a test ignores keeps running.
		/// </summary>
		void IDaqTask.SetCICountEdgesCountDirDigFltrTimebaseRate(string channel, double data)
		{
			if (SetCICountEdgesCountDirDigFltrTimebaseRate != null)
				SetCICountEdgesCountDirDigFltrTimebaseRate(channel, data);
		}

		/// <summary>
		/// The reset delegate takes only the channel, because there is no value to pass in and
		/// nothing comes back.
		/// </summary>
		public delegate void ResetCICountEdgesCountDirDigFltrTimebaseRateDelegate(string channel);
		public ResetCICountEdgesCountDirDigFltrTimebaseRateDelegate ResetCICountEdgesCountDirDigFltrTimebaseRate { get; set; }
		/// <summary>
		/// Without a handler a reset is a no-op. The class stores no per-channel values, so a later
		/// Get reflects an earlier Set or Reset only if the test's handlers share state to make it
		/// so.
		/// </summary>
		void IDaqTask.ResetCICountEdgesCountDirDigFltrTimebaseRate(string channel)
		{
			if (ResetCICountEdgesCountDirDigFltrTimebaseRate != null)
				ResetCICountEdgesCountDirDigFltrTimebaseRate(channel);
		}

		/// <summary>
		/// The value is an Int32, as for every Enable attribute in this file. It is passed through
		/// as a plain integer, and this class gives no particular number a meaning.
		/// </summary>
		public delegate void GetCICountEdgesCountDirDigSyncEnableDelegate(string channel, out Int32 data);
		public GetCICountEdgesCountDirDigSyncEnableDelegate GetCICountEdgesCountDirDigSyncEnable { get; set; }
		void IDaqTask.GetCICountEdgesCountDirDigSyncEnable(string channel, out Int32 data)
		{
			// Falls back to 0 when no handler is set, so a test that needs any other reading must
			// assign one.
			data = default(Int32);
			if (GetCICountEdgesCountDirDigSyncEnable != null)
				GetCICountEdgesCountDirDigSyncEnable(channel, out data);
		}

		/// <summary>
		/// Whatever integer the caller passes, including negatives, reaches the handler as is.
		/// </summary>
		public delegate void SetCICountEdgesCountDirDigSyncEnableDelegate(string channel, Int32 data);
		public SetCICountEdgesCountDirDigSyncEnableDelegate SetCICountEdgesCountDirDigSyncEnable { get; set; }
		void IDaqTask.SetCICountEdgesCountDirDigSyncEnable(string channel, Int32 data)
		{
			if (SetCICountEdgesCountDirDigSyncEnable != null)
				SetCICountEdgesCountDirDigSyncEnable(channel, data);
		}

		public delegate void ResetCICountEdgesCountDirDigSyncEnableDelegate(string channel);
		public ResetCICountEdgesCountDirDigSyncEnableDelegate ResetCICountEdgesCountDirDigSyncEnable { get; set; }
		/// <summary>
		/// Follows the same null-guarded forwarding as every other reset here; only the delegate
		/// type and property differ.
		/// </summary>
		void IDaqTask.ResetCICountEdgesCountDirDigSyncEnable(string channel)
		{
			if (ResetCICountEdgesCountDirDigSyncEnable != null)
				ResetCICountEdgesCountDirDigSyncEnable(channel);
		}

		/// <summary>
		/// The value is unsigned, so a handler cannot report a negative count through this
		/// signature.
		/// </summary>
		public delegate void GetCICountEdgesInitialCntDelegate(string channel, out UInt32 data);
		public GetCICountEdgesInitialCntDelegate GetCICountEdgesInitialCnt { get; set; }
		void IDaqTask.GetCICountEdgesInitialCnt(string channel, out UInt32 data)
		{
			// With no handler the reported count is 0.
			data = default(UInt32);
			if (GetCICountEdgesInitialCnt != null)
				GetCICountEdgesInitialCnt(channel, out data);
		}

		/// <summary>
		/// Any value up to UInt32.MaxValue passes straight through to the handler without checks.
		/// </summary>
		public delegate void SetCICountEdgesInitialCntDelegate(string channel, UInt32 data);
		public SetCICountEdgesInitialCntDelegate SetCICountEdgesInitialCnt { get; set; }
		void IDaqTask.SetCICountEdgesInitialCnt(string channel, UInt32 data)
		{
			if (SetCICountEdgesInitialCnt != null)
				SetCICountEdgesInitialCnt(channel, data);
		}

		public delegate void ResetCICountEdgesInitialCntDelegate(string channel);
		public ResetCICountEdgesInitialCntDelegate ResetCICountEdgesInitialCnt { get; set; }
		void IDaqTask.ResetCICountEdgesInitialCnt(string channel)
		{
			if (ResetCICountEdgesInitialCnt != null)
				ResetCICountEdgesInitialCnt(channel);
		}

		/// <summary>
		/// `Edge1` is used both here and for the count-reset active edge further down, yet the two
		/// delegate types are distinct. A single lambda can be assigned to either property, but an
		/// existing instance of one delegate type cannot be assigned to the other.
		/// </summary>
		public delegate void GetCICountEdgesActiveEdgeDelegate(string channel, out Edge1 data);
		public GetCICountEdgesActiveEdgeDelegate GetCICountEdgesActiveEdge { get; set; }
		void IDaqTask.GetCICountEdgesActiveEdge(string channel, out Edge1 data)
		{
			// `default(Edge1)` is the value whose underlying number is 0, whichever member carries
			// that number, if any. A test that needs a specific edge must therefore assign a
			// handler.
			data = default(Edge1);
			if (GetCICountEdgesActiveEdge != null)
				GetCICountEdgesActiveEdge(channel, out data);
		}

		/// <summary>
		/// The enum value is forwarded without checking that it names a defined member, so a test
		/// can pass or record any cast integer.
		/// </summary>
		public delegate void SetCICountEdgesActiveEdgeDelegate(string channel, Edge1 data);
		public SetCICountEdgesActiveEdgeDelegate SetCICountEdgesActiveEdge { get; set; }
		void IDaqTask.SetCICountEdgesActiveEdge(string channel, Edge1 data)
		{
			if (SetCICountEdgesActiveEdge != null)
				SetCICountEdgesActiveEdge(channel, data);
		}

		public delegate void ResetCICountEdgesActiveEdgeDelegate(string channel);
		public ResetCICountEdgesActiveEdgeDelegate ResetCICountEdgesActiveEdge { get; set; }
		void IDaqTask.ResetCICountEdgesActiveEdge(string channel)
		{
			if (ResetCICountEdgesActiveEdge != null)
				ResetCICountEdgesActiveEdge(channel);
		}

		/// <summary>
		/// The channel string reaches each handler exactly as the caller gave it, including null or
		/// empty, because nothing in these methods inspects it.
		/// </summary>
		public delegate void GetCICountEdgesCountResetEnableDelegate(string channel, out Int32 data);
		public GetCICountEdgesCountResetEnableDelegate GetCICountEdgesCountResetEnable { get; set; }
		void IDaqTask.GetCICountEdgesCountResetEnable(string channel, out Int32 data)
		{
			// Falls back to 0 when unset, like the other Int32 getters.
			data = default(Int32);
			if (GetCICountEdgesCountResetEnable != null)
				GetCICountEdgesCountResetEnable(channel, out data);
		}

		public delegate void SetCICountEdgesCountResetEnableDelegate(string channel, Int32 data);
		public SetCICountEdgesCountResetEnableDelegate SetCICountEdgesCountResetEnable { get; set; }
		void IDaqTask.SetCICountEdgesCountResetEnable(string channel, Int32 data)
		{
			if (SetCICountEdgesCountResetEnable != null)
				SetCICountEdgesCountResetEnable(channel, data);
		}

		public delegate void ResetCICountEdgesCountResetEnableDelegate(string channel);
		public ResetCICountEdgesCountResetEnableDelegate ResetCICountEdgesCountResetEnable { get; set; }
		void IDaqTask.ResetCICountEdgesCountResetEnable(string channel)
		{
			if (ResetCICountEdgesCountResetEnable != null)
				ResetCICountEdgesCountResetEnable(channel);
		}

		/// <summary>
		/// The attribute name itself contains "ResetCount", so its reset member further down
		/// carries "Reset" twice. Each of the three members still maps to its own handler property,
		/// and they do not interact.
		/// </summary>
		public delegate void GetCICountEdgesCountResetResetCountDelegate(string channel, out UInt32 data);
		public GetCICountEdgesCountResetResetCountDelegate GetCICountEdgesCountResetResetCount { get; set; }
		void IDaqTask.GetCICountEdgesCountResetResetCount(string channel, out UInt32 data)
		{
			// Reports 0 with no handler.
			data = default(UInt32);
			if (GetCICountEdgesCountResetResetCount != null)
				GetCICountEdgesCountResetResetCount(channel, out data);
		}

		public delegate void SetCICountEdgesCountResetResetCountDelegate(string channel, UInt32 data);
		public SetCICountEdgesCountResetResetCountDelegate SetCICountEdgesCountResetResetCount { get; set; }
		void IDaqTask.SetCICountEdgesCountResetResetCount(string channel, UInt32 data)
		{
			if (SetCICountEdgesCountResetResetCount != null)
				SetCICountEdgesCountResetResetCount(channel, data);
		}

		/// <summary>
		/// Resets this attribute only. It does not call or clear the Get or Set handlers above.
		/// </summary>
		public delegate void ResetCICountEdgesCountResetResetCountDelegate(string channel);
		public ResetCICountEdgesCountResetResetCountDelegate ResetCICountEdgesCountResetResetCount { get; set; }
		void IDaqTask.ResetCICountEdgesCountResetResetCount(string channel)
		{
			if (ResetCICountEdgesCountResetResetCount != null)
				ResetCICountEdgesCountResetResetCount(channel);
		}

		/// <summary>
		/// For string attributes the fallback is null, not an empty string, so code under test that
		/// reads this terminal without a handler receives null.
		/// </summary>
		public delegate void GetCICountEdgesCountResetTermDelegate(string channel, out string data);
		public GetCICountEdgesCountResetTermDelegate GetCICountEdgesCountResetTerm { get; set; }
		void IDaqTask.GetCICountEdgesCountResetTerm(string channel, out string data)
		{
			// `default(string)` is null, and a handler that runs replaces it with whatever it
			// assigns, null included.
			data = default(string);
			if (GetCICountEdgesCountResetTerm != null)
				GetCICountEdgesCountResetTerm(channel, out data);
		}

		/// <summary>
		/// A null or empty terminal string is forwarded as is.
		/// </summary>
		public delegate void SetCICountEdgesCountResetTermDelegate(string channel, string data);
		public SetCICountEdgesCountResetTermDelegate SetCICountEdgesCountResetTerm { get; set; }
		void IDaqTask.SetCICountEdgesCountResetTerm(string channel, string data)
		{
			if (SetCICountEdgesCountResetTerm != null)
				SetCICountEdgesCountResetTerm(channel, data);
		}

		public delegate void ResetCICountEdgesCountResetTermDelegate(string channel);
		public ResetCICountEdgesCountResetTermDelegate ResetCICountEdgesCountResetTerm { get; set; }
		void IDaqTask.ResetCICountEdgesCountResetTerm(string channel)
		{
			if (ResetCICountEdgesCountResetTerm != null)
				ResetCICountEdgesCountResetTerm(channel);
		}

		/// <summary>
		/// `default(InputTermCfg2)` is that type's zero value, so a getter without a handler
		/// reports that value rather than failing.
		/// </summary>
		public delegate void GetCICountEdgesCountResetTermCfgDelegate(string channel, out InputTermCfg2 data);
		public GetCICountEdgesCountResetTermCfgDelegate GetCICountEdgesCountResetTermCfg { get; set; }
		void IDaqTask.GetCICountEdgesCountResetTermCfg(string channel, out InputTermCfg2 data)
		{
			// The value is set first so the out parameter is definitely assigned even when the
			// handler is absent.
			data = default(InputTermCfg2);
			if (GetCICountEdgesCountResetTermCfg != null)
				GetCICountEdgesCountResetTermCfg(channel, out data);
		}

		/// <summary>
		/// Forwarded untouched, so a test can assert on exactly the configuration the code under
		/// test chose.
		/// </summary>
		public delegate void SetCICountEdgesCountResetTermCfgDelegate(string channel, InputTermCfg2 data);
		public SetCICountEdgesCountResetTermCfgDelegate SetCICountEdgesCountResetTermCfg { get; set; }
		void IDaqTask.SetCICountEdgesCountResetTermCfg(string channel, InputTermCfg2 data)
		{
			if (SetCICountEdgesCountResetTermCfg != null)
				SetCICountEdgesCountResetTermCfg(channel, data);
		}

		public delegate void ResetCICountEdgesCountResetTermCfgDelegate(string channel);
		public ResetCICountEdgesCountResetTermCfgDelegate ResetCICountEdgesCountResetTermCfg { get; set; }
		void IDaqTask.ResetCICountEdgesCountResetTermCfg(string channel)
		{
			if (ResetCICountEdgesCountResetTermCfg != null)
				ResetCICountEdgesCountResetTermCfg(channel);
		}

		/// <summary>
		/// `LogicLvlBehavior` values travel through unchanged in both directions; this class
		/// neither maps nor validates them.
		/// </summary>
		public delegate void GetCICountEdgesCountResetLogicLvlBehaviorDelegate(string channel, out LogicLvlBehavior data);
		public GetCICountEdgesCountResetLogicLvlBehaviorDelegate GetCICountEdgesCountResetLogicLvlBehavior { get; set; }
		void IDaqTask.GetCICountEdgesCountResetLogicLvlBehavior(string channel, out LogicLvlBehavior data)
		{
			// The zero value of `LogicLvlBehavior` is returned when no handler is assigned.
			data = default(LogicLvlBehavior);
			if (GetCICountEdgesCountResetLogicLvlBehavior != null)
				GetCICountEdgesCountResetLogicLvlBehavior(channel, out data);
		}

		public delegate void SetCICountEdgesCountResetLogicLvlBehaviorDelegate(string channel, LogicLvlBehavior data);
		public SetCICountEdgesCountResetLogicLvlBehaviorDelegate SetCICountEdgesCountResetLogicLvlBehavior { get; set; }
		void IDaqTask.SetCICountEdgesCountResetLogicLvlBehavior(string channel, LogicLvlBehavior data)
		{
			if (SetCICountEdgesCountResetLogicLvlBehavior != null)
				SetCICountEdgesCountResetLogicLvlBehavior(channel, data);
		}

		public delegate void ResetCICountEdgesCountResetLogicLvlBehaviorDelegate(string channel);
		public ResetCICountEdgesCountResetLogicLvlBehaviorDelegate ResetCICountEdgesCountResetLogicLvlBehavior { get; set; }
		void IDaqTask.ResetCICountEdgesCountResetLogicLvlBehavior(string channel)
		{
			if (ResetCICountEdgesCountResetLogicLvlBehavior != null)
				ResetCICountEdgesCountResetLogicLvlBehavior(channel);
		}

		/// <summary>
		/// The DigFltr attributes for count reset repeat the value types of the count-direction
		/// group at the top of the file: Int32 enable, double pulse width, string source, double
		/// rate.
		/// </summary>
		public delegate void GetCICountEdgesCountResetDigFltrEnableDelegate(string channel, out Int32 data);
		public GetCICountEdgesCountResetDigFltrEnableDelegate GetCICountEdgesCountResetDigFltrEnable { get; set; }
		void IDaqTask.GetCICountEdgesCountResetDigFltrEnable(string channel, out Int32 data)
		{
			// Reports 0 without a handler.
			data = default(Int32);
			if (GetCICountEdgesCountResetDigFltrEnable != null)
				GetCICountEdgesCountResetDigFltrEnable(channel, out data);
		}

		public delegate void SetCICountEdgesCountResetDigFltrEnableDelegate(string channel, Int32 data);
		public SetCICountEdgesCountResetDigFltrEnableDelegate SetCICountEdgesCountResetDigFltrEnable { get; set; }
		void IDaqTask.SetCICountEdgesCountResetDigFltrEnable(string channel, Int32 data)
		{
			if (SetCICountEdgesCountResetDigFltrEnable != null)
				SetCICountEdgesCountResetDigFltrEnable(channel, data);
		}

		public delegate void ResetCICountEdgesCountResetDigFltrEnableDelegate(string channel);
		public ResetCICountEdgesCountResetDigFltrEnableDelegate ResetCICountEdgesCountResetDigFltrEnable { get; set; }
		void IDaqTask.ResetCICountEdgesCountResetDigFltrEnable(string channel)
		{
			if (ResetCICountEdgesCountResetDigFltrEnable != null)
				ResetCICountEdgesCountResetDigFltrEnable(channel);
		}

		/// <summary>
		/// Doubles pass through as given, so NaN, infinities or negative widths reach the handler
		/// unchanged.
		/// </summary>
		public delegate void GetCICountEdgesCountResetDigFltrMinPulseWidthDelegate(string channel, out double data);
		public GetCICountEdgesCountResetDigFltrMinPulseWidthDelegate GetCICountEdgesCountResetDigFltrMinPulseWidth { get; set; }
		void IDaqTask.GetCICountEdgesCountResetDigFltrMinPulseWidth(string channel, out double data)
		{
			// Yields 0.0 when no handler is set.
			data = default(double);
			if (GetCICountEdgesCountResetDigFltrMinPulseWidth != null)
				GetCICountEdgesCountResetDigFltrMinPulseWidth(channel, out data);
		}

		public delegate void SetCICountEdgesCountResetDigFltrMinPulseWidthDelegate(string channel, double data);
		public SetCICountEdgesCountResetDigFltrMinPulseWidthDelegate SetCICountEdgesCountResetDigFltrMinPulseWidth { get; set; }
		void IDaqTask.SetCICountEdgesCountResetDigFltrMinPulseWidth(string channel, double data)
		{
			if (SetCICountEdgesCountResetDigFltrMinPulseWidth != null)
				SetCICountEdgesCountResetDigFltrMinPulseWidth(channel, data);
		}

		public delegate void ResetCICountEdgesCountResetDigFltrMinPulseWidthDelegate(string channel);
		public ResetCICountEdgesCountResetDigFltrMinPulseWidthDelegate ResetCICountEdgesCountResetDigFltrMinPulseWidth { get; set; }
		void IDaqTask.ResetCICountEdgesCountResetDigFltrMinPulseWidth(string channel)
		{
			if (ResetCICountEdgesCountResetDigFltrMinPulseWidth != null)
				ResetCICountEdgesCountResetDigFltrMinPulseWidth(channel);
		}

		/// <summary>
		/// String source attribute; the unset fallback is null.
		/// </summary>
		public delegate void GetCICountEdgesCountResetDigFltrTimebaseSrcDelegate(string channel, out string data);
		public GetCICountEdgesCountResetDigFltrTimebaseSrcDelegate GetCICountEdgesCountResetDigFltrTimebaseSrc { get; set; }
		void IDaqTask.GetCICountEdgesCountResetDigFltrTimebaseSrc(string channel, out string data)
		{
			// Reports null unless a handler assigns something else.
			data = default(string);
			if (GetCICountEdgesCountResetDigFltrTimebaseSrc != null)
				GetCICountEdgesCountResetDigFltrTimebaseSrc(channel, out data);
		}

		/// <summary>
		/// The source name reaches the handler verbatim, with no trimming or case change.
		/// </summary>
		public delegate void SetCICountEdgesCountResetDigFltrTimebaseSrcDelegate(string channel, string data);
		public SetCICountEdgesCountResetDigFltrTimebaseSrcDelegate SetCICountEdgesCountResetDigFltrTimebaseSrc { get; set; }
		void IDaqTask.SetCICountEdgesCountResetDigFltrTimebaseSrc(string channel, string data)
		{
			if (SetCICountEdgesCountResetDigFltrTimebaseSrc != null)
				SetCICountEdgesCountResetDigFltrTimebaseSrc(channel, data);
		}

		public delegate void ResetCICountEdgesCountResetDigFltrTimebaseSrcDelegate(string channel);
		public ResetCICountEdgesCountResetDigFltrTimebaseSrcDelegate ResetCICountEdgesCountResetDigFltrTimebaseSrc { get; set; }
		void IDaqTask.ResetCICountEdgesCountResetDigFltrTimebaseSrc(string channel)
		{
			if (ResetCICountEdgesCountResetDigFltrTimebaseSrc != null)
				ResetCICountEdgesCountResetDigFltrTimebaseSrc(channel);
		}

		/// <summary>
		/// Rate attribute with double values, handled like the other double getters in this file.
		/// </summary>
		public delegate void GetCICountEdgesCountResetDigFltrTimebaseRateDelegate(string channel, out double data);
		public GetCICountEdgesCountResetDigFltrTimebaseRateDelegate GetCICountEdgesCountResetDigFltrTimebaseRate { get; set; }
		void IDaqTask.GetCICountEdgesCountResetDigFltrTimebaseRate(string channel, out double data)
		{
			// Reports 0.0 without a handler.
			data = default(double);
			if (GetCICountEdgesCountResetDigFltrTimebaseRate != null)
				GetCICountEdgesCountResetDigFltrTimebaseRate(channel, out data);
		}

		/// <summary>
		/// A zero or negative rate is not rejected here, because the handler alone decides what to
		/// do with it.
		/// </summary>
		public delegate void SetCICountEdgesCountResetDigFltrTimebaseRateDelegate(string channel, double data);
		public SetCICountEdgesCountResetDigFltrTimebaseRateDelegate SetCICountEdgesCountResetDigFltrTimebaseRate { get; set; }
		void IDaqTask.SetCICountEdgesCountResetDigFltrTimebaseRate(string channel, double data)
		{
			if (SetCICountEdgesCountResetDigFltrTimebaseRate != null)
				SetCICountEdgesCountResetDigFltrTimebaseRate(channel, data);
		}

		public delegate void ResetCICountEdgesCountResetDigFltrTimebaseRateDelegate(string channel);
		public ResetCICountEdgesCountResetDigFltrTimebaseRateDelegate ResetCICountEdgesCountResetDigFltrTimebaseRate { get; set; }
		void IDaqTask.ResetCICountEdgesCountResetDigFltrTimebaseRate(string channel)
		{
			if (ResetCICountEdgesCountResetDigFltrTimebaseRate != null)
				ResetCICountEdgesCountResetDigFltrTimebaseRate(channel);
		}

		/// <summary>
		/// Int32 enable for count-reset synchronization; the value is opaque to this class.
		/// </summary>
		public delegate void GetCICountEdgesCountResetDigSyncEnableDelegate(string channel, out Int32 data);
		public GetCICountEdgesCountResetDigSyncEnableDelegate GetCICountEdgesCountResetDigSyncEnable { get; set; }
		void IDaqTask.GetCICountEdgesCountResetDigSyncEnable(string channel, out Int32 data)
		{
			// Reports 0 when no handler is set.
			data = default(Int32);
			if (GetCICountEdgesCountResetDigSyncEnable != null)
				GetCICountEdgesCountResetDigSyncEnable(channel, out data);
		}

		public delegate void SetCICountEdgesCountResetDigSyncEnableDelegate(string channel, Int32 data);
		public SetCICountEdgesCountResetDigSyncEnableDelegate SetCICountEdgesCountResetDigSyncEnable { get; set; }
		void IDaqTask.SetCICountEdgesCountResetDigSyncEnable(string channel, Int32 data)
		{
			if (SetCICountEdgesCountResetDigSyncEnable != null)
				SetCICountEdgesCountResetDigSyncEnable(channel, data);
		}

		public delegate void ResetCICountEdgesCountResetDigSyncEnableDelegate(string channel);
		public ResetCICountEdgesCountResetDigSyncEnableDelegate ResetCICountEdgesCountResetDigSyncEnable { get; set; }
		void IDaqTask.ResetCICountEdgesCountResetDigSyncEnable(string channel)
		{
			if (ResetCICountEdgesCountResetDigSyncEnable != null)
				ResetCICountEdgesCountResetDigSyncEnable(channel);
		}

		/// <summary>
		/// Same `Edge1` value type as the earlier active-edge attribute, but wired to its own
		/// separate handler properties.
		/// </summary>
		public delegate void GetCICountEdgesCountResetActiveEdgeDelegate(string channel, out Edge1 data);
		public GetCICountEdgesCountResetActiveEdgeDelegate GetCICountEdgesCountResetActiveEdge { get; set; }
		void IDaqTask.GetCICountEdgesCountResetActiveEdge(string channel, out Edge1 data)
		{
			// Falls back to the zero value of `Edge1`.
			data = default(Edge1);
			if (GetCICountEdgesCountResetActiveEdge != null)
				GetCICountEdgesCountResetActiveEdge(channel, out data);
		}

		public delegate void SetCICountEdgesCountResetActiveEdgeDelegate(string channel, Edge1 data);
		public SetCICountEdgesCountResetActiveEdgeDelegate SetCICountEdgesCountResetActiveEdge { get; set; }
		void IDaqTask.SetCICountEdgesCountResetActiveEdge(string channel, Edge1 data)
		{
			if (SetCICountEdgesCountResetActiveEdge != null)
				SetCICountEdgesCountResetActiveEdge(channel, data);
		}

		public delegate void ResetCICountEdgesCountResetActiveEdgeDelegate(string channel);
		public ResetCICountEdgesCountResetActiveEdgeDelegate ResetCICountEdgesCountResetActiveEdge { get; set; }
		void IDaqTask.ResetCICountEdgesCountResetActiveEdge(string channel)
		{
			if (ResetCICountEdgesCountResetActiveEdge != null)
				ResetCICountEdgesCountResetActiveEdge(channel);
		}

		/// <summary>
		/// The gate attributes repeat the count-reset pattern: an enable flag, a terminal and its
		/// configuration, logic-level behavior, and digital-filter settings, each as its own
		/// triple.
		/// </summary>
		public delegate void GetCICountEdgesGateEnableDelegate(string channel, out Int32 data);
		public GetCICountEdgesGateEnableDelegate GetCICountEdgesGateEnable { get; set; }
		void IDaqTask.GetCICountEdgesGateEnable(string channel, out Int32 data)
		{
			// Reports 0 without a handler.
			data = default(Int32);
			if (GetCICountEdgesGateEnable != null)
				GetCICountEdgesGateEnable(channel, out data);
		}

		public delegate void SetCICountEdgesGateEnableDelegate(string channel, Int32 data);
		public SetCICountEdgesGateEnableDelegate SetCICountEdgesGateEnable { get; set; }
		void IDaqTask.SetCICountEdgesGateEnable(string channel, Int32 data)
		{
			if (SetCICountEdgesGateEnable != null)
				SetCICountEdgesGateEnable(channel, data);
		}

		public delegate void ResetCICountEdgesGateEnableDelegate(string channel);
		public ResetCICountEdgesGateEnableDelegate ResetCICountEdgesGateEnable { get; set; }
		void IDaqTask.ResetCICountEdgesGateEnable(string channel)
		{
			if (ResetCICountEdgesGateEnable != null)
				ResetCICountEdgesGateEnable(channel);
		}

		/// <summary>
		/// Gate terminal name as a string; the unset fallback is null.
		/// </summary>
		public delegate void GetCICountEdgesGateTermDelegate(string channel, out string data);
		public GetCICountEdgesGateTermDelegate GetCICountEdgesGateTerm { get; set; }
		void IDaqTask.GetCICountEdgesGateTerm(string channel, out string data)
		{
			// A handler that assigns nothing new still returns whatever it wrote. C# requires a
			// method to assign its out parameters, so the handler must set data before it returns.
			data = default(string);
			if (GetCICountEdgesGateTerm != null)
				GetCICountEdgesGateTerm(channel, out data);
		}

		public delegate void SetCICountEdgesGateTermDelegate(string channel, string data);
		public SetCICountEdgesGateTermDelegate SetCICountEdgesGateTerm { get; set; }
		void IDaqTask.SetCICountEdgesGateTerm(string channel, string data)
		{
			if (SetCICountEdgesGateTerm != null)
				SetCICountEdgesGateTerm(channel, data);
		}

		public delegate void ResetCICountEdgesGateTermDelegate(string channel);
		public ResetCICountEdgesGateTermDelegate ResetCICountEdgesGateTerm { get; set; }
		void IDaqTask.ResetCICountEdgesGateTerm(string channel)
		{
			if (ResetCICountEdgesGateTerm != null)
				ResetCICountEdgesGateTerm(channel);
		}

		/// <summary>
		/// Gate terminal configuration, forwarded the same way as the count-reset terminal
		/// configuration.
		/// </summary>
		public delegate void GetCICountEdgesGateTermCfgDelegate(string channel, out InputTermCfg2 data);
		public GetCICountEdgesGateTermCfgDelegate GetCICountEdgesGateTermCfg { get; set; }
		void IDaqTask.GetCICountEdgesGateTermCfg(string channel, out InputTermCfg2 data)
		{
			// Yields the zero value of `InputTermCfg2` when unset.
			data = default(InputTermCfg2);
			if (GetCICountEdgesGateTermCfg != null)
				GetCICountEdgesGateTermCfg(channel, out data);
		}

		public delegate void SetCICountEdgesGateTermCfgDelegate(string channel, InputTermCfg2 data);
		public SetCICountEdgesGateTermCfgDelegate SetCICountEdgesGateTermCfg { get; set; }
		void IDaqTask.SetCICountEdgesGateTermCfg(string channel, InputTermCfg2 data)
		{
			if (SetCICountEdgesGateTermCfg != null)
				SetCICountEdgesGateTermCfg(channel, data);
		}

		public delegate void ResetCICountEdgesGateTermCfgDelegate(string channel);
		public ResetCICountEdgesGateTermCfgDelegate ResetCICountEdgesGateTermCfg { get; set; }
		void IDaqTask.ResetCICountEdgesGateTermCfg(string channel)
		{
			if (ResetCICountEdgesGateTermCfg != null)
				ResetCICountEdgesGateTermCfg(channel);
		}

		/// <summary>
		/// Gate logic-level behavior; the value passes through with no mapping.
		/// </summary>
		public delegate void GetCICountEdgesGateLogicLvlBehaviorDelegate(string channel, out LogicLvlBehavior data);
		public GetCICountEdgesGateLogicLvlBehaviorDelegate GetCICountEdgesGateLogicLvlBehavior { get; set; }
		void IDaqTask.GetCICountEdgesGateLogicLvlBehavior(string channel, out LogicLvlBehavior data)
		{
			// Reports the zero value of `LogicLvlBehavior` unless a handler is assigned.
			data = default(LogicLvlBehavior);
			if (GetCICountEdgesGateLogicLvlBehavior != null)
				GetCICountEdgesGateLogicLvlBehavior(channel, out data);
		}

		public delegate void SetCICountEdgesGateLogicLvlBehaviorDelegate(string channel, LogicLvlBehavior data);
		public SetCICountEdgesGateLogicLvlBehaviorDelegate SetCICountEdgesGateLogicLvlBehavior { get; set; }
		void IDaqTask.SetCICountEdgesGateLogicLvlBehavior(string channel, LogicLvlBehavior data)
		{
			if (SetCICountEdgesGateLogicLvlBehavior != null)
				SetCICountEdgesGateLogicLvlBehavior(channel, data);
		}

		public delegate void ResetCICountEdgesGateLogicLvlBehaviorDelegate(string channel);
		public ResetCICountEdgesGateLogicLvlBehaviorDelegate ResetCICountEdgesGateLogicLvlBehavior { get; set; }
		void IDaqTask.ResetCICountEdgesGateLogicLvlBehavior(string channel)
		{
			if (ResetCICountEdgesGateLogicLvlBehavior != null)
				ResetCICountEdgesGateLogicLvlBehavior(channel);
		}

		/// <summary>
		/// Digital-filter enable for the gate, passed as an Int32 with no meaning attached here.
		/// </summary>
		public delegate void GetCICountEdgesGateDigFltrEnableDelegate(string channel, out Int32 data);
		public GetCICountEdgesGateDigFltrEnableDelegate GetCICountEdgesGateDigFltrEnable { get; set; }
		void IDaqTask.GetCICountEdgesGateDigFltrEnable(string channel, out Int32 data)
		{
			// Falls back to 0.
			data = default(Int32);
			if (GetCICountEdgesGateDigFltrEnable != null)
				GetCICountEdgesGateDigFltrEnable(channel, out data);
		}

		public delegate void SetCICountEdgesGateDigFltrEnableDelegate(string channel, Int32 data);
		public SetCICountEdgesGateDigFltrEnableDelegate SetCICountEdgesGateDigFltrEnable { get; set; }
		void IDaqTask.SetCICountEdgesGateDigFltrEnable(string channel, Int32 data)
		{
			if (SetCICountEdgesGateDigFltrEnable != null)
				SetCICountEdgesGateDigFltrEnable(channel, data);
		}

		public delegate void ResetCICountEdgesGateDigFltrEnableDelegate(string channel);
		public ResetCICountEdgesGateDigFltrEnableDelegate ResetCICountEdgesGateDigFltrEnable { get; set; }
		void IDaqTask.ResetCICountEdgesGateDigFltrEnable(string channel)
		{
			if (ResetCICountEdgesGateDigFltrEnable != null)
				ResetCICountEdgesGateDigFltrEnable(channel);
		}

		/// <summary>
		/// Minimum pulse width for the gate filter, carried as a double.
		/// </summary>
		public delegate void GetCICountEdgesGateDigFltrMinPulseWidthDelegate(string channel, out double data);
		public GetCICountEdgesGateDigFltrMinPulseWidthDelegate GetCICountEdgesGateDigFltrMinPulseWidth { get; set; }
		void IDaqTask.GetCICountEdgesGateDigFltrMinPulseWidth(string channel, out double data)
		{
			// Reports 0.0 with no handler.
			data = default(double);
			if (GetCICountEdgesGateDigFltrMinPulseWidth != null)
				GetCICountEdgesGateDigFltrMinPulseWidth(channel, out data);
		}

		public delegate void SetCICountEdgesGateDigFltrMinPulseWidthDelegate(string channel, double data);
		public SetCICountEdgesGateDigFltrMinPulseWidthDelegate SetCICountEdgesGateDigFltrMinPulseWidth { get; set; }
		void IDaqTask.SetCICountEdgesGateDigFltrMinPulseWidth(string channel, double data)
		{
			if (SetCICountEdgesGateDigFltrMinPulseWidth != null)
				SetCICountEdgesGateDigFltrMinPulseWidth(channel, data);
		}

		public delegate void ResetCICountEdgesGateDigFltrMinPulseWidthDelegate(string channel);
		public ResetCICountEdgesGateDigFltrMinPulseWidthDelegate ResetCICountEdgesGateDigFltrMinPulseWidth { get; set; }
		void IDaqTask.ResetCICountEdgesGateDigFltrMinPulseWidth(string channel)
		{
			if (ResetCICountEdgesGateDigFltrMinPulseWidth != null)
				ResetCICountEdgesGateDigFltrMinPulseWidth(channel);
		}

		/// <summary>
		/// Timebase source for the gate filter; the unset fallback is null.
		/// </summary>
		public delegate void GetCICountEdgesGateDigFltrTimebaseSrcDelegate(string channel, out string data);
		public GetCICountEdgesGateDigFltrTimebaseSrcDelegate GetCICountEdgesGateDigFltrTimebaseSrc { get; set; }
		void IDaqTask.GetCICountEdgesGateDigFltrTimebaseSrc(string channel, out string data)
		{
			// Reports null unless a handler assigns a value.
			data = default(string);
			if (GetCICountEdgesGateDigFltrTimebaseSrc != null)
				GetCICountEdgesGateDigFltrTimebaseSrc(channel, out data);
		}

		public delegate void SetCICountEdgesGateDigFltrTimebaseSrcDelegate(string channel, string data);
		public SetCICountEdgesGateDigFltrTimebaseSrcDelegate SetCICountEdgesGateDigFltrTimebaseSrc { get; set; }
		void IDaqTask.SetCICountEdgesGateDigFltrTimebaseSrc(string channel, string data)
		{
			if (SetCICountEdgesGateDigFltrTimebaseSrc != null)
				SetCICountEdgesGateDigFltrTimebaseSrc(channel, data);
		}

		public delegate void ResetCICountEdgesGateDigFltrTimebaseSrcDelegate(string channel);
		public ResetCICountEdgesGateDigFltrTimebaseSrcDelegate ResetCICountEdgesGateDigFltrTimebaseSrc { get; set; }
		void IDaqTask.ResetCICountEdgesGateDigFltrTimebaseSrc(string channel)
		{
			if (ResetCICountEdgesGateDigFltrTimebaseSrc != null)
				ResetCICountEdgesGateDigFltrTimebaseSrc(channel);
		}

		/// <summary>
		/// Timebase rate for the gate filter, forwarded as a double.
		/// </summary>
		public delegate void GetCICountEdgesGateDigFltrTimebaseRateDelegate(string channel, out double data);
		public GetCICountEdgesGateDigFltrTimebaseRateDelegate GetCICountEdgesGateDigFltrTimebaseRate { get; set; }
		void IDaqTask.GetCICountEdgesGateDigFltrTimebaseRate(string channel, out double data)
		{
			// Reports 0.0 when no handler is set.
			data = default(double);
			if (GetCICountEdgesGateDigFltrTimebaseRate != null)
				GetCICountEdgesGateDigFltrTimebaseRate(channel, out data);
		}

		public delegate void SetCICountEdgesGateDigFltrTimebaseRateDelegate(string channel, double data);
		public SetCICountEdgesGateDigFltrTimebaseRateDelegate SetCICountEdgesGateDigFltrTimebaseRate { get; set; }
		void IDaqTask.SetCICountEdgesGateDigFltrTimebaseRate(string channel, double data)
		{
			if (SetCICountEdgesGateDigFltrTimebaseRate != null)
				SetCICountEdgesGateDigFltrTimebaseRate(channel, data);
		}

		public delegate void ResetCICountEdgesGateDigFltrTimebaseRateDelegate(string channel);
		public ResetCICountEdgesGateDigFltrTimebaseRateDelegate ResetCICountEdgesGateDigFltrTimebaseRate { get; set; }
		void IDaqTask.ResetCICountEdgesGateDigFltrTimebaseRate(string channel)
		{
			if (ResetCICountEdgesGateDigFltrTimebaseRate != null)
				ResetCICountEdgesGateDigFltrTimebaseRate(channel);
		}

		/// <summary>
		/// Uses the `Level1` type, which appears nowhere else in this file, so this attribute has
		/// its own value type alongside its own handlers.
		/// </summary>
		public delegate void GetCICountEdgesGateWhenDelegate(string channel, out Level1 data);
		public GetCICountEdgesGateWhenDelegate GetCICountEdgesGateWhen { get; set; }
		void IDaqTask.GetCICountEdgesGateWhen(string channel, out Level1 data)
		{
			// `default(Level1)` is that type's zero value, and it is what the caller gets with no
			// handler.
			data = default(Level1);
			if (GetCICountEdgesGateWhen != null)
				GetCICountEdgesGateWhen(channel, out data);
		}

		/// <summary>
		/// Forwards the level unchanged, so a test can record exactly which level the code under
		/// test chose.
		/// </summary>
		public delegate void SetCICountEdgesGateWhenDelegate(string channel, Level1 data);
		public SetCICountEdgesGateWhenDelegate SetCICountEdgesGateWhen { get; set; }
		void IDaqTask.SetCICountEdgesGateWhen(string channel, Level1 data)
		{
			if (SetCICountEdgesGateWhen != null)
				SetCICountEdgesGateWhen(channel, data);
		}

		public delegate void ResetCICountEdgesGateWhenDelegate(string channel);
		public ResetCICountEdgesGateWhenDelegate ResetCICountEdgesGateWhen { get; set; }
		void IDaqTask.ResetCICountEdgesGateWhen(string channel)
		{
			if (ResetCICountEdgesGateWhen != null)
				ResetCICountEdgesGateWhen(channel);
		}

		/// <summary>
		/// The duty-cycle attributes start here. They follow the same triple pattern and hold no
		/// state shared with the edge-counting members above.
		/// </summary>
		public delegate void GetCIDutyCycleTermDelegate(string channel, out string data);
		public GetCIDutyCycleTermDelegate GetCIDutyCycleTerm { get; set; }
		void IDaqTask.GetCIDutyCycleTerm(string channel, out string data)
		{
			// Reports null without a handler, like every string getter here.
			data = default(string);
			if (GetCIDutyCycleTerm != null)
				GetCIDutyCycleTerm(channel, out data);
		}

		public delegate void SetCIDutyCycleTermDelegate(string channel, string data);
		public SetCIDutyCycleTermDelegate SetCIDutyCycleTerm { get; set; }
		void IDaqTask.SetCIDutyCycleTerm(string channel, string data)
		{
			if (SetCIDutyCycleTerm != null)
				SetCIDutyCycleTerm(channel, data);
		}

		public delegate void ResetCIDutyCycleTermDelegate(string channel);
		public ResetCIDutyCycleTermDelegate ResetCIDutyCycleTerm { get; set; }
		void IDaqTask.ResetCIDutyCycleTerm(string channel)
		{
			if (ResetCIDutyCycleTerm != null)
				ResetCIDutyCycleTerm(channel);
		}

		/// <summary>
		/// Duty-cycle terminal configuration, typed `InputTermCfg2` like the terminal configuration
		/// attributes above.
		/// </summary>
		public delegate void GetCIDutyCycleTermCfgDelegate(string channel, out InputTermCfg2 data);
		public GetCIDutyCycleTermCfgDelegate GetCIDutyCycleTermCfg { get; set; }
		void IDaqTask.GetCIDutyCycleTermCfg(string channel, out InputTermCfg2 data)
		{
			// Falls back to the zero value of `InputTermCfg2`.
			data = default(InputTermCfg2);
			if (GetCIDutyCycleTermCfg != null)
				GetCIDutyCycleTermCfg(channel, out data);
		}

		/// <summary>
		/// The value reaches the handler unchanged; with no handler it is discarded.
		/// </summary>
		public delegate void SetCIDutyCycleTermCfgDelegate(string channel, InputTermCfg2 data);
		public SetCIDutyCycleTermCfgDelegate SetCIDutyCycleTermCfg { get; set; }
		void IDaqTask.SetCIDutyCycleTermCfg(string channel, InputTermCfg2 data)
		{
			if (SetCIDutyCycleTermCfg != null)
				SetCIDutyCycleTermCfg(channel, data);
		}

		public delegate void ResetCIDutyCycleTermCfgDelegate(string channel);
		public ResetCIDutyCycleTermCfgDelegate ResetCIDutyCycleTermCfg { get; set; }
		/// <summary>
		/// The last reset in this part of the class, with the same null guard as the others:
		/// nothing happens unless a test has assigned a handler.
		/// </summary>
		void IDaqTask.ResetCIDutyCycleTermCfg(string channel)
		{
			if (ResetCIDutyCycleTermCfg != null)
				ResetCIDutyCycleTermCfg(channel);
		}
	}
}
