using System.ComponentModel.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.NativeTarget.Compiler
{
    /// <summary>
    /// EventSourceProvider for the native target compiler.
    /// </summary>
    [Export(typeof(IEventSourceProvider))]
    [PartMetadata("RootContainer", "")]
    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.Shared)]
    public class NativeTargetCompilerEventSourceProvider : IEventSourceProvider
    {
        /// <summary>
        /// The name of the event source reported by this provider.
        /// </summary>
        public string EventSourceName
        {
            get
            {
                return NativeTargetCompilerEventSource.EventSourceName;
            }
        }
    }
}
