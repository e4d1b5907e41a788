using NationalInstruments.Compiler;
using NationalInstruments.Core;
using System;
using System.Diagnostics.Tracing;

namespace NationalInstruments.Restricted.NativeTarget.Compiler
{
    /// <summary>Defines the native target compiler event source</summary>
    [EventSource(Name = EventSourceName)]
    public sealed class NativeTargetCompilerEventSource : EventSourceBase
    {
        /// <summary>Static singleton holding lazy initialization state, etc.</summary>
        private static readonly Lazy<NativeTargetCompilerEventSource> _log= new Lazy<NativeTargetCompilerEventSource>(() => new NativeTargetCompilerEventSource());
        /// <summary>
        /// The name of the ETW event source.
        /// </summary>
        public const string EventSourceName = "NI-NativeTargetCompiler";

        /// <summary>The singleton instance of the event source.</summary>
        public static NativeTargetCompilerEventSource Log
        {
            get { return _log.Value; }
        }

        [Event((int)TraceEventId.NativeTargetCompile, Level = EventLevel.Warning)]
        private void NativeTargetCompile(string compileSpecification)
        {
            WriteEvent((int)TraceEventId.NativeTargetCompile, compileSpecification);
        }

        /// <summary>
        /// Traces a compilation specification.
        /// </summary>
        [NonEvent]
        public void NativeTargetCompile(CompileSpecification compileSpecification)
        {
            if (IsEnabled())
            {
                NativeTargetCompile(compileSpecification.ToString());
            }
        }

        /// <summary>Trace event ids in the Native Target category.</summary>
        public enum TraceEventId
        {
            /// <summary>First event.</summary>
            None = 0,
            /// <summary>Native Target compile service request event.</summary>
            NativeTargetCompile,
        }
    }
}
