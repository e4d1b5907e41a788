/*
 * Copies three PXI module cooling values from the SysAPI property bag into the system model. Each
 * raw register value is cast to one of the platform's cooling enums. The service only reads: it
 * accepts no deployment change mode and writes nothing back to the bag.
 */
using NationalInstruments.Pxi.Platform.SystemModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.Restricted.Pxi.Platform.SystemManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using PxiPlatformModel = NationalInstruments.Restricted.Pxi.Platform.SystemModel; namespace NationalInstruments.Pxi.Platform.SystemManagement
{
    internal sealed class PxiModuleResourceChangeService :
        SystemApiResourceChangeService
    {
        /// <summary>
        /// Each call pairs a bag tag with a model symbol and a converter. Both minimum-cooling
        /// values become CoolingProfile and the state becomes ModuleCoolingState through a plain
        /// cast of x.Value. The register numbers must therefore match the enum values, or the model
        /// shows the wrong member.
        /// </summary>
        protected override void UpdateContentFromBag(
            ISystemApiBackEnd backEnd,
            ISystemModelContent content,
            IReadOnlyPropertyBag bag,
            IDiscoveryModificationContext context)
        {
            // Convert from register value to PxiRequestedModuleMinimumCooling
            context.UpdateSymbolFromBag(
                bag,
                PxiAttributeTag.RequestedModuleMinimumCooling,
                PxiSymbols.PxiRequestedModuleMinimumCooling,
                content,
                x => (PxiPlatformModel.CoolingProfile)x.Value);

            // Convert from register value to PxiNegotiatedModuleMinimumCooling
            context.UpdateSymbolFromBag(
                bag,
                PxiAttributeTag.NegotiatedModuleMinimumCooling,
                PxiSymbols.PxiNegotiatedModuleMinimumCooling,
                content,
                x => (PxiPlatformModel.CoolingProfile)x.Value);

            // Convert from register value to PxiModuleCoolingState
            context.UpdateSymbolFromBag(
                bag,
                PxiAttributeTag.ModuleCoolingState,
                PxiSymbols.PxiModuleCoolingState,
                content,
                x => (PxiPlatformModel.ModuleCoolingState)x.Value);
        }

        /// <summary>
        /// Returning false for every mode means no deployment mode is accepted for module
        /// properties.
        /// </summary>
        protected override bool SupportsChangeModeForDeployment(ResourceChangeMode mode)
        {
            return false;
        }

        /// <summary>
        /// Left empty because no module property is written back to SysAPI, so a change has nothing
        /// to apply.
        /// </summary>
        protected override void ApplyChangeToBag(
            ISystemApiBackEnd backEnd,
            ResourceChangeDescriptor changeDescriptor,
            PropertyBag bag,
            IResourceChangeContext context)
        {
            // Nothing yet
        }
    }
}
