using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.Execution;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.RemoteNativeTarget.Execution
{
    /// <summary>
    /// Represents an Abstract Attachment source for building an attachment source representative of an attachment source for a debug
    /// </summary>
    internal abstract class NativeDebugAttachableIdentifier : DebugAttachableIdentifier
    {
        /// <summary>
        /// Constructs a DebugAttachmentServiceContainer as defined by derived classes
        /// </summary>
        /// <param name="project"> The projects representative of the binding the </param>
        /// <returns> Returns a DebugAttachmentServiceContainer representative of attaching source to an envoy.</returns>
        internal abstract DebugAttachmentServiceContainer CreateServiceContainer(Project project);

        /// <summary>
        /// Internal constructor limits derived identifiers to this assembly.
        /// </summary>
        internal NativeDebugAttachableIdentifier(NativeDebugServiceName debugServiceName)
        {
            DebugServiceName = debugServiceName;
        }

        internal NativeDebugServiceName DebugServiceName { get; }
    }
}
