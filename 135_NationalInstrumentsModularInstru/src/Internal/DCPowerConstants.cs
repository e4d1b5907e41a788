/*
 * Holds fixed identifiers for the driver: its prefix and component name, the specification version
 * it reports, PXI trigger line names, numeric event and trigger IDs, and a pattern that detects a
 * remote debug request in an option string.
 */
using System;
using System.Security;
using Ivi.Driver;
using NationalInstruments;
using System.Text.RegularExpressions;

namespace NationalInstruments.ModularInstruments.ZalvaRen.Internal
{
	internal static class DCPowerConstants
	{
        internal const string SpecificDriverPrefix = "zalvaRen";
		internal const string ComponentIdentifier = "ZalvaRen";
        internal const int SpecificationMajorVersion = 4;
        internal const int SpecificationMinorVersion = 4;

        internal const string PxiTriggerLine0String = "PXI_Trig0";
        internal const string PxiTriggerLine1String = "PXI_Trig1";
        internal const string PxiTriggerLine2String = "PXI_Trig2";
        internal const string PxiTriggerLine3String = "PXI_Trig3";
        internal const string PxiTriggerLine4String = "PXI_Trig4";
        internal const string PxiTriggerLine5String = "PXI_Trig5";
        internal const string PxiTriggerLine6String = "PXI_Trig6";
        internal const string PxiTriggerLine7String = "PXI_Trig7";
        internal const Int32 SourceCompleteEventId = 0x406;
        internal const Int32 MeasureCompleteEventId = 0x407;
        internal const Int32 SequenceIterationCompleteEventId = 0x408;
        internal const Int32 SequenceEngineDoneEventId = 0x409;
        internal const Int32 PulseCompleteEventId = 0x41B;
        internal const Int32 ReadyForPulseTriggerEventId = 0x41C;

        internal const Int32 StartTriggerId = 0x40A;
        internal const Int32 SourceTriggerId = 0x40B;
        internal const Int32 MeasureTriggerId = 0x40C;
        internal const Int32 PulseTriggerId = 0x41D;
        internal const Int32 SequenceAdvanceTriggerId = 0x40D;

        /// <summary>
        /// Matches DriverSetup, then an equals sign, then DebugSession:1, in that order with
        /// anything between. For example, "DriverSetup=DebugSession:1" matches, but
        /// "DebugSession:1, DriverSetup=x" does not, because the order differs.
        /// </summary>
        private const string RemoteDebugModeOptionStringPattern = ".*DriverSetup.*=.*DebugSession:1.*";
        /// <summary>
        /// Built once as a static field and shared by every session's option-string check.
        /// </summary>
        internal static readonly Regex RemoteDebugModeOptionsRegex = new Regex(RemoteDebugModeOptionStringPattern, RegexOptions.Compiled);
    }
}
