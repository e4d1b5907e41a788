using NationalInstruments.CommonModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>Message keys and user messages for errors, warnings, and suggestions.</summary>
    public static class VIUserMessage
    {
        /// <summary>The full name of the resource dictionary containing the user message resources.</summary>
        /// <remarks>Changing this string will invalidate the <see cref="VIUserMessages"/> resource dictionary.
        /// Do not change this value.</remarks>
        public const string ResourceDictionaryName = "NationalInstruments.VI.Dfir.VI";

        #region Error Codes

        /// <summary>
        /// Every descriptor is bound to ResourceDictionaryName. The VIUserMessages export carries
        /// the same name as metadata, which is how a descriptor is matched to its resource
        /// provider.
        /// </summary>
        private static MessageDescriptor CreateMessageDescriptor(string messageKey)
        {
            // The key must equal a resource name in VIUserMessageDescriptions. A key with no
            // matching entry gives no localized text.
            return new MessageDescriptor(ResourceDictionaryName, messageKey);
        }

        /// <summary>A message that tells the user terminal is not wired.</summary>
        /// <value>A <see cref="MessageDescriptor"/> that specifies key that identifies the TDMS input terminal unwired message.</value>
        /// <remarks>
        /// Message: Input Terminal is not wired
        /// Refer to VIUserMessageDescriptions.resx to see localized resources.
        /// </remarks>
        public static readonly MessageDescriptor TdmsInputTerminalUnwired = CreateMessageDescriptor(@"TdmsInputTerminalUnwired");

        /// <summary>A message that tells the user that the waveform unary node does not support the input data type.</summary>
        /// <value>A <see cref="MessageDescriptor"/> that specifies key that identifies the waveform unary node unsupported input type message.</value>
        /// <remarks>
        /// Message: Specific Node does not support ValriTorName input.
        /// Refer to VIUserMessageDescriptions.resx to see localized resources.
        /// </remarks>
        public static readonly MessageDescriptor WaveformUnaryNodeUnsupportedInput = CreateMessageDescriptor(@"WaveformUnaryNodeUnsupportedInput");

        /// <summary>A message that tells the user that the ActiveX reference is not valid.</summary>
        /// <value>A <see cref="MessageDescriptor"/> that specifies key that identifies the ActiveX Reference Expected message.</value>
        /// <remarks>
        /// Message: ActiveX reference is required.
        /// Refer to VIUserMessageDescriptions.resx to see localized resources.
        /// </remarks>
        public static readonly MessageDescriptor ActiveXReferenceExpected = CreateMessageDescriptor(@"ActiveXReferenceExpected");

        /// <summary>A message tells the user that Constant data type not compatible with selected resource.</summary>
        /// <value>A <see cref="MessageDescriptor"/> that specifies key that identifies the IO Name datatype constant incompatible message.</value>
        /// <remarks>
        /// Message: Constant data type not compatible with currently selected resource.
        /// Refer to VIUserMessageDescriptions.resx to see localized resources.
        /// </remarks>
        public static readonly MessageDescriptor IONameConstantDataTypeNotCompatibleWithSelectedResource = CreateMessageDescriptor(@"IONameConstantDataTypeNotCompatibleWithSelectedResource");

        /// <summary>A message that tells the user that the control type is not valid.</summary>
        /// <value>A <see cref="MessageDescriptor"/> that specifies key that identifies the Create Control invalid reference message.</value>
        /// <remarks>
        /// Message: Control type is invalid.
        /// Refer to VIUserMessageDescriptions.resx to see localized resources.
        /// </remarks>
        public static readonly MessageDescriptor CreateControlInvalidReference = CreateMessageDescriptor(@"CreateControlInvalidGType");

        /// <summary>A message that tells the user that the deduced control parent type is not valid.</summary>
        /// <value>A <see cref="MessageDescriptor"/> that specifies key that identifies the Create Control invalid control parent reference message.</value>
        /// <remarks>
        /// Message: Control parent type is invalid.
        /// Refer to VIUserMessageDescriptions.resx to see localized resources.
        /// </remarks>
        public static readonly MessageDescriptor CreateControlInvalidControlParentReference = CreateMessageDescriptor(@"CreateControlInvalidControlParentType");

        /// <summary>A message that tells the user that there is a neet to place the control before accessing it programmatically.</summary>
        /// <value>A <see cref="MessageDescriptor"/> that specifies key that identifies the Control Reference node is pointing to an  unplaced control message.</value>
        /// <remarks>
        /// Message: Control needs to be placed on the front panel to access it programmatically.
        /// Refer to VIUserMessageDescriptions.resx to see localized resources.
        /// </remarks>
        public static readonly MessageDescriptor ControlReferenceNodePointingToUnplacedControl = CreateMessageDescriptor(@"ControlReferenceNodePointingToUnplacedControl");

        /// <summary>A message that tells the user more than one control is bound to a data item</summary>
        /// <value>A <see cref="MessageDescriptor"/> that specifies key that identifies the More than one Control Instances message.</value>
        /// <remarks>
        /// Message: More than one control is bound to data item {0}
        /// Refer to VIUserMessageDescriptions.resx to see localized resources.
        /// </remarks>
        public static readonly MessageDescriptor MoreThanOneControlBindingToDataItemNotAllowed = CreateMessageDescriptor(@"MoreThanOneControlBindingToDataItemNotAllowed");

        /// <summary>A message that tells the user that the user can configure ambiguities in resource selection through Tools->Options->LabVIEW Next->Connectivity->Resource interfaces panel.</summary>
        /// <value>A <see cref="MessageDescriptor"/> that specifies key that identifies the Ambiguous Resource Selected Message.</value>
        /// <remarks>
        /// Message: One or more alternatives were found. The list of available resources have been modified. (tip: Check Options->LabVIEW Next->Connectivity->Resource Interfaces, to automatically configure to selections)
        /// Refer to VIUserMessageDescriptions.resx to see localized resources.
        /// </remarks>
        public static readonly MessageDescriptor AmbiguousResourceSelected = CreateMessageDescriptor(@"AmbiguousResourceSelected");

        /// <summary>A message that tells the user the get component directory node cannot be inlined.</summary>
        /// <value>A <see cref="MessageDescriptor"/> that specifies key that identifies the Cannot Inline Get Component Directory Message.</value>
        /// <remarks>
        /// Message: Get Component Directory cannot be inlined in compiled applications due to the dynamic nature of component information. A component's root directory must be known at compile time to include it in the installer. If this component directory is required at runtime you should place it on disk adjacent to your application.
        /// Refer to VIUserMessageDescriptions.resx to see localized resources.
        /// </remarks>
        public static readonly MessageDescriptor CannotInlineGetComponentDirectory = CreateMessageDescriptor(@"CannotInlineGetComponentDirectory");
        #endregion //Error Codes
    }
}
