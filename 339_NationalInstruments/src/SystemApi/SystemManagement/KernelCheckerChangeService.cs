/*
 * Adds an operational-state message to model content for the local system only, and only when the
 * kernel checker reports that the platform is on Linux with an invalid PAL state. It writes
 * nothing to property bags and supports no deployment change mode.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Compiler;
using NationalInstruments.SystemManagement;
using static NationalInstruments.SystemManagement.DiscoverySymbols;

namespace NationalInstruments.SystemApi.SystemManagement
{
    internal sealed class KernelCheckerChangeService : SystemApiResourceChangeService
    {
        private readonly IncompleteKernelModuleInstallChecker _kernelChecker;

        public KernelCheckerChangeService(IncompleteKernelModuleInstallChecker kernelChecker)
            : base()
        {
            _kernelChecker = kernelChecker;
        }

        protected override void UpdateContentFromBag(ISystemApiBackEnd backEnd, ISystemModelContent content, IReadOnlyPropertyBag bag, IDiscoveryModificationContext context)
        {
            // Local content is recognized by its persistent system id being exactly "localhost".
            var isLocalhost = DiscoveryUtilities.GetPersistentSystemIdForContent(content) == "localhost";
            if (!_kernelChecker.IsOnLinuxWithInvalidPalState || !isLocalhost)
            {
                return;
            }

            // Only show on localhost, because other machines don't have permission to do this environment check.
            context.SetValue(content, OperationalStateMessageDescriptor, SystemDiagramErrorMessage.PalInstalledButNotRunning);
        }

        /// <summary>
        /// Intentionally empty: this service never changes a bag.
        /// </summary>
        protected override void ApplyChangeToBag(ISystemApiBackEnd backEnd, ResourceChangeDescriptor changeDescriptor, PropertyBag bag, IResourceChangeContext context)
        {
        }

        protected override bool SupportsChangeModeForDeployment(ResourceChangeMode mode)
        {
            // False for every mode, so this service takes no part in deployment.
            return false;
        }
    }
}
