using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Dfir;

namespace NationalInstruments.NativeTarget.Compiler.Dfir
{
    /// <summary>
    /// Contains conversion information to support converting the Source DFIR of a timed loop structure into
    /// the Native DFIR of the same structure. Some of the conversions are simple terminal transfer conversions,
    /// where source terminal X becomes native terminal X. Others require a path conversion,
    /// where source path X becomes nativepath Y, with some possible property reordering as well.
    /// </summary>
    public static class TimedLoopSourceToNativeDfir
    {
        /// <summary>
        /// Takes input like SourceX and converts it into the native equivalent. If the given name contains
        /// an underscore, everything from the first underscore on is stripped off before the lookup.
        /// </summary>
        public static string GetNativeFieldName(string sourceFieldName)
        {
            // Only the first underscore counts, so "Period_a_b" is looked up as "Period". A name
            // with no underscore is looked up whole.
            int guidIndex = sourceFieldName.IndexOf('_');
            string key = guidIndex >= 0 ? sourceFieldName.Substring(0, guidIndex) : sourceFieldName;

            // A key with no entry in the map throws KeyNotFoundException. A null name throws
            // earlier, at IndexOf.
            return _timingSourceSourceToNativeDfirMap[key];
        }

        /// <summary>
        /// Holds the mapping from source terminal to native terminal.
        /// </summary>
        private static readonly Dictionary<string, string> _timingSourceSourceToNativeDfirMap = new Dictionary<string, string>
        {
            { TimingSourceTerminals.Period, NativeTimedLoopPrivateData.PeriodFieldName },
            { TimingSourceTerminals.Source, NativeTimedLoopPrivateData.SourceNameFieldName },
            { TimingSourceTerminals.Structure, NativeTimedLoopPrivateData.NameFieldName },
            { TimingSourceTerminals.Deadline, NativeTimedLoopPrivateData.DeadlineFieldName },
            { TimingSourceTerminals.Offset, NativeTimedLoopPrivateData.OffsetFieldName },
            { TimingSourceTerminals.Timeout, NativeTimedLoopPrivateData.TimeoutFieldName },
            { TimingSourceTerminals.Mode, NativeTimedLoopPrivateData.ModeFieldName },
            { TimingStatisticsTerminals.FinishedLate, NativeTimedLoopPrivateData.PreviousIterationLateFieldName },
            { TimingStatisticsTerminals.ExpectedEnd, NativeTimedLoopPrivateData.PreviousIterationExpectedEndFieldName },
            { TimingStatisticsTerminals.ActualEnd, NativeTimedLoopPrivateData.PreviousIterationActualEndFieldName },
            { TimingStatisticsTerminals.GlobalEndTime, NativeTimedLoopPrivateData.GlobalEndTimeFieldName },
            { TimingStatisticsTerminals.IterationDuration, NativeTimedLoopPrivateData.IterationDurationFieldName },
            { TimingStatisticsTerminals.ExpectedStart, NativeTimedLoopPrivateData.ExpectedIterationStartFieldName },
            { TimingStatisticsTerminals.ActualStart, NativeTimedLoopPrivateData.ActualIterationStartFieldName },
            { TimingStatisticsTerminals.GlobalStartTime, NativeTimedLoopPrivateData.GlobalStartTimeFieldName },
            { TimingStatisticsTerminals.WakeupReason, NativeTimedLoopPrivateData.WakeupReasonFieldName },
            { ExecutionSystemTerminals.Priority, NativeTimedLoopPrivateData.PriorityFieldName },
            { ExecutionSystemTerminals.Processor, NativeTimedLoopPrivateData.AssignedProcessorFieldName },
            { TimingErrorTerminals.Error, NativeTimedLoopPrivateData.ErrorFieldName }
        };
    }
}
