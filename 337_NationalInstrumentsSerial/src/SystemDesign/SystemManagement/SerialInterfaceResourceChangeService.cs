/*
 * Moves serial interface settings between the back end's property bag and the system model in both
 * directions. UpdateContentFromBag copies the RS-232 standard flag and the port number on every
 * call. It copies the force-FIFO group only when the bag carries the force-FIFO tag, and
 * transceiver mode and bias only when their own tags are present. ApplyChangeToBag writes the
 * editable values back to the bag, and Create and Modify are the only modes reported as supported
 * for deployment.
 */
using NationalInstruments.Serial.SystemDesign.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Serial.SystemDesign.SystemManagement
{
    /// <summary>
    /// Backend capabilities resource change service for serial interfaces.
    /// </summary>
    internal class SerialInterfaceResourceChangeService : SystemApiResourceChangeService
    {
        /// <inheritdoc/>
        protected override void UpdateContentFromBag(ISystemApiBackEnd backEnd, ISystemModelContent content, IReadOnlyPropertyBag bag, IDiscoveryModificationContext context)
        {
            // A bool tag, so no conversion lambda is passed, unlike the uint tags below.
            context.UpdateSymbolFromBag(bag, SerialCustomTags.IsPortStandardRS232, SerialSymbols.IsPortStandardRS232, content);

            // Update port number. The value in the property bag seems to be wrong sometimes, so we always
            // update it after discovery is finished. (Problem found during SSP testing)
            context.UpdateSymbolFromBag(bag, SerialCustomTags.NIPortNumber, SerialSymbols.NIPortNumber, content, x => (uint)x);

            // If we are in Force FIFO mode then update those values
            if (bag.ContainsProperty(SerialCustomTags.IsForceFifoEnable))
            {
                // The as-cast gives null for a back end that is not an IDiscoveryBackEnd, and the
                // null-conditional then leaves platformType null.
                var platformType = (backEnd as IDiscoveryBackEnd)?.PlatformType;
                // Force FIFO is marked as supported only for a Windows host; a null platform type
                // compares unequal and stores false.
                context.SetValue(content, SerialSymbols.SupportsForceFifoEnable, platformType == NationalInstruments.SystemManagement.PlatformSupportType.WindowsHost);
                context.UpdateSymbolFromBag(bag, SerialCustomTags.IsForceFifoEnable, SerialSymbols.IsForceFifoEnabled, content);
                // All eight Rx and Tx limit and buffer values sit inside this block, so a bag
                // without the force-FIFO tag leaves every one of those symbols untouched.
                context.UpdateSymbolFromBag(bag, SerialCustomTags.FifoRxMin, SerialSymbols.FifoRxMin, content, x => (uint)x);
                context.UpdateSymbolFromBag(bag, SerialCustomTags.FifoRxMax, SerialSymbols.FifoRxMax, content, x => (uint)x);
                context.UpdateSymbolFromBag(bag, SerialCustomTags.FifoRxDefault, SerialSymbols.FifoRxDefault, content, x => (uint)x);
                context.UpdateSymbolFromBag(bag, SerialCustomTags.FifoRxBuffer, SerialSymbols.FifoRxBuffer, content, x => (uint)x);

                // The Tx group mirrors the Rx group: minimum, maximum, default, then buffer size,
                // each cast to uint.
                context.UpdateSymbolFromBag(bag, SerialCustomTags.FifoTxMin, SerialSymbols.FifoTxMin, content, x => (uint)x);
                context.UpdateSymbolFromBag(bag, SerialCustomTags.FifoTxMax, SerialSymbols.FifoTxMax, content, x => (uint)x);
                context.UpdateSymbolFromBag(bag, SerialCustomTags.FifoTxDefault, SerialSymbols.FifoTxDefault, content, x => (uint)x);
                context.UpdateSymbolFromBag(bag, SerialCustomTags.FifoTxBuffer, SerialSymbols.FifoTxBuffer, content, x => (uint)x);
            }

            if (bag.ContainsProperty(SerialCustomTags.TransceiverMode))
            {
                // Here the lambda reads x.Value, casts it to uint and then to
                // SerialPortTransceiverMode, so a bag value of 2 becomes the enum member whose
                // underlying value is 2.
                context.UpdateSymbolFromBag(bag, SerialCustomTags.TransceiverMode, SerialSymbols.TransceiverMode, content, x => (SerialPortTransceiverMode)(uint)x.Value);
            }

            if (bag.ContainsProperty(SerialCustomTags.BiasEnabled))
            {
                // Skipped entirely when the bag has no bias tag.
                context.UpdateSymbolFromBag(bag, SerialCustomTags.BiasEnabled, SerialSymbols.BiasEnabled, content);
            }
        }

        /// <inheritdoc />
        protected override bool SupportsChangeModeForDeployment(NationalInstruments.SystemManagement.ResourceChangeMode mode)
        {
            // Any mode other than Create or Modify returns false.
            return mode == NationalInstruments.SystemManagement.ResourceChangeMode.Create ||
                   mode == NationalInstruments.SystemManagement.ResourceChangeMode.Modify;
        }

        /// <inheritdoc/>
        protected override void ApplyChangeToBag(ISystemApiBackEnd backEnd, ResourceChangeDescriptor changeDescriptor, PropertyBag bag, IResourceChangeContext context)
        {
            // Both flags start false because the null-conditional calls below skip TryGetValue
            // when the descriptor has no content, leaving these initial values in place.
            var isForceFifoEnablePropertyContained = false;
            var isForceFifoEnabled = false;

            // This local receives SupportsForceFifoEnable, the platform-based flag set in
            // UpdateContentFromBag, not the force-FIFO setting itself.
            changeDescriptor.Content?.TryGetValue(SerialSymbols.SupportsForceFifoEnable, out isForceFifoEnablePropertyContained);
            changeDescriptor.Content?.TryGetValue(SerialSymbols.IsForceFifoEnabled, out isForceFifoEnabled);

            // Every final argument below requires Create mode, so for a Modify change each call
            // receives false.
            var isNewMode = changeDescriptor.Mode == NationalInstruments.SystemManagement.ResourceChangeMode.Create;
            // The flag for the force-FIFO tag is true only for a Create on content that reports
            // force-FIFO support.
            bag.UpdateBagFromChangeDescriptor(SerialCustomTags.IsForceFifoEnable, SerialSymbols.IsForceFifoEnabled, changeDescriptor, x => x, isNewMode && isForceFifoEnablePropertyContained);

            // The buffer flags depend on force FIFO being enabled; for example, a Create with
            // force FIFO off passes false for both Rx and Tx.
            bag.UpdateBagFromChangeDescriptor(SerialCustomTags.FifoRxBuffer, SerialSymbols.FifoRxBuffer, changeDescriptor, x => x, isNewMode && isForceFifoEnabled);

            bag.UpdateBagFromChangeDescriptor(SerialCustomTags.FifoTxBuffer, SerialSymbols.FifoTxBuffer, changeDescriptor, x => x, isNewMode && isForceFifoEnabled);

            // Transceiver mode is cast from the enum to uint, the reverse of the cast used when
            // reading from the bag, and its flag is true for any Create.
            bag.UpdateBagFromChangeDescriptor(SerialCustomTags.TransceiverMode, SerialSymbols.TransceiverMode, changeDescriptor, x => (uint)x, isNewMode);
        }
    }
}
