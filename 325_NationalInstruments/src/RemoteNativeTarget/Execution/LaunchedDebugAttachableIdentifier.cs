using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.Execution;
using NationalInstruments.RemoteNativeTarget.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Net;

namespace NationalInstruments.RemoteNativeTarget.Execution
{
    /// <summary>
    /// Identifies an attached source for a launched process
    /// </summary>
    /// <remarks> This is used in conjunction with the <see cref="LaunchedAttachableDebugTargetApplicationLoader"/>, to efficiently prepare the context of a started application</remarks>
    internal sealed class LaunchedDebugAttachableIdentifier : NativeDebugAttachableIdentifier
    {
        private readonly IPAddress _machineAddress;

        /// <summary>
        /// Initializes a new instance of the <see cref="LaunchedDebugAttachableIdentifier"/> class.
        /// </summary>
        /// <param name="originalApplicationEnvoy"> The envoy of the running application </param>
        /// <param name="machineAddress">The address of the machine the application is launched on</param>
        /// <param name="applicationAttachable">The attached source</param>
        public LaunchedDebugAttachableIdentifier(Envoy originalApplicationEnvoy, IPAddress machineAddress, IDebugAttachable applicationAttachable)
            : base(new NativeDebugServiceName(applicationAttachable.DebugServiceName))
        {
            OriginalApplicationEnvoy = originalApplicationEnvoy;
            _machineAddress = machineAddress;
            ApplicationAttachable = applicationAttachable;
        }
        
        /// <summary>
        /// Gets the Envoy of this running application
        /// </summary>
        public Envoy OriginalApplicationEnvoy { get; }

        private IDebugAttachable ApplicationAttachable { get; }

        /// <summary>
        /// Creates a new debug service container for the started application
        /// </summary>
        /// <param name="project">The project the associatedEnvoy sits in</param>
        /// <returns>Returns a new debug service container associated with this attachment source</returns>
        internal override DebugAttachmentServiceContainer CreateServiceContainer(Project project)
        {
            var runningApplicationLoader = new LaunchedAttachableDebugTargetApplicationLoader(OriginalApplicationEnvoy, DebugServiceName);
            // The original envoy is also set on the container so later steps can reach the
            // application that was launched.
            return new DebugAttachmentServiceContainer(OriginalApplicationEnvoy.GetOrCreateBuiltApplicationDebugTarget(_machineAddress),
                ApplicationAttachable,
                runningApplicationLoader)
            {
                OriginalApplicationEnvoy = OriginalApplicationEnvoy
            };
        }

        public override bool Equals(DebugAttachableIdentifier other)
        {
            var identifier = other as LaunchedDebugAttachableIdentifier;
            return !ReferenceEquals(identifier, null) && Equals(identifier);
        }

        public override bool Equals(object obj)
        {
            var identifier = obj as LaunchedDebugAttachableIdentifier;
            return !ReferenceEquals(identifier, null) && Equals(identifier);
        }

        private bool Equals(LaunchedDebugAttachableIdentifier other)
        {
            // Identity depends only on the original envoy; two identifiers for the same envoy are
            // equal even with different addresses or attachables.
            return ReferenceEquals(OriginalApplicationEnvoy, other.OriginalApplicationEnvoy);
        }

        public override int GetHashCode()
        {
            return OriginalApplicationEnvoy.GetHashCode();
        }
    }
}
