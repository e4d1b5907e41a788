/*
 * Copies values read from a system API property bag onto serial interface content in the system
 * model. The port binding, RS-232 flag and NI port number are always passed to the helper. The
 * FIFO group, transceiver mode and bias are applied only when the bag contains their tags. For
 * deployment, only the model-to-device change mode is reported as supported.
 */
using System.Linq;
using NationalInstruments.Serial.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Serial.SystemManagement
{
    /// <summary>
    /// Service used to update the system model based on values read from the system API.
    /// </summary>
    internal class SerialSystemApiResourceChangeService : SystemApiResourceChangeService
    {
        protected override void UpdateContentFromBag(ISystemApiBackEnd backEnd, ISystemModelContent content, IReadOnlyPropertyBag bag, IDiscoveryModificationHelper helper)
        {
            // The binding comes from the common SystemApi tag, while the remaining values come
            // from the serial custom tags.
            helper.UpdateSymbolFromBag(bag, SystemApi.AttributeTag.SerialPortBinding, SerialSymbols.SerialPortBinding, content);      
            helper.UpdateSymbolFromBag(bag, SerialCustomTags.IsPortStandardRS232, SerialSymbols.IsPortStandardRS232, content);
            // The converter casts the bag value to uint to match the symbol's type.
            helper.UpdateSymbolFromBag(bag, SerialCustomTags.NIPortNumber, SerialSymbols.NIPortNumber, content, x => (uint) x);

            // The presence of the force-FIFO tag gates all nine FIFO updates. A bag that holds
            // FIFO sizes without this tag leaves every FIFO symbol unchanged.
            if(bag.ContainsProperty(SerialCustomTags.IsForceFifoEnable))
            {
                helper.UpdateSymbolFromBag(bag, SerialCustomTags.IsForceFifoEnable, SerialSymbols.IsForceFifoEnable, content);
                helper.UpdateSymbolFromBag(bag, SerialCustomTags.FifoRxMin, SerialSymbols.FifoRxMin, content, x => (uint)x);
                helper.UpdateSymbolFromBag(bag, SerialCustomTags.FifoRxMax, SerialSymbols.FifoRxMax, content, x => (uint)x);
                helper.UpdateSymbolFromBag(bag, SerialCustomTags.FifoRxDefault, SerialSymbols.FifoRxDefault, content, x => (uint)x);
                helper.UpdateSymbolFromBag(bag, SerialCustomTags.FifoRxBuffer, SerialSymbols.FifoRxBuffer, content, x => (uint)x);
                helper.UpdateSymbolFromBag(bag, SerialCustomTags.FifoTxMin, SerialSymbols.FifoTxMin, content, x => (uint)x);
                helper.UpdateSymbolFromBag(bag, SerialCustomTags.FifoTxMax, SerialSymbols.FifoTxMax, content, x => (uint)x);
                helper.UpdateSymbolFromBag(bag, SerialCustomTags.FifoTxDefault, SerialSymbols.FifoTxDefault, content, x => (uint)x);
                helper.UpdateSymbolFromBag(bag, SerialCustomTags.FifoTxBuffer, SerialSymbols.FifoTxBuffer, content, x => (uint)x);
            }

            if (bag.ContainsProperty(SerialCustomTags.TransceiverMode))
            {
                // The raw value is cast to uint and then to the enum, so the device's numbers must
                // match the SerialPortTransceiverModes values for the mode to be stored as
                // intended.
                helper.UpdateSymbolFromBag(bag, SerialCustomTags.TransceiverMode, SerialSymbols.TransceiverMode, content, x => (SerialPortTransceiverModes)(uint)x.Value);
            }

            if (bag.ContainsProperty(SerialCustomTags.BiasEnabled))
            {
                helper.UpdateSymbolFromBag(bag, SerialCustomTags.BiasEnabled, SerialSymbols.BiasEnabled, content);
            }
        }

        protected override bool SupportsChangeModeForDeployment(ResourceChangeMode mode)
        {
            // Every other mode gets false.
            return mode == ResourceChangeMode.ModelToDevice;
        }

        protected override void ApplyChangeToBag(ISystemApiBackEnd backEnd, ResourceChangeDescriptor changeDescriptor, PropertyBag bag, IResourceChangeHelper helper)
        {
            
        }
    }
}
