using System.Net;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.Restricted.Pxi.Platform.SystemManagement;
using NationalInstruments.SystemModel; namespace NationalInstruments.Pxi.Platform.SystemManagement
{
    /// <summary>
    /// Service that synchronizes selected properties between the system model and the backing
    /// SysAPI resources for a PXI network interface
    /// </summary>
    internal sealed class PxiChassisNetworkInterfaceResourceChangeService : SystemApiResourceChangeService
    {
        protected override void ApplyChangeToBag(
            ISystemApiBackEnd backEnd,
            ResourceChangeDescriptor changeDescriptor,
            PropertyBag bag,
            IResourceChangeContext context)
        {
            // Reset mode clears both properties instead of writing the model values into the bag.
            bool clear = changeDescriptor.Mode == ResourceChangeMode.Reset;

            // The DNS address is stored in the bag as a string, matching how
            // UpdateAlternateDnsSymbol parses it back.
            bag.UpdateBagFromChangeDescriptor(PxiAttributeTag.AlternateDnsServer, NetworkConfigurationSymbols.IPv4AlternateDnsServer, changeDescriptor, x => x.ToString(), clear);
            bag.UpdateBagFromChangeDescriptor(AttributeTag.TcpPrimaryHostname, DiscoverySymbols.ConnectionHostname, changeDescriptor, x => x, clear);
        }

        /// <summary>
        /// Only Deploy and Reset reach ApplyChangeToBag, and those are the two modes it handles.
        /// </summary>
        protected override bool SupportsChangeModeForDeployment(ResourceChangeMode mode)
        {
            return mode == ResourceChangeMode.Deploy || mode == ResourceChangeMode.Reset;
        }

        protected override void UpdateContentFromBag(
            ISystemApiBackEnd backEnd,
            ISystemModelContent content,
            IReadOnlyPropertyBag bag,
            IDiscoveryModificationContext context)
        {
            // Must be a chassis
            if (IsPxiChassis(bag))
            {
                // Both symbols are left untouched for any resource that is not a PXI chassis.
                UpdateAlternateDnsSymbol(content, bag, context, NetworkConfigurationSymbols.IPv4AlternateDnsServer, PxiAttributeTag.AlternateDnsServer);
                context.UpdateSymbolFromBag(bag, AttributeTag.TcpPrimaryHostname, DiscoverySymbols.ConnectionHostname, content);
            }
        }

        private bool IsPxiChassis(IReadOnlyPropertyBag bag)
        {
            // A missing bus type defaults to 0 and a missing chassis flag defaults to false, so a
            // bag lacking either fails the check.
            uint busType = (uint)bag.GetPropertyOrDefault(AttributeTag.ProvidesBusType, 0);
            SysProperty isChassis = bag.GetPropertyOrDefault(AttributeTag.ItemIsChassis, false);
            return busType == 1 /* PROVIDES_BUSTYPE_PXI */
                && (bool)isChassis;
        }

        private void UpdateAlternateDnsSymbol(ISystemModelContent content, IReadOnlyPropertyBag bag, IDiscoveryModificationContext context, DynamicPropertySymbol<IPAddress> symbol, AttributeTag tagId)
        {
            // IPAddress is a reference type, we can't use context.UpdateSymbolFromBag<IPAddress>
            //  without introducing the risk of somewhere along the way deserializing the property
            //  to an IPAddress instead of a string and ending up with a model store validate
            //  dialog for an internal type.
            if (bag.ContainsProperty(tagId))
            {
                // An unparseable address is treated like a missing one and falls through to
                // clearing the symbol.
                var parsedAddress = ParseIpAddress(bag[tagId]);

                if(parsedAddress != null)
                {
                    context.UpdateSymbolFromBag(bag, tagId, symbol, content, x => parsedAddress);
                    return;
                }
            }

            // This is reached when the tag is absent or its value fails to parse, so a stale
            // address never stays in the model.
            context.ClearValue(content, symbol);
        }
    }
}
