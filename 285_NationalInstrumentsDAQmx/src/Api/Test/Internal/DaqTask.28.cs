/*
 * Lets test code decide how IDaqTask's analog edge, multi-edge and window start-trigger properties
 * and its start-trigger time and timestamp properties behave. Each interface method is implemented
 * explicitly and forwards to a public delegate property of the same name that the test assigns.
 * Getters first set their out argument to the type's default and then let the handler overwrite
 * it. Setters and resets pass straight through, and an unassigned handler makes any call a silent
 * no-op. Members share no state, so a Get returns what an earlier Set stored only if the test's
 * own handlers share storage.
 */
namespace NationalInstruments.DAQmx.Api.Test.Internal
{
	using System;
    using NationalInstruments.DAQmx.Api.Internal;

	internal partial class DaqTask : IDaqTask
	{
        /// <summary>
        /// A dedicated delegate type is needed here because the generic Action and Func delegates
        /// cannot declare an out parameter. This type keeps the handler's signature the same as the
        /// interface method's.
        /// </summary>
        public delegate void GetAnlgEdgeStartTrigLvlDelegate(out double data);

        /// <summary>
        /// An auto-property of delegate type starts as null. Until a test assigns it, reads of the
        /// trigger level silently return the default below.
        /// </summary>
        public GetAnlgEdgeStartTrigLvlDelegate GetAnlgEdgeStartTrigLvl { get; set; }

		/// <summary>
		/// Because the implementation is explicit, it runs only through an IDaqTask reference. On a
		/// DaqTask-typed variable the same name binds to the property above instead. Tests
		/// therefore assign the property and call through the interface.
		/// </summary>
		void IDaqTask.GetAnlgEdgeStartTrigLvl(out double data)
		{
			// C# requires an out parameter to be assigned on every path. Without this line the
			// method would not compile when the handler is skipped, and with no handler the caller
			// reads 0.0.
			data = default(System.Double);

			// The property is read once for the null test and again for the call, so a handler
			// assigned in between is the one that runs.
			if (GetAnlgEdgeStartTrigLvl != null)
			{
				// The handler's assignment replaces the 0.0 default. If a multicast delegate was
				// assigned, each handler runs in order and the caller sees the value written by
				// the last one. Any exception a handler throws reaches the caller unchanged.
				GetAnlgEdgeStartTrigLvl(out data);
			}
		}

        public delegate void SetAnlgEdgeStartTrigLvlDelegate(double data);

        public SetAnlgEdgeStartTrigLvlDelegate SetAnlgEdgeStartTrigLvl { get; set; }

		/// <summary>
		/// The level is forwarded without validation, so NaN, infinities or negative values reach
		/// the handler exactly as given.
		/// </summary>
		void IDaqTask.SetAnlgEdgeStartTrigLvl(double data)
		{
			// With no handler the value is discarded. A later GetAnlgEdgeStartTrigLvl still
			// returns 0.0 unless the test's getter reads what its setter stored.
			if (SetAnlgEdgeStartTrigLvl != null)
			{
				SetAnlgEdgeStartTrigLvl(data);
			}
		}

        public delegate void ResetAnlgEdgeStartTrigLvlDelegate();

        public ResetAnlgEdgeStartTrigLvlDelegate ResetAnlgEdgeStartTrigLvl { get; set; }

		/// <summary>
		/// Resetting touches nothing in this class. Only the assigned handler decides what a reset
		/// means, for example clearing a value shared with the test's getter.
		/// </summary>
		void IDaqTask.ResetAnlgEdgeStartTrigLvl()
		{
			if (ResetAnlgEdgeStartTrigLvl != null)
			{
				ResetAnlgEdgeStartTrigLvl();
			}
		}

        public delegate void GetAnlgEdgeStartTrigHystDelegate(out double data);

        public GetAnlgEdgeStartTrigHystDelegate GetAnlgEdgeStartTrigHyst { get; set; }

		void IDaqTask.GetAnlgEdgeStartTrigHyst(out double data)
		{
			// With no handler the hysteresis reads as 0.0, the same default as the level above.
			data = default(System.Double);

			if (GetAnlgEdgeStartTrigHyst != null)
			{
				GetAnlgEdgeStartTrigHyst(out data);
			}
		}

        public delegate void SetAnlgEdgeStartTrigHystDelegate(double data);

        public SetAnlgEdgeStartTrigHystDelegate SetAnlgEdgeStartTrigHyst { get; set; }

		void IDaqTask.SetAnlgEdgeStartTrigHyst(double data)
		{
			// The hysteresis is handed over unchanged; nothing here relates it to the level set
			// through SetAnlgEdgeStartTrigLvl.
			if (SetAnlgEdgeStartTrigHyst != null)
			{
				SetAnlgEdgeStartTrigHyst(data);
			}
		}

        public delegate void ResetAnlgEdgeStartTrigHystDelegate();

        public ResetAnlgEdgeStartTrigHystDelegate ResetAnlgEdgeStartTrigHyst { get; set; }

		void IDaqTask.ResetAnlgEdgeStartTrigHyst()
		{
			if (ResetAnlgEdgeStartTrigHyst != null)
			{
				ResetAnlgEdgeStartTrigHyst();
			}
		}

        public delegate void GetAnlgEdgeStartTrigCouplingDelegate(out Coupling2 data);

        public GetAnlgEdgeStartTrigCouplingDelegate GetAnlgEdgeStartTrigCoupling { get; set; }

		/// <summary>
		/// Enum types get the same pattern as numeric ones; the out argument is assigned before any
		/// handler can run.
		/// </summary>
		void IDaqTask.GetAnlgEdgeStartTrigCoupling(out Coupling2 data)
		{
			// default(Coupling2) is the enum value whose underlying number is zero, and that value
			// need not be a named member. Tests comparing against a specific member should assign
			// a handler.
			data = default(Coupling2);

			if (GetAnlgEdgeStartTrigCoupling != null)
			{
				GetAnlgEdgeStartTrigCoupling(out data);
			}
		}

        public delegate void SetAnlgEdgeStartTrigCouplingDelegate(Coupling2 data);

        public SetAnlgEdgeStartTrigCouplingDelegate SetAnlgEdgeStartTrigCoupling { get; set; }

		void IDaqTask.SetAnlgEdgeStartTrigCoupling(Coupling2 data)
		{
			// Any Coupling2 value, including one cast from an integer that names no member, is
			// forwarded as is.
			if (SetAnlgEdgeStartTrigCoupling != null)
			{
				SetAnlgEdgeStartTrigCoupling(data);
			}
		}

        public delegate void ResetAnlgEdgeStartTrigCouplingDelegate();

        public ResetAnlgEdgeStartTrigCouplingDelegate ResetAnlgEdgeStartTrigCoupling { get; set; }

		void IDaqTask.ResetAnlgEdgeStartTrigCoupling()
		{
			if (ResetAnlgEdgeStartTrigCoupling != null)
			{
				ResetAnlgEdgeStartTrigCoupling();
			}
		}

        public delegate void GetAnlgEdgeStartTrigDigFltrEnableDelegate(out Int32 data);

        public GetAnlgEdgeStartTrigDigFltrEnableDelegate GetAnlgEdgeStartTrigDigFltrEnable { get; set; }

		/// <summary>
		/// The enable flag travels as Int32 rather than bool, and this method performs no
		/// conversion in either direction.
		/// </summary>
		void IDaqTask.GetAnlgEdgeStartTrigDigFltrEnable(out Int32 data)
		{
			// Without a handler the flag reads as 0.
			data = default(System.Int32);

			if (GetAnlgEdgeStartTrigDigFltrEnable != null)
			{
				GetAnlgEdgeStartTrigDigFltrEnable(out data);
			}
		}

        public delegate void SetAnlgEdgeStartTrigDigFltrEnableDelegate(Int32 data);

        public SetAnlgEdgeStartTrigDigFltrEnableDelegate SetAnlgEdgeStartTrigDigFltrEnable { get; set; }

		void IDaqTask.SetAnlgEdgeStartTrigDigFltrEnable(Int32 data)
		{
			// Values other than 0 and 1 are not rejected or normalised here. A test that sets 5
			// sees 5 in its handler.
			if (SetAnlgEdgeStartTrigDigFltrEnable != null)
			{
				SetAnlgEdgeStartTrigDigFltrEnable(data);
			}
		}

        public delegate void ResetAnlgEdgeStartTrigDigFltrEnableDelegate();

        public ResetAnlgEdgeStartTrigDigFltrEnableDelegate ResetAnlgEdgeStartTrigDigFltrEnable { get; set; }

		void IDaqTask.ResetAnlgEdgeStartTrigDigFltrEnable()
		{
			if (ResetAnlgEdgeStartTrigDigFltrEnable != null)
			{
				// As with the other resets, nothing runs unless the test assigned the handler.
				ResetAnlgEdgeStartTrigDigFltrEnable();
			}
		}

        public delegate void GetAnlgEdgeStartTrigDigFltrMinPulseWidthDelegate(out double data);

        public GetAnlgEdgeStartTrigDigFltrMinPulseWidthDelegate GetAnlgEdgeStartTrigDigFltrMinPulseWidth { get; set; }

		void IDaqTask.GetAnlgEdgeStartTrigDigFltrMinPulseWidth(out double data)
		{
			// An unhandled read of the minimum pulse width yields 0.0, which callers cannot tell
			// apart from a width the handler reported as zero.
			data = default(System.Double);

			if (GetAnlgEdgeStartTrigDigFltrMinPulseWidth != null)
			{
				GetAnlgEdgeStartTrigDigFltrMinPulseWidth(out data);
			}
		}

        public delegate void SetAnlgEdgeStartTrigDigFltrMinPulseWidthDelegate(double data);

        public SetAnlgEdgeStartTrigDigFltrMinPulseWidthDelegate SetAnlgEdgeStartTrigDigFltrMinPulseWidth { get; set; }

		void IDaqTask.SetAnlgEdgeStartTrigDigFltrMinPulseWidth(double data)
		{
			// The width is forwarded without checking it against any timebase rate set below.
			if (SetAnlgEdgeStartTrigDigFltrMinPulseWidth != null)
			{
				SetAnlgEdgeStartTrigDigFltrMinPulseWidth(data);
			}
		}

        public delegate void ResetAnlgEdgeStartTrigDigFltrMinPulseWidthDelegate();

        public ResetAnlgEdgeStartTrigDigFltrMinPulseWidthDelegate ResetAnlgEdgeStartTrigDigFltrMinPulseWidth { get; set; }

		void IDaqTask.ResetAnlgEdgeStartTrigDigFltrMinPulseWidth()
		{
			if (ResetAnlgEdgeStartTrigDigFltrMinPulseWidth != null)
			{
				ResetAnlgEdgeStartTrigDigFltrMinPulseWidth();
			}
		}

        public delegate void GetAnlgEdgeStartTrigDigFltrTimebaseSrcDelegate(out String data);

        public GetAnlgEdgeStartTrigDigFltrTimebaseSrcDelegate GetAnlgEdgeStartTrigDigFltrTimebaseSrc { get; set; }

		void IDaqTask.GetAnlgEdgeStartTrigDigFltrTimebaseSrc(out String data)
		{
			// default(String) is null, not an empty string, so a caller that reads the timebase
			// source with no handler must cope with null.
			data = default(System.String);

			if (GetAnlgEdgeStartTrigDigFltrTimebaseSrc != null)
			{
				GetAnlgEdgeStartTrigDigFltrTimebaseSrc(out data);
			}
		}

        public delegate void SetAnlgEdgeStartTrigDigFltrTimebaseSrcDelegate(String data);

        public SetAnlgEdgeStartTrigDigFltrTimebaseSrcDelegate SetAnlgEdgeStartTrigDigFltrTimebaseSrc { get; set; }

		void IDaqTask.SetAnlgEdgeStartTrigDigFltrTimebaseSrc(String data)
		{
			// A null or empty source string is passed to the handler unchanged.
			if (SetAnlgEdgeStartTrigDigFltrTimebaseSrc != null)
			{
				SetAnlgEdgeStartTrigDigFltrTimebaseSrc(data);
			}
		}

        public delegate void ResetAnlgEdgeStartTrigDigFltrTimebaseSrcDelegate();

        public ResetAnlgEdgeStartTrigDigFltrTimebaseSrcDelegate ResetAnlgEdgeStartTrigDigFltrTimebaseSrc { get; set; }

		void IDaqTask.ResetAnlgEdgeStartTrigDigFltrTimebaseSrc()
		{
			if (ResetAnlgEdgeStartTrigDigFltrTimebaseSrc != null)
			{
				ResetAnlgEdgeStartTrigDigFltrTimebaseSrc();
			}
		}

        public delegate void GetAnlgEdgeStartTrigDigFltrTimebaseRateDelegate(out double data);

        public GetAnlgEdgeStartTrigDigFltrTimebaseRateDelegate GetAnlgEdgeStartTrigDigFltrTimebaseRate { get; set; }

		void IDaqTask.GetAnlgEdgeStartTrigDigFltrTimebaseRate(out double data)
		{
			// The timebase rate defaults to 0.0 when unhandled, so callers that divide by it would
			// get an infinite or NaN result.
			data = default(System.Double);

			if (GetAnlgEdgeStartTrigDigFltrTimebaseRate != null)
			{
				GetAnlgEdgeStartTrigDigFltrTimebaseRate(out data);
			}
		}

        public delegate void SetAnlgEdgeStartTrigDigFltrTimebaseRateDelegate(double data);

        public SetAnlgEdgeStartTrigDigFltrTimebaseRateDelegate SetAnlgEdgeStartTrigDigFltrTimebaseRate { get; set; }

		void IDaqTask.SetAnlgEdgeStartTrigDigFltrTimebaseRate(double data)
		{
			// Each property's handler is independent; setting the rate here does not reach the
			// source or pulse-width handlers.
			if (SetAnlgEdgeStartTrigDigFltrTimebaseRate != null)
			{
				SetAnlgEdgeStartTrigDigFltrTimebaseRate(data);
			}
		}

        public delegate void ResetAnlgEdgeStartTrigDigFltrTimebaseRateDelegate();

        public ResetAnlgEdgeStartTrigDigFltrTimebaseRateDelegate ResetAnlgEdgeStartTrigDigFltrTimebaseRate { get; set; }

		void IDaqTask.ResetAnlgEdgeStartTrigDigFltrTimebaseRate()
		{
			if (ResetAnlgEdgeStartTrigDigFltrTimebaseRate != null)
			{
				ResetAnlgEdgeStartTrigDigFltrTimebaseRate();
			}
		}

        public delegate void GetAnlgEdgeStartTrigDigSyncEnableDelegate(out Int32 data);

        public GetAnlgEdgeStartTrigDigSyncEnableDelegate GetAnlgEdgeStartTrigDigSyncEnable { get; set; }

		void IDaqTask.GetAnlgEdgeStartTrigDigSyncEnable(out Int32 data)
		{
			// Like the filter-enable flag, the synchronization flag is an Int32 that reads as 0
			// without a handler.
			data = default(System.Int32);

			if (GetAnlgEdgeStartTrigDigSyncEnable != null)
			{
				GetAnlgEdgeStartTrigDigSyncEnable(out data);
			}
		}

        public delegate void SetAnlgEdgeStartTrigDigSyncEnableDelegate(Int32 data);

        public SetAnlgEdgeStartTrigDigSyncEnableDelegate SetAnlgEdgeStartTrigDigSyncEnable { get; set; }

		void IDaqTask.SetAnlgEdgeStartTrigDigSyncEnable(Int32 data)
		{
			if (SetAnlgEdgeStartTrigDigSyncEnable != null)
			{
				// The flag is forwarded without normalisation to 0 or 1.
				SetAnlgEdgeStartTrigDigSyncEnable(data);
			}
		}

        public delegate void ResetAnlgEdgeStartTrigDigSyncEnableDelegate();

        public ResetAnlgEdgeStartTrigDigSyncEnableDelegate ResetAnlgEdgeStartTrigDigSyncEnable { get; set; }

		void IDaqTask.ResetAnlgEdgeStartTrigDigSyncEnable()
		{
			if (ResetAnlgEdgeStartTrigDigSyncEnable != null)
			{
				ResetAnlgEdgeStartTrigDigSyncEnable();
			}
		}

        public delegate void GetAnlgMultiEdgeStartTrigSrcsDelegate(out String data);

        public GetAnlgMultiEdgeStartTrigSrcsDelegate GetAnlgMultiEdgeStartTrigSrcs { get; set; }

		void IDaqTask.GetAnlgMultiEdgeStartTrigSrcs(out String data)
		{
			// The source list is a single string, null when unhandled. Nothing here splits it into
			// individual sources or counts them.
			data = default(System.String);

			if (GetAnlgMultiEdgeStartTrigSrcs != null)
			{
				GetAnlgMultiEdgeStartTrigSrcs(out data);
			}
		}

        public delegate void SetAnlgMultiEdgeStartTrigSrcsDelegate(String data);

        public SetAnlgMultiEdgeStartTrigSrcsDelegate SetAnlgMultiEdgeStartTrigSrcs { get; set; }

		void IDaqTask.SetAnlgMultiEdgeStartTrigSrcs(String data)
		{
			// The string is not parsed, so a malformed list reaches the handler exactly as the
			// caller wrote it.
			if (SetAnlgMultiEdgeStartTrigSrcs != null)
			{
				SetAnlgMultiEdgeStartTrigSrcs(data);
			}
		}

        public delegate void ResetAnlgMultiEdgeStartTrigSrcsDelegate();

        public ResetAnlgMultiEdgeStartTrigSrcsDelegate ResetAnlgMultiEdgeStartTrigSrcs { get; set; }

		void IDaqTask.ResetAnlgMultiEdgeStartTrigSrcs()
		{
			if (ResetAnlgMultiEdgeStartTrigSrcs != null)
			{
				ResetAnlgMultiEdgeStartTrigSrcs();
			}
		}

        public delegate void GetAnlgMultiEdgeStartTrigSlopesDelegate(out Slope1[] data);

        public GetAnlgMultiEdgeStartTrigSlopesDelegate GetAnlgMultiEdgeStartTrigSlopes { get; set; }

		/// <summary>
		/// Array-valued properties use the same pattern; the out array comes wholly from the
		/// handler.
		/// </summary>
		void IDaqTask.GetAnlgMultiEdgeStartTrigSlopes(out Slope1[] data)
		{
			// default(Slope1[]) is null, not an empty array. A caller that loops over the result
			// without a handler would throw a NullReferenceException.
			data = default(Slope1[]);

			if (GetAnlgMultiEdgeStartTrigSlopes != null)
			{
				// The handler may return an array of any length. Nothing here matches its length
				// to the number of sources or to the level, hysteresis or coupling arrays.
				GetAnlgMultiEdgeStartTrigSlopes(out data);
			}
		}

        public delegate void SetAnlgMultiEdgeStartTrigSlopesDelegate(Slope1[] data);

        public SetAnlgMultiEdgeStartTrigSlopesDelegate SetAnlgMultiEdgeStartTrigSlopes { get; set; }

		void IDaqTask.SetAnlgMultiEdgeStartTrigSlopes(Slope1[] data)
		{
			// Arrays are reference types, so the handler receives the caller's own array object.
			// Later changes by the caller remain visible to a handler that kept it.
			if (SetAnlgMultiEdgeStartTrigSlopes != null)
			{
				SetAnlgMultiEdgeStartTrigSlopes(data);
			}
		}

        public delegate void ResetAnlgMultiEdgeStartTrigSlopesDelegate();

        public ResetAnlgMultiEdgeStartTrigSlopesDelegate ResetAnlgMultiEdgeStartTrigSlopes { get; set; }

		void IDaqTask.ResetAnlgMultiEdgeStartTrigSlopes()
		{
			if (ResetAnlgMultiEdgeStartTrigSlopes != null)
			{
				ResetAnlgMultiEdgeStartTrigSlopes();
			}
		}

        public delegate void GetAnlgMultiEdgeStartTrigLvlsDelegate(out double[] data);

        public GetAnlgMultiEdgeStartTrigLvlsDelegate GetAnlgMultiEdgeStartTrigLvls { get; set; }

		void IDaqTask.GetAnlgMultiEdgeStartTrigLvls(out double[] data)
		{
			// The levels array reads as null when no handler is assigned.
			data = default(System.Double[]);

			if (GetAnlgMultiEdgeStartTrigLvls != null)
			{
				// Whatever array the handler assigns, including one it keeps a reference to, is
				// what the caller receives.
				GetAnlgMultiEdgeStartTrigLvls(out data);
			}
		}

        public delegate void SetAnlgMultiEdgeStartTrigLvlsDelegate(double[] data);

        public SetAnlgMultiEdgeStartTrigLvlsDelegate SetAnlgMultiEdgeStartTrigLvls { get; set; }

		void IDaqTask.SetAnlgMultiEdgeStartTrigLvls(double[] data)
		{
			// A null array is forwarded as null; no empty-array substitution happens here.
			if (SetAnlgMultiEdgeStartTrigLvls != null)
			{
				SetAnlgMultiEdgeStartTrigLvls(data);
			}
		}

        public delegate void ResetAnlgMultiEdgeStartTrigLvlsDelegate();

        public ResetAnlgMultiEdgeStartTrigLvlsDelegate ResetAnlgMultiEdgeStartTrigLvls { get; set; }

		void IDaqTask.ResetAnlgMultiEdgeStartTrigLvls()
		{
			if (ResetAnlgMultiEdgeStartTrigLvls != null)
			{
				ResetAnlgMultiEdgeStartTrigLvls();
			}
		}

        public delegate void GetAnlgMultiEdgeStartTrigHystsDelegate(out double[] data);

        public GetAnlgMultiEdgeStartTrigHystsDelegate GetAnlgMultiEdgeStartTrigHysts { get; set; }

		void IDaqTask.GetAnlgMultiEdgeStartTrigHysts(out double[] data)
		{
			// Hysteresis values follow the same null default as the levels array.
			data = default(System.Double[]);

			if (GetAnlgMultiEdgeStartTrigHysts != null)
			{
				GetAnlgMultiEdgeStartTrigHysts(out data);
			}
		}

        public delegate void SetAnlgMultiEdgeStartTrigHystsDelegate(double[] data);

        public SetAnlgMultiEdgeStartTrigHystsDelegate SetAnlgMultiEdgeStartTrigHysts { get; set; }

		void IDaqTask.SetAnlgMultiEdgeStartTrigHysts(double[] data)
		{
			// Nothing checks that the hysteresis array is as long as the levels array set above.
			// Mismatched lengths pass straight to the handler.
			if (SetAnlgMultiEdgeStartTrigHysts != null)
			{
				SetAnlgMultiEdgeStartTrigHysts(data);
			}
		}

        public delegate void ResetAnlgMultiEdgeStartTrigHystsDelegate();

        public ResetAnlgMultiEdgeStartTrigHystsDelegate ResetAnlgMultiEdgeStartTrigHysts { get; set; }

		void IDaqTask.ResetAnlgMultiEdgeStartTrigHysts()
		{
			if (ResetAnlgMultiEdgeStartTrigHysts != null)
			{
				ResetAnlgMultiEdgeStartTrigHysts();
			}
		}

        public delegate void GetAnlgMultiEdgeStartTrigCouplingsDelegate(out Coupling2[] data);

        public GetAnlgMultiEdgeStartTrigCouplingsDelegate GetAnlgMultiEdgeStartTrigCouplings { get; set; }

		void IDaqTask.GetAnlgMultiEdgeStartTrigCouplings(out Coupling2[] data)
		{
			// An unhandled read returns a null Coupling2 array rather than one default element per
			// source.
			data = default(Coupling2[]);

			if (GetAnlgMultiEdgeStartTrigCouplings != null)
			{
				GetAnlgMultiEdgeStartTrigCouplings(out data);
			}
		}

        public delegate void SetAnlgMultiEdgeStartTrigCouplingsDelegate(Coupling2[] data);

        public SetAnlgMultiEdgeStartTrigCouplingsDelegate SetAnlgMultiEdgeStartTrigCouplings { get; set; }

		void IDaqTask.SetAnlgMultiEdgeStartTrigCouplings(Coupling2[] data)
		{
			// The array reference is handed over unchanged, like the other array setters.
			if (SetAnlgMultiEdgeStartTrigCouplings != null)
			{
				SetAnlgMultiEdgeStartTrigCouplings(data);
			}
		}

        public delegate void ResetAnlgMultiEdgeStartTrigCouplingsDelegate();

        public ResetAnlgMultiEdgeStartTrigCouplingsDelegate ResetAnlgMultiEdgeStartTrigCouplings { get; set; }

		void IDaqTask.ResetAnlgMultiEdgeStartTrigCouplings()
		{
			if (ResetAnlgMultiEdgeStartTrigCouplings != null)
			{
				ResetAnlgMultiEdgeStartTrigCouplings();
			}
		}

        public delegate void GetAnlgWinStartTrigSrcDelegate(out String data);

        public GetAnlgWinStartTrigSrcDelegate GetAnlgWinStartTrigSrc { get; set; }

		void IDaqTask.GetAnlgWinStartTrigSrc(out String data)
		{
			// The window-trigger source reads as null, not empty, without a handler, the same as
			// the edge-trigger source strings.
			data = default(System.String);

			if (GetAnlgWinStartTrigSrc != null)
			{
				GetAnlgWinStartTrigSrc(out data);
			}
		}

        public delegate void SetAnlgWinStartTrigSrcDelegate(String data);

        public SetAnlgWinStartTrigSrcDelegate SetAnlgWinStartTrigSrc { get; set; }

		void IDaqTask.SetAnlgWinStartTrigSrc(String data)
		{
			// The source string is forwarded without validation.
			if (SetAnlgWinStartTrigSrc != null)
			{
				SetAnlgWinStartTrigSrc(data);
			}
		}

        public delegate void ResetAnlgWinStartTrigSrcDelegate();

        public ResetAnlgWinStartTrigSrcDelegate ResetAnlgWinStartTrigSrc { get; set; }

		void IDaqTask.ResetAnlgWinStartTrigSrc()
		{
			if (ResetAnlgWinStartTrigSrc != null)
			{
				ResetAnlgWinStartTrigSrc();
			}
		}

        public delegate void GetAnlgWinStartTrigWhenDelegate(out WindowTriggerCondition1 data);

        public GetAnlgWinStartTrigWhenDelegate GetAnlgWinStartTrigWhen { get; set; }

		void IDaqTask.GetAnlgWinStartTrigWhen(out WindowTriggerCondition1 data)
		{
			// default(WindowTriggerCondition1) is the zero-valued member of the enum, which may
			// not be a defined condition.
			data = default(WindowTriggerCondition1);

			if (GetAnlgWinStartTrigWhen != null)
			{
				GetAnlgWinStartTrigWhen(out data);
			}
		}

        public delegate void SetAnlgWinStartTrigWhenDelegate(WindowTriggerCondition1 data);

        public SetAnlgWinStartTrigWhenDelegate SetAnlgWinStartTrigWhen { get; set; }

		void IDaqTask.SetAnlgWinStartTrigWhen(WindowTriggerCondition1 data)
		{
			// The condition is forwarded as given, including undefined numeric values cast to the
			// enum.
			if (SetAnlgWinStartTrigWhen != null)
			{
				SetAnlgWinStartTrigWhen(data);
			}
		}

        public delegate void ResetAnlgWinStartTrigWhenDelegate();

        public ResetAnlgWinStartTrigWhenDelegate ResetAnlgWinStartTrigWhen { get; set; }

		void IDaqTask.ResetAnlgWinStartTrigWhen()
		{
			if (ResetAnlgWinStartTrigWhen != null)
			{
				ResetAnlgWinStartTrigWhen();
			}
		}

        public delegate void GetAnlgWinStartTrigTopDelegate(out double data);

        public GetAnlgWinStartTrigTopDelegate GetAnlgWinStartTrigTop { get; set; }

		void IDaqTask.GetAnlgWinStartTrigTop(out double data)
		{
			// The top of the window reads as 0.0 with no handler, as does the bottom below.
			data = default(System.Double);

			if (GetAnlgWinStartTrigTop != null)
			{
				GetAnlgWinStartTrigTop(out data);
			}
		}

        public delegate void SetAnlgWinStartTrigTopDelegate(double data);

        public SetAnlgWinStartTrigTopDelegate SetAnlgWinStartTrigTop { get; set; }

		void IDaqTask.SetAnlgWinStartTrigTop(double data)
		{
			// The top is forwarded independently of the bottom, so nothing here enforces top above
			// bottom. For example, top 1.0 with bottom 2.0 reaches both handlers untouched.
			if (SetAnlgWinStartTrigTop != null)
			{
				SetAnlgWinStartTrigTop(data);
			}
		}

        public delegate void ResetAnlgWinStartTrigTopDelegate();

        public ResetAnlgWinStartTrigTopDelegate ResetAnlgWinStartTrigTop { get; set; }

		void IDaqTask.ResetAnlgWinStartTrigTop()
		{
			if (ResetAnlgWinStartTrigTop != null)
			{
				ResetAnlgWinStartTrigTop();
			}
		}

        public delegate void GetAnlgWinStartTrigBtmDelegate(out double data);

        public GetAnlgWinStartTrigBtmDelegate GetAnlgWinStartTrigBtm { get; set; }

		void IDaqTask.GetAnlgWinStartTrigBtm(out double data)
		{
			// With no handler, top and bottom both read as 0.0, a window of zero width.
			data = default(System.Double);

			if (GetAnlgWinStartTrigBtm != null)
			{
				GetAnlgWinStartTrigBtm(out data);
			}
		}

        public delegate void SetAnlgWinStartTrigBtmDelegate(double data);

        public SetAnlgWinStartTrigBtmDelegate SetAnlgWinStartTrigBtm { get; set; }

		void IDaqTask.SetAnlgWinStartTrigBtm(double data)
		{
			// The bottom is forwarded as given, with no comparison against the top.
			if (SetAnlgWinStartTrigBtm != null)
			{
				SetAnlgWinStartTrigBtm(data);
			}
		}

        public delegate void ResetAnlgWinStartTrigBtmDelegate();

        public ResetAnlgWinStartTrigBtmDelegate ResetAnlgWinStartTrigBtm { get; set; }

		void IDaqTask.ResetAnlgWinStartTrigBtm()
		{
			if (ResetAnlgWinStartTrigBtm != null)
			{
				ResetAnlgWinStartTrigBtm();
			}
		}

        public delegate void GetAnlgWinStartTrigCouplingDelegate(out Coupling2 data);

        public GetAnlgWinStartTrigCouplingDelegate GetAnlgWinStartTrigCoupling { get; set; }

		void IDaqTask.GetAnlgWinStartTrigCoupling(out Coupling2 data)
		{
			// This getter defaults to the zero-valued Coupling2 member, exactly like the
			// edge-trigger coupling getter.
			data = default(Coupling2);

			if (GetAnlgWinStartTrigCoupling != null)
			{
				GetAnlgWinStartTrigCoupling(out data);
			}
		}

        public delegate void SetAnlgWinStartTrigCouplingDelegate(Coupling2 data);

        public SetAnlgWinStartTrigCouplingDelegate SetAnlgWinStartTrigCoupling { get; set; }

		void IDaqTask.SetAnlgWinStartTrigCoupling(Coupling2 data)
		{
			if (SetAnlgWinStartTrigCoupling != null)
			{
				// This coupling is separate from the edge-trigger coupling. Assigning one handler
				// has no effect on the other.
				SetAnlgWinStartTrigCoupling(data);
			}
		}

        public delegate void ResetAnlgWinStartTrigCouplingDelegate();

        public ResetAnlgWinStartTrigCouplingDelegate ResetAnlgWinStartTrigCoupling { get; set; }

		void IDaqTask.ResetAnlgWinStartTrigCoupling()
		{
			if (ResetAnlgWinStartTrigCoupling != null)
			{
				ResetAnlgWinStartTrigCoupling();
			}
		}

        public delegate void GetAnlgWinStartTrigDigFltrEnableDelegate(out Int32 data);

        public GetAnlgWinStartTrigDigFltrEnableDelegate GetAnlgWinStartTrigDigFltrEnable { get; set; }

		void IDaqTask.GetAnlgWinStartTrigDigFltrEnable(out Int32 data)
		{
			// The window filter-enable flag is an Int32 defaulting to 0, with no bool conversion.
			data = default(System.Int32);

			if (GetAnlgWinStartTrigDigFltrEnable != null)
			{
				GetAnlgWinStartTrigDigFltrEnable(out data);
			}
		}

        public delegate void SetAnlgWinStartTrigDigFltrEnableDelegate(Int32 data);

        public SetAnlgWinStartTrigDigFltrEnableDelegate SetAnlgWinStartTrigDigFltrEnable { get; set; }

		void IDaqTask.SetAnlgWinStartTrigDigFltrEnable(Int32 data)
		{
			if (SetAnlgWinStartTrigDigFltrEnable != null)
			{
				// Any integer is passed through to the handler.
				SetAnlgWinStartTrigDigFltrEnable(data);
			}
		}

        public delegate void ResetAnlgWinStartTrigDigFltrEnableDelegate();

        public ResetAnlgWinStartTrigDigFltrEnableDelegate ResetAnlgWinStartTrigDigFltrEnable { get; set; }

		void IDaqTask.ResetAnlgWinStartTrigDigFltrEnable()
		{
			if (ResetAnlgWinStartTrigDigFltrEnable != null)
			{
				ResetAnlgWinStartTrigDigFltrEnable();
			}
		}

        public delegate void GetAnlgWinStartTrigDigFltrMinPulseWidthDelegate(out double data);

        public GetAnlgWinStartTrigDigFltrMinPulseWidthDelegate GetAnlgWinStartTrigDigFltrMinPulseWidth { get; set; }

		void IDaqTask.GetAnlgWinStartTrigDigFltrMinPulseWidth(out double data)
		{
			// An unhandled read of the window filter's minimum pulse width returns 0.0.
			data = default(System.Double);

			if (GetAnlgWinStartTrigDigFltrMinPulseWidth != null)
			{
				GetAnlgWinStartTrigDigFltrMinPulseWidth(out data);
			}
		}

        public delegate void SetAnlgWinStartTrigDigFltrMinPulseWidthDelegate(double data);

        public SetAnlgWinStartTrigDigFltrMinPulseWidthDelegate SetAnlgWinStartTrigDigFltrMinPulseWidth { get; set; }

		void IDaqTask.SetAnlgWinStartTrigDigFltrMinPulseWidth(double data)
		{
			// The width is forwarded without range checks.
			if (SetAnlgWinStartTrigDigFltrMinPulseWidth != null)
			{
				SetAnlgWinStartTrigDigFltrMinPulseWidth(data);
			}
		}

        public delegate void ResetAnlgWinStartTrigDigFltrMinPulseWidthDelegate();

        public ResetAnlgWinStartTrigDigFltrMinPulseWidthDelegate ResetAnlgWinStartTrigDigFltrMinPulseWidth { get; set; }

		void IDaqTask.ResetAnlgWinStartTrigDigFltrMinPulseWidth()
		{
			if (ResetAnlgWinStartTrigDigFltrMinPulseWidth != null)
			{
				ResetAnlgWinStartTrigDigFltrMinPulseWidth();
			}
		}

        public delegate void GetAnlgWinStartTrigDigFltrTimebaseSrcDelegate(out String data);

        public GetAnlgWinStartTrigDigFltrTimebaseSrcDelegate GetAnlgWinStartTrigDigFltrTimebaseSrc { get; set; }

		void IDaqTask.GetAnlgWinStartTrigDigFltrTimebaseSrc(out String data)
		{
			// With no handler the timebase source reads as null.
			data = default(System.String);

			if (GetAnlgWinStartTrigDigFltrTimebaseSrc != null)
			{
				GetAnlgWinStartTrigDigFltrTimebaseSrc(out data);
			}
		}

        public delegate void SetAnlgWinStartTrigDigFltrTimebaseSrcDelegate(String data);

        public SetAnlgWinStartTrigDigFltrTimebaseSrcDelegate SetAnlgWinStartTrigDigFltrTimebaseSrc { get; set; }

		void IDaqTask.SetAnlgWinStartTrigDigFltrTimebaseSrc(String data)
		{
			// The source string is forwarded even when null or empty.
			if (SetAnlgWinStartTrigDigFltrTimebaseSrc != null)
			{
				SetAnlgWinStartTrigDigFltrTimebaseSrc(data);
			}
		}

        public delegate void ResetAnlgWinStartTrigDigFltrTimebaseSrcDelegate();

        public ResetAnlgWinStartTrigDigFltrTimebaseSrcDelegate ResetAnlgWinStartTrigDigFltrTimebaseSrc { get; set; }

		void IDaqTask.ResetAnlgWinStartTrigDigFltrTimebaseSrc()
		{
			if (ResetAnlgWinStartTrigDigFltrTimebaseSrc != null)
			{
				ResetAnlgWinStartTrigDigFltrTimebaseSrc();
			}
		}

        public delegate void GetAnlgWinStartTrigDigFltrTimebaseRateDelegate(out double data);

        public GetAnlgWinStartTrigDigFltrTimebaseRateDelegate GetAnlgWinStartTrigDigFltrTimebaseRate { get; set; }

		void IDaqTask.GetAnlgWinStartTrigDigFltrTimebaseRate(out double data)
		{
			// The window filter's timebase rate reads as 0.0 without a handler.
			data = default(System.Double);

			if (GetAnlgWinStartTrigDigFltrTimebaseRate != null)
			{
				GetAnlgWinStartTrigDigFltrTimebaseRate(out data);
			}
		}

        public delegate void SetAnlgWinStartTrigDigFltrTimebaseRateDelegate(double data);

        public SetAnlgWinStartTrigDigFltrTimebaseRateDelegate SetAnlgWinStartTrigDigFltrTimebaseRate { get; set; }

		void IDaqTask.SetAnlgWinStartTrigDigFltrTimebaseRate(double data)
		{
			// The rate is forwarded without validation, so zero or negative values reach the
			// handler.
			if (SetAnlgWinStartTrigDigFltrTimebaseRate != null)
			{
				SetAnlgWinStartTrigDigFltrTimebaseRate(data);
			}
		}

        public delegate void ResetAnlgWinStartTrigDigFltrTimebaseRateDelegate();

        public ResetAnlgWinStartTrigDigFltrTimebaseRateDelegate ResetAnlgWinStartTrigDigFltrTimebaseRate { get; set; }

		void IDaqTask.ResetAnlgWinStartTrigDigFltrTimebaseRate()
		{
			if (ResetAnlgWinStartTrigDigFltrTimebaseRate != null)
			{
				ResetAnlgWinStartTrigDigFltrTimebaseRate();
			}
		}

        public delegate void GetAnlgWinStartTrigDigSyncEnableDelegate(out Int32 data);

        public GetAnlgWinStartTrigDigSyncEnableDelegate GetAnlgWinStartTrigDigSyncEnable { get; set; }

		void IDaqTask.GetAnlgWinStartTrigDigSyncEnable(out Int32 data)
		{
			// The window synchronization flag defaults to 0.
			data = default(System.Int32);

			if (GetAnlgWinStartTrigDigSyncEnable != null)
			{
				GetAnlgWinStartTrigDigSyncEnable(out data);
			}
		}

        public delegate void SetAnlgWinStartTrigDigSyncEnableDelegate(Int32 data);

        public SetAnlgWinStartTrigDigSyncEnableDelegate SetAnlgWinStartTrigDigSyncEnable { get; set; }

		void IDaqTask.SetAnlgWinStartTrigDigSyncEnable(Int32 data)
		{
			// Non-boolean integers are not normalised before forwarding.
			if (SetAnlgWinStartTrigDigSyncEnable != null)
			{
				SetAnlgWinStartTrigDigSyncEnable(data);
			}
		}

        public delegate void ResetAnlgWinStartTrigDigSyncEnableDelegate();

        public ResetAnlgWinStartTrigDigSyncEnableDelegate ResetAnlgWinStartTrigDigSyncEnable { get; set; }

		void IDaqTask.ResetAnlgWinStartTrigDigSyncEnable()
		{
			if (ResetAnlgWinStartTrigDigSyncEnable != null)
			{
				ResetAnlgWinStartTrigDigSyncEnable();
			}
		}

        public delegate void GetStartTrigTrigWhenDelegate(out DateTime data);

        public GetStartTrigTrigWhenDelegate GetStartTrigTrigWhen { get; set; }

		/// <summary>
		/// The trigger time travels as a DateTime value through the same out pattern.
		/// </summary>
		void IDaqTask.GetStartTrigTrigWhen(out DateTime data)
		{
			// default(DateTime) equals DateTime.MinValue with Kind Unspecified. An unhandled read
			// therefore gives the earliest representable time rather than the current one.
			data = default(System.DateTime);

			if (GetStartTrigTrigWhen != null)
			{
				GetStartTrigTrigWhen(out data);
			}
		}

        public delegate void SetStartTrigTrigWhenDelegate(DateTime data);

        public SetStartTrigTrigWhenDelegate SetStartTrigTrigWhen { get; set; }

		void IDaqTask.SetStartTrigTrigWhen(DateTime data)
		{
			// The DateTime is forwarded with its Kind intact; no conversion to UTC or local time
			// happens here, so interpretation is left to the handler.
			if (SetStartTrigTrigWhen != null)
			{
				SetStartTrigTrigWhen(data);
			}
		}

        public delegate void ResetStartTrigTrigWhenDelegate();

        public ResetStartTrigTrigWhenDelegate ResetStartTrigTrigWhen { get; set; }

		void IDaqTask.ResetStartTrigTrigWhen()
		{
			if (ResetStartTrigTrigWhen != null)
			{
				ResetStartTrigTrigWhen();
			}
		}

        public delegate void GetStartTrigTimescaleDelegate(out Timescale2 data);

        public GetStartTrigTimescaleDelegate GetStartTrigTimescale { get; set; }

		void IDaqTask.GetStartTrigTimescale(out Timescale2 data)
		{
			// default(Timescale2) is the zero-valued enum member, which need not be named.
			data = default(Timescale2);

			if (GetStartTrigTimescale != null)
			{
				GetStartTrigTimescale(out data);
			}
		}

        public delegate void SetStartTrigTimescaleDelegate(Timescale2 data);

        public SetStartTrigTimescaleDelegate SetStartTrigTimescale { get; set; }

		void IDaqTask.SetStartTrigTimescale(Timescale2 data)
		{
			// The timescale handler is independent of the trigger-time handler, so the two values
			// are never combined here.
			if (SetStartTrigTimescale != null)
			{
				SetStartTrigTimescale(data);
			}
		}

        public delegate void ResetStartTrigTimescaleDelegate();

        public ResetStartTrigTimescaleDelegate ResetStartTrigTimescale { get; set; }

		void IDaqTask.ResetStartTrigTimescale()
		{
			if (ResetStartTrigTimescale != null)
			{
				ResetStartTrigTimescale();
			}
		}

        public delegate void GetStartTrigTimestampEnableDelegate(out Int32 data);

        public GetStartTrigTimestampEnableDelegate GetStartTrigTimestampEnable { get; set; }

		void IDaqTask.GetStartTrigTimestampEnable(out Int32 data)
		{
			// Timestamp enabling uses an Int32 flag that reads as 0 when unhandled.
			data = default(System.Int32);

			if (GetStartTrigTimestampEnable != null)
			{
				GetStartTrigTimestampEnable(out data);
			}
		}

        public delegate void SetStartTrigTimestampEnableDelegate(Int32 data);

        public SetStartTrigTimestampEnableDelegate SetStartTrigTimestampEnable { get; set; }

		void IDaqTask.SetStartTrigTimestampEnable(Int32 data)
		{
			// The flag is forwarded unchanged, whatever integer it holds.
			if (SetStartTrigTimestampEnable != null)
			{
				SetStartTrigTimestampEnable(data);
			}
		}

        public delegate void ResetStartTrigTimestampEnableDelegate();

        public ResetStartTrigTimestampEnableDelegate ResetStartTrigTimestampEnable { get; set; }

		void IDaqTask.ResetStartTrigTimestampEnable()
		{
			if (ResetStartTrigTimestampEnable != null)
			{
				ResetStartTrigTimestampEnable();
			}
		}

        public delegate void GetStartTrigTimestampTimescaleDelegate(out Timescale2 data);

        public GetStartTrigTimestampTimescaleDelegate GetStartTrigTimestampTimescale { get; set; }

		void IDaqTask.GetStartTrigTimestampTimescale(out Timescale2 data)
		{
			// The timestamp timescale also defaults to the zero-valued Timescale2 member,
			// separately from the start-trigger timescale.
			data = default(Timescale2);

			if (GetStartTrigTimestampTimescale != null)
			{
				GetStartTrigTimestampTimescale(out data);
			}
		}

        public delegate void SetStartTrigTimestampTimescaleDelegate(Timescale2 data);

        public SetStartTrigTimestampTimescaleDelegate SetStartTrigTimestampTimescale { get; set; }

		void IDaqTask.SetStartTrigTimestampTimescale(Timescale2 data)
		{
			// The value reaches only this handler; it is not copied into the
			// GetStartTrigTimestampTimescale handler or any other.
			if (SetStartTrigTimestampTimescale != null)
			{
				SetStartTrigTimestampTimescale(data);
			}
		}
	}
}
