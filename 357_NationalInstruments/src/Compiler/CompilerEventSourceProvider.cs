using System.ComponentModel.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Exported as a shared MEF part so one instance supplies the compiler's trace source name to
    /// every importer of IEventSourceProvider.
    /// </summary>
    [Export(typeof(IEventSourceProvider))]
    [PartMetadata("RootContainer", "")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class CompilerEventSourceProvider : IEventSourceProvider
    {
        /// <summary>
        /// Provides the IEventSourceProvider interface all the EventSources we will check for
        /// </summary>
        public string EventSourceName
        {
            get
            {
                // Consumers look the trace source up by this exact string, so renaming it detaches
                // anything already listening for compiler events.
                return "NI-Compiler";
            }
        }
    }
}
