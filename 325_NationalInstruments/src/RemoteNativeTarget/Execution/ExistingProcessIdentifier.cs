using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.Execution;
using NationalInstruments.RemoteNativeTarget.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Linq;
using System.Net;

namespace NationalInstruments.RemoteNativeTarget.Execution
{
    /// <summary>
    /// Identifies an existing application launched from a windows process; this class is responsible for preparing an attach source for the debug targets of this application
    /// </summary>
    internal sealed class ExistingProcessIdentifier : NativeDebugAttachableIdentifier
    {
        /// <summary>
        /// Compared by value in Equals and hashed by value, so two equal-valued addresses
        /// from separate instances produce equal identifiers.
        /// </summary>
        private readonly IPAddress _processMachineAddress;

        public ExistingProcessIdentifier(IPAddress processMachineAddress, NativeDebugServiceName debugServiceName)
            : base(debugServiceName)
        {
            _processMachineAddress = processMachineAddress;
        }

        /// <summary>
        /// Creates a debug service container having a debugAttachSource of: <see cref="IDebugAttachable"/>, and the associated compile target
        /// </summary>
        /// <param name="project">The associated Envoy's Project</param>
        /// <returns>Builds a DebugAttachmentServiceContainer associated with this class.</returns>
        internal override DebugAttachmentServiceContainer CreateServiceContainer(Project project)
        {
            var debugTarget = BuiltApplicationDebugTargetUtilities.GetOrCreateBuiltApplicationDebugTarget(project, _processMachineAddress, DebugServiceName);
            // Takes the first provider registered on the target; an empty result throws
            // InvalidOperationException.
            var attachable = debugTarget.Envoy.QueryService<IDebugAttachableProviderService>().First().GetRunningAttachable((MocCommon.Components.Execution.DebugServiceName)DebugServiceName);

            return new DebugAttachmentServiceContainer(debugTarget, attachable, new ExistingProcessDebugTargetApplicationLoader(project));
        }

        public override bool Equals(DebugAttachableIdentifier other)
        {
            var identifier = other as ExistingProcessIdentifier;
            return !ReferenceEquals(identifier, null) && Equals(identifier);
        }

        public override bool Equals(object obj)
        {
            var identifier = obj as ExistingProcessIdentifier;
            return !ReferenceEquals(identifier, null) && Equals(identifier);
        }

        private bool Equals(ExistingProcessIdentifier other)
        {
            // Value comparison means identifiers built from equal address and
            // service name values are equal.
            return object.Equals(_processMachineAddress, other._processMachineAddress)
                && object.Equals(DebugServiceName, other.DebugServiceName);
        }

        public override int GetHashCode()
        {
            return HashCodeHelper.CombineHashCodes(_processMachineAddress.GetHashCode(), DebugServiceName.GetHashCode());
        }
    }
}
