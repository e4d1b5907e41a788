/*
 * Copies resource values found by SystemApi discovery into the system model. UpdateContentFromBag
 * reads the interface list, protocol and port number tags from a property bag and writes each into
 * its matching symbol on the content through the discovery helper. Nothing is written back, since
 * no change mode is reported as supported for deployment and ApplyChangeToBag leaves the bag
 * untouched.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.XNET.Internal;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// SystemApi service which updates the system model from discovered resources
    /// </summary>
    public class XNETSystemApiResourceChangeService : SystemApiResourceChangeService
    {
        /// <summary>
        /// Create XNETSystemApiResourceChangeService
        /// </summary>
        public XNETSystemApiResourceChangeService()
        {
            
        }

        /// <inheritdoc/>
        protected override void UpdateContentFromBag(ISystemApiBackEnd backEnd,
            ISystemModelContent content, IReadOnlyPropertyBag bag, IDiscoveryModificationContext helper)
        {
            // Each lambda converts the bag's raw object value to the symbol's type, so a value of
            // another runtime type makes the cast throw.
            helper.UpdateSymbolFromBag(bag, XNETSysAPITags.InterfaceList, XNETSymbols.XNET_interfaceList, content, 
                x => (string)x.Value);
            // The value is unboxed as uint and then converted to the enum, so the bag must hold a
            // boxed uint.
            helper.UpdateSymbolFromBag(bag, XNETSysAPITags.Protocol, XNETSymbols.XNET_Protocol, content, 
                x => (XNET_ProtocolEnum)(uint) x.Value);
            // The port number must be stored as a boxed int, because unboxing a uint or long to
            // int throws.
            helper.UpdateSymbolFromBag(bag, XNETSysAPITags.PortNumber, XNETSymbols.XNET_PortNumber, content, 
                x => (int)x.Value);
        }

        /// <inheritdoc />
        protected override bool SupportsChangeModeForDeployment(ResourceChangeMode mode)
        {
            // Returning false for every mode reports that no deployment change is supported.
            return false;
        }

        /// <inheritdoc/>
        protected override void ApplyChangeToBag(ISystemApiBackEnd backEnd,
            ResourceChangeDescriptor changeDescriptor, PropertyBag bag, IResourceChangeContext helper)
        {
        }
    }
}
