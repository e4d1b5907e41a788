/*
 * Adjusts System API resource changes for PXI controllers. Deployment is supported only in the two
 * realtime modes. Remote controllers get an " RT" model-name suffix. A full
 * initialization-plus-realtime change marks the resource-manager and trigger-manager settings as
 * changed so they are sent again.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.Pxi.Platform.SystemManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Pxi.Platform.SystemManagement
{
    public class PxiControllerResourceChangeService : SystemApiResourceChangeService
    {
        protected override bool SupportsChangeModeForDeployment(ResourceChangeMode mode)
        {
            return mode == ResourceChangeMode.Realtime ||
                mode == ResourceChangeMode.InitializationAndRealtime;
        }

        protected override void UpdateContentFromBag(ISystemApiBackEnd backEnd, ISystemModelContent content, IReadOnlyPropertyBag bag, IDiscoveryModificationContext context)
        {
            // Only remote content whose bag has a model name not already ending in "RT" is
            // changed, so repeated updates do not stack suffixes; for example, "X" becomes "X RT".
            if (content.IsContentInRemoteSystem() && bag.ContainsProperty(AttributeTag.ModelName) && !((string)bag[AttributeTag.ModelName]).EndsWith("RT"))
            {
                context.SetValue(content, Symbols.ModelName, (string)bag[AttributeTag.ModelName] + " RT");
            }
        }

        protected override void ApplyChangeToBag(ISystemApiBackEnd backEnd, ResourceChangeDescriptor changeDescriptor, PropertyBag bag, IResourceChangeContext context)
        {
            // In other modes the bag is left untouched.
            if (changeDescriptor.Mode == ResourceChangeMode.InitializationAndRealtime)
            {
                if (bag.ContainsProperty(PxiAttributeTag.ResourceManagerMethod))
                {
                    // Each method property that is present is marked changed; when its value is 2,
                    // the matching manager property is marked changed as well, so the two are sent
                    // together.
                    bag.SetPropertyChanged(PxiAttributeTag.ResourceManagerMethod, true);
                    if (bag[PxiAttributeTag.ResourceManagerMethod] == 2u)
                    {
                        bag.SetPropertyChanged(PxiAttributeTag.CurrentResourceManager, true);
                    }
                }

                if (bag.ContainsProperty(PxiAttributeTag.TriggerManagerMethod))
                {
                    bag.SetPropertyChanged(PxiAttributeTag.TriggerManagerMethod, true);
                    if (bag[PxiAttributeTag.TriggerManagerMethod] == 2u)
                    {
                        bag.SetPropertyChanged(PxiAttributeTag.DefaultTriggerManager, true);
                    }
                }
            }
        }
    }
}
