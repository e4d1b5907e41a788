/*
 * Records changes to a breakpoint's configuration as usage events. Each public method maps an
 * action to one of three configuration labels. LogBreakpointConfiguration then adds the kind of
 * element the breakpoint sits on and passes the dictionary to CoreEventSource.Log.LogUsage under a
 * single key.
 */
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    internal static class BreakpointUsageEvent
    {
        public const string BreakpointLoggingKey = "NG_BREAKPOINT";
        private const string BreakpointLoggingUniqueId = "]NLaLKZWYXU^";

        /// <summary>
        /// These labels are the values stored under BreakpointProperty.Configuration.
        /// </summary>
        internal static readonly string AlwaysPause = "Always pause";
        internal static readonly string PauseOnCondition = "Pause on condition";
        internal static readonly string Disabled = "Disabled";

        public enum BreakpointProperty
        {
            Configuration,
            AssociatedElementType,
            WireDataType
        }

        /// <summary>
        /// A new breakpoint is logged exactly as if it had been set to always pause, so the two
        /// actions cannot be told apart from the logged properties.
        /// </summary>
        public static void LogAddBreakpoint(Breakpoint breakpoint)
        {
            LogSetBreakpointToAlwaysPause(breakpoint);
        }

        public static void LogSetBreakpointToAlwaysPause(Breakpoint breakpoint)
        {
            LogBreakpointConfiguration(breakpoint, AlwaysPause);
        }

        public static void LogSetBreakpointToDisabled(Breakpoint breakpoint)
        {
            LogBreakpointConfiguration(breakpoint, Disabled);
        }

        public static void LogSetBreakpointToPauseOnCondition(Breakpoint breakpoint)
        {
            LogBreakpointConfiguration(breakpoint, PauseOnCondition);
        }

        private static void LogBreakpointConfiguration(Breakpoint breakpoint, string configuration)
        {
            var properties = new Dictionary<BreakpointProperty, string>
            {
                {BreakpointProperty.Configuration, configuration}
            };
            // Wire is tested before Node. A wire breakpoint produces three entries, including its
            // data type in redacted form, and a node breakpoint produces two. Any other element is
            // labelled Unknown.
            if (breakpoint.Element is Wire breakpointWire)
            {
                properties[BreakpointProperty.AssociatedElementType] = "Wire";
                properties[BreakpointProperty.WireDataType] = breakpointWire.DataType.AsRedactedString();
            }
            else if (breakpoint.Element is Node)
            {
                properties[BreakpointProperty.AssociatedElementType] = "Node";
            }
            else
            {
                properties[BreakpointProperty.AssociatedElementType] = "Unknown";
            }
            CoreEventSource.Log.LogUsage(BreakpointLoggingKey, properties, BreakpointLoggingUniqueId);
        }
    }
}
