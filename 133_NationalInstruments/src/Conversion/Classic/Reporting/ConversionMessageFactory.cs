using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Resources;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Conversion.SourceMapping;

namespace NationalInstruments.Conversion.Classic.Reporting
{
    /// <summary>
    /// Defines a way to create gather messages.
    /// </summary>
    /// <remarks>
    /// At some point we may want to consider moving this to a class instance, so that we can have an application specific
    /// message set provided to us and have a source information provider that can translate between the two.
    /// But at this point doing a full-fledged pluggable message localization system is overkill since we
    /// only have 1 application.
    /// <para>Also note: The intent of this is to be a list of "core" conversion messages that get use all over the code base.
    /// this is not all of the messages, many of the messages unique to certain translations are in the translation assemblies.
    /// Please be carefull not to pigeon hole messages that are used heavily in the translation assemblies in here.</para>
    /// </remarks>
    public static class ConversionMessageFactory
    {
        /// <summary>
        /// Creates a ConversionMessage that contains the test message.
        /// </summary>
        /// <returns>A ConversionMessage containing the test message.</returns>
        public static ConversionMessage TestMessage()
        {
            // The raw resource text is used without formatting, so braces in it appear literally.
            return new GenericConversionMessageConstructor("TestMessage",
                ConversionMessages.TestMessage, MessageLevel.Info);
        }

        /// <summary>
        /// Gets a message indicating that the unconfigured local variable construct does not have native VI
        /// Studio equivalent yet and will not be converted.
        /// </summary>
        /// <returns> Message that an unconfigured local variable VI will not be converted.</returns>
        public static ConversionMessage UnconfiguredLocalVariableNotSupported()
        {
            // string.Format with no arguments still parses the resource. Escaped braces such as
            // "{{" become single braces, and an unescaped placeholder would throw FormatException.
            return new GenericConversionMessageConstructor("UnconfiguredLocalVariableNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.UnconfiguredLocalVariableNotSupported), MessageLevel.ManualFix, MessageTag.Placeholder, MessageTag.SourceFile);
        }

        /// <summary>
        /// Gets a message indicating that an error occurred when loading the specified file.
        /// </summary>
        /// <param name="fileName">The file name to use when formatting the message.</param>
        /// <returns>Message about error loading VI.</returns>
        public static ConversionMessage ErrorLoadingFile(string fileName)
        {
            // This is the only message here that passes NeverCapture explicitly. The filename is
            // already in the formatted text.
            return new GenericConversionMessageConstructor("ErrorLoadingFile",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.ErrorLoadingFile, fileName), MessageLevel.ManualFix, ConversionInfoCapture.NeverCapture, MessageTag.Error, MessageTag.SourceFile);
        }

        /// <summary>
        /// Gets a message indicating that the relative path of the Call Library Node cannot be converted.
        /// </summary>
        /// <returns>Message indicating that the relative path of the Call Library Node cannot be converted.</returns>
        public static ConversionMessage CallLibraryNodeRelativePathNotSupported()
        {
            return new GenericConversionMessageConstructor("CallLibraryNodeRelativePathNotSupported",
                ConversionMessages.CallLibraryNodeRelativePathNotSupported, MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message indicating that an element with the specified minimum size is not supported on a Call Library Node's signature and will not be converted.
        /// </summary>
        /// <param name="minSize">The type of element that has a minimum size.</param>
        /// <param name="paramName">The parameter on the Call Library Node's signature that has that element type.</param>
        /// <returns>Message indicating that the given parameter has an unsupported element type.</returns>
        public static ConversionMessage CallLibraryNodeMinimumSizedNotSupported(string minSize, string paramName)
        {
            return new GenericConversionMessageConstructor("CallLibraryNodeMinimumSizedNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.CallLibraryNodeMinimumSizedNotSupported, minSize, paramName), MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message indicating that parameter options on a Call Library Node's signature are not supported and will not be converted.
        /// </summary>
        /// <param name="paramName">The parameter on the Call Library Node's signature that has parameter options set.</param>
        /// <returns>Message indicating that the given parameter has unsupported options.</returns>
        public static ConversionMessage CallLibraryNodeParameterOptionsNotSupported(string paramName)
        {
            return new GenericConversionMessageConstructor("CallLibraryNodeParameterOptionsNotSupported",
               string.Format(CultureInfo.CurrentCulture, ConversionMessages.CallLibraryNodeParameterOptionsNotSupported, paramName), MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message indicating that the control's name is changed in the conversion.
        /// </summary>
        /// <param name="oldName">The control's name in the classic VI.</param>
        /// <param name="newName">The converted name.</param>
        /// <returns>Message indicating the control's name is changed in the conversion.</returns>
        public static ConversionMessage ControlNameChanged(string oldName, string newName)
        {
            // nameof keeps the id tied to the method name. Renaming this method changes the id
            // seen in reports.
            return new GenericConversionMessageConstructor(nameof(ControlNameChanged),
               string.Format(CultureInfo.CurrentCulture, ConversionMessages.ControlNameChanged, oldName, newName), MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message indicating that the Boolean Conditionally Disable property is not supported and will not be converted.
        /// </summary>
        /// <returns>Message indicating that the Conditional Disable property is not supported and will not be converted.</returns>
        public static ConversionMessage ConditionalDisableNotSupported()
        { 
            return new GenericConversionMessageConstructor("ConditionalDisableNotSupported",
               ConversionMessages.ConditionalDisableNotSupported, MessageLevel.ManualFix);
        }

        /// <summary>
        /// Gets a message indicating that a terminal no longer exists on a node.
        /// </summary>
        /// <param name="terminalName">The terminal with the wire attached.</param>
        /// <param name="nodeName">The node with the "missing" terminal.</param>
        /// <returns>Message indicating that a terminal no longer exists.</returns>
        public static ConversionMessage WiredTerminalNoLongerExists(string terminalName, string nodeName)
        {
            return new GenericConversionMessageConstructor(nameof(WiredTerminalNoLongerExists),
               string.Format(CultureInfo.CurrentCulture, ConversionMessages.WiredTerminalNoLongerExists, terminalName, nodeName), MessageLevel.ManualFix);
        }

        /// <summary>
        /// Gets a message indicating that a value of a certain type is not supported and this will not be converted.
        /// </summary>
        /// <param name="typeErrorMessage">The error to indicate the type issue</param>
        /// <returns>Message indicating that a value of a certain type is not supported and this will not be converted.</returns>
        public static ConversionMessage ValueOfTypeNotSupported(string typeErrorMessage)
        {
            return new GenericConversionMessageConstructor("ValueOfTypeNotSupported",
                 string.Format(CultureInfo.CurrentCulture, ConversionMessages.ValueOfTypeNotSupported, typeErrorMessage), MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message indicating that changes made to the type definition will not affect the caller.
        /// </summary>
        /// <param name="typeName">The type definition.</param>
        /// <returns>
        /// Message indicating that changes to the typedef will not affect the caller.
        /// </returns>
        public static ConversionMessage TypeDefinitionChangesNotApplied(string typeName)
        {
            return new GenericConversionMessageConstructor(nameof(TypeDefinitionChangesNotApplied),
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.TypeDefinitionChangesNotApplied, typeName), MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message indicating that a typedef of a certain type is not supported and this will not be converted.
        /// </summary>
        /// <param name="typeErrorMessage">The error to indicate the type issue</param>
        /// <returns>Message indicating that a typedef of a certain type is not supported and this will not be converted.</returns>
        public static ConversionMessage ValueOfTypedefNotSupported(string typeErrorMessage)
        {
            return new GenericConversionMessageConstructor("ValueOfTypedefNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.ValueOfTypedefNotSupported, typeErrorMessage), MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message indicating that a node that refers to typedef is disconnected because the typedef has multiple possible types that 
        /// can be matched.
        /// </summary>
        /// <param name="typedefName">The name of the typedef.</param>
        /// <returns>Message indicating that a node that refers to typedef is disconnected because the typedef has multiple possible types that 
        /// can be matched.</returns>
        public static ConversionMessage AmbiguousTypeDefinitionNameUsageDisconnected(string typedefName) 
        {
            return new GenericConversionMessageConstructor(nameof(AmbiguousTypeDefinitionNameUsageDisconnected),
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.AmbiguousTypeDefinitionNameUsageDisconnected, typedefName), MessageLevel.ManualFix, MessageTag.SourceFile);
        }

        /// <summary>
        /// Gets a message indicating that the control indicated is not supported and will not be converted.
        /// </summary>
        /// <param name="controlName">The name of the control originally on the VI</param>
        /// <returns>Message indicating that a control type is not supported.</returns>
        [Obsolete("This message no longer uses the name of the control; use the parameterless overload instead. 1/30/2019")]
        public static ConversionMessage ControlTypeNotSupported(string controlName)
        {
            return new GenericConversionMessageConstructor("ControlTypeNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.ControlTypeNotSupported, controlName), MessageLevel.ManualFix);
        }

        /// <summary>
        /// Gets a message indicating that the control indicated is not supported and will not be converted.
        /// </summary>
        /// <returns>Message indicating that a control type is not supported.</returns>
        public static ConversionMessage ControlTypeNotSupported()
        {
            return new GenericConversionMessageConstructor(nameof(ControlTypeNotSupported),
                ConversionMessages.ControlTypeNotSupported, MessageLevel.ManualFix);
        }

        /// <summary>
        /// Gets a message indicating that the control for a certain type could not be created.
        /// </summary>
        /// <param name="typeName">The type of the control that could not be created.</param>
        /// <returns>Message indicating that the control for a certain type could not be created.</returns>
        public static ConversionMessage CouldNotCreateControlForType(string typeName)
        {
            return new GenericConversionMessageConstructor("CouldNotCreateControlForType",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.CouldNotCreateControlForType, typeName), MessageLevel.ManualFix);
        }

        /// <summary>
        /// Gets a message indicating that the control for a channel type could not be created.
        /// </summary>
        /// <returns>Message indicating that the control for a channel type could not be created.</returns>
        public static ConversionMessage CouldNotCreateControlForChannelType()
        {
            return new GenericConversionMessageConstructor("CouldNotCreateControlForChannelType",
                ConversionMessages.CouldNotCreateControlForChannelType, MessageLevel.Info);
        }

        /// <summary>
        ///  Gets a message indicating that a type on a node is not supported.
        /// </summary>
        /// <param name="typeName">The typeName being converted.</param>
        /// <param name="nodeName">The node that has the type which could not be converted.</param>
        /// <returns>Message indicating that a type on a node is not supported.</returns>
        public static ConversionMessage TypeOnNodeNotSupported(string typeName, string nodeName)
        {
            return new GenericConversionMessageConstructor("TypeOnNodeNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.TypeOnNodeNotSupported, typeName, nodeName), MessageLevel.ManualFix);
        }

        /// <summary>
        ///  Gets a message indicating that LabVIEW's ability to implicitly do some type coercion is not supported.
        /// </summary>
        /// <param name="firstTypeName">The first type that had an implicit ability to be coerced.</param>
        /// <param name="secondTypeName">The second type that had an implicit ability to be coerced.</param>
        /// <returns>Message indicating that LabVIEW's ability to implicitly do some type coercion is not supported.</returns>
        public static ConversionMessage ImplicitTypeCoercionNotSupported(string firstTypeName, string secondTypeName)
        {
            return new GenericConversionMessageConstructor("ImplicitTypeCoercionNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.ImplicitTypeCoercionNotSupported, firstTypeName, secondTypeName), MessageLevel.ManualFix);
        }

        /// <summary>
        /// Gets a message indicating that an error occurred when converting a control.
        /// </summary>
        /// <returns>Message that there is an error converting the control.</returns>
        public static ConversionMessage ErrorConvertingControl()
        {
            return new GenericConversionMessageConstructor("ErrorConvertingControl",
                ConversionMessages.ErrorConvertingControl, MessageLevel.ManualFix, MessageTag.Error);
        }

        /// <summary>
        /// Gets a message indicating that an error occurred when converting a constant.
        /// </summary>
        /// <returns>Message that there is an error converting the constant.</returns>
        public static ConversionMessage ErrorConvertingConstant()
        {
            return new GenericConversionMessageConstructor("ErrorConvertingConstant",
                ConversionMessages.ErrorConvertingConstant, MessageLevel.ManualFix, MessageTag.Error);
        }

        /// <summary>
        /// Gets a message indicating that a node's property is not supported.
        /// </summary>
        /// <param name="nodeName">The node containing the property.</param>
        /// <param name="property">The property that is not supported.</param>
        /// <returns>Message indicating that a node property is not supported.</returns>
        public static ConversionMessage ConstantPropertyNotSupported(string nodeName, string property)
        {
            // The format arguments are in the order property, then nodeName, which is the reverse
            // of the parameter order. The resource's {0} is the property and {1} is the node.
            return new GenericConversionMessageConstructor("ConstantPropertyNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.ConstantPropertyNotSupported, property, nodeName), MessageLevel.Info);
        }

        /// <summary>
        /// Gets a message indicating that the type of a constant is not supported and will not be converted.
        /// </summary>
        /// <returns>Message indicating that a constant's type is not supported.</returns>
        public static ConversionMessage ConstantTypeNotSupported()
        {
            return new GenericConversionMessageConstructor("ConstantTypeNotSupported",
                ConversionMessages.ConstantTypeNotSupported, MessageLevel.ManualFix, MessageTag.Placeholder);
        }

        /// <summary>
        /// Gets a message indicating that a structure of a certain type is not supported and will not be converted.
        /// </summary>
        /// <param name="structureType">The type of structure that is unsupported.</param>
        /// <returns>Message indicating that a structure type is not supported.</returns>
        public static ConversionMessage ErrorConvertingStructure(string structureType)
        {
            return new GenericConversionMessageConstructor("ErrorConvertingStructure",               
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.ErrorConvertingStructure, structureType), 
                MessageLevel.ManualFix, MessageTag.Error, MessageTag.Placeholder);
        }

        /// <summary>
        /// Gets a message indicating that the specified default value of a control cannot be used in 
        /// the converted control.
        /// </summary>
        /// <returns>Message that the default value of the specified control cannot be used.</returns>
        public static ConversionMessage ErrorSettingDefaultValue()
        {
            return new GenericConversionMessageConstructor("ErrorSettingDefaultValue",
                ConversionMessages.ErrorSettingDefaultValue, MessageLevel.ReviewRequired, MessageTag.Error);
        }

        /// <summary>
        /// Gets a message indicating that the specified overload group of a control cannot be used in
        /// the converted control.
        /// </summary>
        /// <returns>Message that the overload group of the specified control cannot be used.</returns>
        public static ConversionMessage ErrorSettingOverloadGroup()
        {
            return new GenericConversionMessageConstructor("ErrorSettingOverloadGroup",
                ConversionMessages.ErrorSettingOverloadGroup, MessageLevel.ManualFix, MessageTag.Error);
        }

        /// <summary>
        /// Gets a message indicating that a node was not converted and instead replaced with a Sub-VI node
        /// placeholder.
        /// </summary>
        /// <param name="path">The original path of the Sub-VI.</param>
        /// <returns>Message indicating the Sub-VI was replaced with a placeholder.</returns>
        public static ConversionMessage SubVIReplacedWithPlaceholderNode(string path)
        {
            return new GenericConversionMessageConstructor("SubVIReplacedWithPlaceholderNode",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.SubVIReplacedWithPlaceholderNode, path),
                MessageLevel.ManualFix, MessageTag.Placeholder);
        }

        /// <summary>
        /// Gets a message indicating that a node was not converted and requires an owning target for it
        /// to be convert to a sub-VI node placeholder.
        /// </summary>
        /// <param name="path">The original path of the Sub-VI.</param>
        /// <returns>Message indicating the Sub-VI was replaced with a placeholder.</returns>
        public static ConversionMessage SubVINotSupportedForStandaloneVI(string path)
        {
            return new GenericConversionMessageConstructor("SubVINotSupportedForStandaloneVI",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.SubVINotSupportedForStandaloneVI, path),
                MessageLevel.ManualFix, MessageTag.Placeholder);
        }

        /// <summary>
        /// Gets a message indicating that a node was not converted because INIT ON COMPILE or INIT ON LOAD
        /// is not supported on a FNode.
        /// </summary>
        /// <returns>Message indicating the FNode was not converted.</returns>
        public static ConversionMessage FeedbackNodeInitializeOnCompileOrLoadNotSupported()
        {
            return new GenericConversionMessageConstructor("FeedbackNodeInitializeOnCompileOrLoadNotSupported",
                ConversionMessages.FeedBackNodeInitializeOnCompileOrLoadNotSupported, MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message indicating that a node was not perfectly converted, because the loop initializer terminal
        /// was removed.
        /// </summary>
        /// <returns>Message indicating the FNode was not converted.</returns>
        public static ConversionMessage FeedbackNodeLoopInitializerNotSupported()
        {
            return new GenericConversionMessageConstructor("FeedbackNodeLoopInitializerNotSupported",
                ConversionMessages.FeedBackNodeLoopInitializerNotSupported, MessageLevel.Info);
        }

        /// <summary>
        /// Gets a message indicating that LABVIEW 7.X data option was not converted.
        /// </summary>
        /// <returns>Message indicating the option was not converted.</returns>
        public static ConversionMessage Convert7XDataOptionNotSupported()
        {
            // The id spells "7x" in lowercase while the method and resource use "7X". Keep the id
            // as it is, since it is the report key.
            return new GenericConversionMessageConstructor("Convert7xDataOptionNotSupported",
                ConversionMessages.Convert7XDataOptionNotSupported, MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message indicating that the LabVIEW 4.0 data fit is not supported.
        /// 
        /// For now, data options are not being converted.
        /// </summary>
        /// <returns>Message indicating the data option was not converted.</returns>
        public static ConversionMessage Convert4XDataOptionNotSupported()
        {
            // The id spells "4x" in lowercase, unlike the method name; keep it as written.
            return new GenericConversionMessageConstructor("Convert4xDataOptionNotSupported",
                ConversionMessages.Convert4XDataOptionNotSupported, MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message indicating that an error occurred when converting the object.
        /// </summary>
        /// <param name="nodeType">The type of node that could not be converted.</param>
        /// <returns>Message that there is an error converting the object.</returns>
        public static ConversionMessage ErrorConvertingObject(string nodeType)
        {
            return new GenericConversionMessageConstructor("ErrorConvertingObject",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.ErrorConvertingObject, nodeType), MessageLevel.ManualFix, MessageTag.Error, MessageTag.Placeholder);
        }

        /// <summary>
        /// Gets a message indicating that data binding is not supported on controls.
        /// </summary>
        /// <returns>Message indicating that data binding is not supported.</returns>
        public static ConversionMessage ControlDataBindingNotSupported()
        {
            return new GenericConversionMessageConstructor("ControlDataBindingNotSupported", ConversionMessages.ControlDataBindingNotSupported, MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message indicating that key binding is not supported on controls.
        /// </summary>
        /// <returns>Message indicating that key binding is not supported.</returns>
        public static ConversionMessage ControlKeyBindingNotSupported()
        {
            return new GenericConversionMessageConstructor("ControlKeyBindingNotSupported", ConversionMessages.ControlKeyBindingNotSupported, MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message indicating that the attached free labels are not supported and will not be move to the converted indicator.
        /// </summary>
        /// <returns>Message indicating that attached free labels are not supported and will not be converted.</returns>
        public static ConversionMessage AttachedFreeLabelsNotSupported()
        {
            return new GenericConversionMessageConstructor("AttachedFreeLabelsNotSupported",
                ConversionMessages.AttachedFreeLabelsNotSupported, MessageLevel.Info);
        }

        /// <summary>
        /// Gets a message indicating that events of a certain type were not supported.
        /// </summary>
        /// <param name="eventType">The type of event that was not supported.</param>
        /// <returns>Message indicating that an event type was not supported.</returns>
        public static ConversionMessage EventTypeNotSupported(string eventType)
        {
            return new GenericConversionMessageConstructor("EventTypeNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.EventTypeNotSupported, eventType), MessageLevel.ManualFix);
        }

        /// <summary>
        /// Gets a message indicating that a node was not converted and the value of its terminals were instead
        /// replaced with a constant whose value is the index of the terminal on the node.
        /// </summary>
        /// <param name="nodeType">The type of node that was not converted.</param>
        /// <returns>Message indicating the node was was replaced with a placeholder.</returns>
        public static ConversionMessage NodeNotSupported(string nodeType)
        {
            return new GenericConversionMessageConstructor("NodeNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.NodeNotSupported, nodeType),
                MessageLevel.ManualFix, MessageTag.Placeholder);
        }

        /// <summary>
        /// Gets a message indicating that a node was not converted and instead replaced with a Sub-VI node
        /// placeholder.
        /// </summary>
        /// <param name="nodeType">The type of Node that was converted to a Sub-VI placeholder.</param>
        /// <returns>Message indicating the node was was replaced with a placeholder.</returns>
        public static ConversionMessage NodeNotSupportedForStandaloneVI(string nodeType)
        {
            return new GenericConversionMessageConstructor("NodeNotSupportedForStandaloneVI",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.NodeNotSupportedForStandaloneVI, nodeType),
                MessageLevel.ManualFix, MessageTag.Placeholder);
        }

        /// <summary>
        /// Gets the message indicating that a node or VI type is not supported in this project and requires the target.
        /// </summary>
        /// <param name="unsupportedTarget">The unsupported target.</param>
        /// <returns>Message indicating that a node with a target is not supported</returns>
        public static ConversionMessage TargetNotSupported(string unsupportedTarget)
        {
            return new GenericConversionMessageConstructor("TargetNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.TargetNotSupported, unsupportedTarget), MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets the message indicating that auto-adapt to source; maintain fixed point output data type is not supported. For now, the output is auto-adapted to source.
        /// </summary>
        /// <returns>Message indicating auto-adapt to source; maintain fixed point output data type is not supported.</returns>
        public static ConversionMessage AutoAdaptOutputForFixedPointDisabled()
        {
            return new GenericConversionMessageConstructor("AutoAdaptOutputForFixedPointDisabled",
                ConversionMessages.AutoAdaptOutputForFixedPointDisabled, MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets the message indicating that the node's internal configuration from LabVIEW 8.X or earlier was not converted.
        /// </summary>
        /// <returns>Message indicating that the node's internal configuration from LabVIEW 8.X or earlier was not converted.</returns>
        public static ConversionMessage NodeConfigurationNotConverted()
        {
            return new GenericConversionMessageConstructor("NodeConfigurationNotConverted",
                ConversionMessages.NodeConfigurationNotConverted, MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message indicating that a node may need to have its configured path updated.
        /// </summary>
        /// <param name="nodeType">The type of the node being updated.</param>
        /// <returns>Message indicating the path may need to be updated.</returns>
        public static ConversionMessage PathMayNeedToBeUpdated(string nodeType)
        {
            return new GenericConversionMessageConstructor("PathMayNeedToBeUpdated",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.PathMayNeedToBeUpdated, nodeType), MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message indicating that a node property is not supported for strictly referenced items.
        /// </summary>
        /// <param name="itemName">The first parameter of the node.</param>
        /// <returns>Message indicating that a node's property requires strict references.</returns>
        public static ConversionMessage PropertyOnlySupportedForStrictReference(string itemName)
        {
            return new GenericConversionMessageConstructor("PropertyOnlySupportedForStrictReference",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.PropertyOnlySupportedForStrictReference, itemName), MessageLevel.ManualFix, MessageTag.Placeholder);
        }

        /// <summary>
        /// Gets a message indicating that a node that may be interpreting Strings as Paths may need to have its configured path updated.
        /// </summary>
        /// <param name="nodeType">The type of node being updated.</param>
        /// <returns>Message indicating that node that may be interpreting strings as paths may need to be updated.</returns>
        public static ConversionMessage StringUsedAsPathMayNeedToBeUpdated(string nodeType)
        {
            return new GenericConversionMessageConstructor("StringUsedAsPathMayNeedToBeUpdated",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.StringUsedAsPathMayNeedToBeUpdated, nodeType), MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message indicating that the string control display is not supported for PASSWORD.
        /// </summary>
        /// <param name="controlName">The name of the control with the password display type.</param> 
        /// <returns>Message indicating that the string control PASSWORD Type is not supported.</returns>
        public static ConversionMessage StringControlPasswordDisplayNotSupported(string controlName)
        {
            return new GenericConversionMessageConstructor("StringControlPasswordDisplayNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.StringControlPasswordDisplayNotSupported, controlName), MessageLevel.ReviewRequired, MessageTag.FrontPanel);
        }

        /// <summary>
        /// Gets a message indicating that the control reference class changed.
        /// </summary>
        /// <param name="dataDisplayName">The name of the control reference that changed its class.</param>
        /// <returns>Message indicating that the control reference class has changed.</returns>
        public static ConversionMessage ControlReferenceClassChanged(string dataDisplayName)
        {
            // The id "ControlNotEquivalentForControlReference" does not match the method name. Ids
            // identify messages in reports, so renaming the method must leave this string
            // unchanged.
            return new GenericConversionMessageConstructor("ControlNotEquivalentForControlReference",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.ControlReferenceClassChanged, dataDisplayName), MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message indicating that the string control display is not supported for HEXADECIMAL.
        /// </summary>
        /// <param name="controlName">The name of the control with the hexadecimal display type.</param> 
        /// <returns>Message indicating that the string control HEXADECIMAL Type is not supported.</returns>
        public static ConversionMessage StringControlHexadecimalDisplayNotSupported(string controlName)
        {
            return new GenericConversionMessageConstructor("StringControlHexadecimalDisplayNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.StringControlHexadecimalDisplayNotSupported, controlName), MessageLevel.ReviewRequired, MessageTag.FrontPanel);
        }

        /// <summary>
        /// Gets a message indicating that a text node has been replaced with a C node.
        /// </summary>
        /// <param name="sourceNodeTypeName">The orignal node name.</param>
        /// <returns>Message indicating that a text node has been replaced with a C node.</returns>
        public static ConversionMessage ReplacedTextNodeWithCNode(string sourceNodeTypeName)
        {
            return new GenericConversionMessageConstructor("ReplacedTextNodeWithCNode",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.ReplacedTextNodeWithCNode, sourceNodeTypeName), MessageLevel.ManualFix);
        }

        /// <summary>
        /// Gets a message indicating that a terminal of a certain type is not supported and was not converted.
        /// </summary>
        /// <param name="nodeTypeName">The name of the node type that has a terminal that is being converted to a constant.</param>
        /// <returns>Message indicating that LabVIEW terminal if a particular type is not supported.</returns>
        public static ConversionMessage TerminalTypeNotSupported(string nodeTypeName)
        {
            return new GenericConversionMessageConstructor("TerminalTypeNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.TerminalTypeNotSupported, nodeTypeName), MessageLevel.ManualFix, MessageTag.Placeholder);
        }

        /// <summary>
        /// Gets a message that sequence structure is being removed because it is unsupported inside a clock driven logic.
        /// </summary>
        /// <returns>A message that sequence structure is being removed because it is unsupported inside a clock driven logic.</returns>
        public static ConversionMessage SequenceStructureIsRemovedInsideClockDrivenLoop()
        {
            // The id adds "LogicOrLoop", unlike the method name. This message is unique per
            // conversion entry and never captures info.
            return GenericConversionMessageConstructor.CreateUniquePerConversionEntryConversionMessage("SequenceStructureIsRemovedInsideClockDrivenLogicOrLoop",
                ConversionMessages.SequenceStructureIsRemovedInsideClockDrivenLoop, MessageLevel.Info);
        }

        /// <summary>
        /// Gets a message that stacked sequence has been replaced by a flat sequence.
        /// </summary>
        /// <returns>A message that stacked sequence has been replaced by a flat sequence.</returns>
        public static ConversionMessage StackedSequenceReplacedByFlatSequence()
        {
            return new GenericConversionMessageConstructor("StackedSequenceReplacedByFlatSequence",
                ConversionMessages.StackedSequenceReplacedByFlatSequence, MessageLevel.Info);
        }

        /// <summary>
        /// Gets a message that the names of array controls aren't preserved as cluster elements
        /// when array is auto-converted to cluster.
        /// </summary>
        /// <returns>A message that array control names aren't preserved as cluster elements
        /// when array control is auto-converted to cluster control.</returns>
        public static ConversionMessage ArrayToClusterNamingChanged()
        {
            return new GenericConversionMessageConstructor(nameof(ArrayToClusterNamingChanged),
                ConversionMessages.ArrayToClusterNamingChanged, MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message that the characters in following enum are removed.
        /// </summary>
        /// <param name="controlName">Special characters are removed from given enum contol.</param>
        /// <returns>A message that given enum controla has special characters in item display names.</returns>
        public static ConversionMessage SpecialCharactersInEnumsNotSupported(string controlName)
        {
            return new GenericConversionMessageConstructor("SpecialCharactersInEnumsNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.SpecialCharactersInEnumsNotSupported, controlName), MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message that the one or more enum items after the first instance are dropped.
        /// </summary>
        /// <param name="controlName">Duplicate item names are dropped from the given enum contol.</param>
        /// <returns> A message that given enum controla has duplicate item names in item display names.</returns>
        public static ConversionMessage DuplicateItemNamesInEnumsNotSupported(string controlName)
        {
            // The id uses the singular "Enum", unlike the method name, and must stay as written.
            return new GenericConversionMessageConstructor("DuplicateItemNamesInEnumNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.DuplicateItemNamesInEnumNotSupported, controlName),
                MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message that the input value of the enum has been coerced to a valid one.
        /// </summary>
        /// <returns> A message that the input value of an Enum has been type casted and coerced to nearest value supported.</returns>
        public static ConversionMessage EnumTypeCoercion()
        {
            // Formatting with no arguments has the same brace handling as
            // UnconfiguredLocalVariableNotSupported.
            return new GenericConversionMessageConstructor(nameof(EnumTypeCoercion),
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.EnumTypeCoercion), MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message indicating that a tunnel of a certain type is not supported and was not converted.
        /// </summary>
        /// <param name="unsupportedTunnelTypeName">The name of the node type that has a terminal that is being converted to a constant.</param>
        /// <returns>Message indicating that a tunnel of a particular type is not supported.</returns>
        public static ConversionMessage TunnelNotSupported(string unsupportedTunnelTypeName)
        {
            return new GenericConversionMessageConstructor("TunnelNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.TunnelNotSupported, unsupportedTunnelTypeName), MessageLevel.ManualFix, MessageTag.Placeholder);
        }

        /// <summary>
        /// Gets a message that the type cast default type has been changed.
        /// </summary>
        /// <returns>A message that the type cast's default type has been changed.</returns>
        public static ConversionMessage TypecastDefaultTypeChanged()
        {
            return new GenericConversionMessageConstructor("TypecastDefaultTypeChanged",
                ConversionMessages.TypeCastDefaultTypeChanged, MessageLevel.Info);
        }

        /// <summary>
        /// Gets a message indicating that controls must be named.
        /// </summary>
        /// <returns>A message that controls must be named.</returns>
        public static ConversionMessage ControlsMustBeNamed()
        {
            return new GenericConversionMessageConstructor("ControlsMustBeNamed",
                ConversionMessages.ControlsMustBeNamed,
                MessageLevel.Info);
        }

        /// <summary>
        /// Gets a message that the Calling Conventions property was not converted.
        /// </summary>
        /// <returns>A message that the Calling Conventions property was not converted.</returns>
        public static ConversionMessage CallLibraryNodeCallingConventionNotSupported()
        {
            return new GenericConversionMessageConstructor("CallLibraryNodeCallingConventionNotSupported",
                ConversionMessages.CallLibraryNodeCallingConventionNotSupported, MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message that the Error Checking Level property was not converted.
        /// </summary>
        /// <returns>A message that the Error Checking Level property was not converted.</returns>
        public static ConversionMessage CallLibraryNodeErrorCheckingLevelNotSupported()
        {
            return new GenericConversionMessageConstructor("CallLibraryNodeErrorCheckingLevelNotSupported",
                ConversionMessages.CallLibraryNodeErrorCheckingLevelNotSupported, MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message that the Threading Convention property was not converted.
        /// </summary>
        /// <returns>A message that the Threading Convention property was not converted.</returns>
        public static ConversionMessage CallLibraryNodeThreadingConventionNotSupported()
        {
            return new GenericConversionMessageConstructor("CallLibraryNodeThreadingConventionNotSupported",
                ConversionMessages.CallLibraryNodeThreadingConventionNotSupported, MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message that the Call Library Node was converted to a Sub-VI node.
        /// </summary>
        /// <param name="nodeName">The node name of the Call Library node.</param>
        /// <param name="subVIName">The converted name of the Sub-VI.</param>
        /// <returns>A message it to a Sub-VI node.</returns>
        public static ConversionMessage NodeConvertedToSubVI(string nodeName, string subVIName)
        {
            return new GenericConversionMessageConstructor("NodeConvertedToSubVI",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.NodeConvertedToSubVI, nodeName,
                subVIName), MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message indicating that a control's property is not supported.
        /// </summary>
        /// <param name="nodeName">The control containing the property.</param>
        /// <param name="property">The property that is not supported.</param>
        /// <returns>Message indicating that a node property is not supported.</returns>
        public static ConversionMessage ControlPropertyNotSupported(string nodeName, string property)
        {
            // As with ConstantPropertyNotSupported, property fills {0} and nodeName fills {1}.
            return new GenericConversionMessageConstructor("ControlPropertyNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.ControlPropertyNotSupported, property, nodeName), MessageLevel.ReviewRequired, MessageTag.FrontPanel);
        }

        /// <summary>
        /// Gets a message indicating that a table's column width is set to less than the specified minimum.
        /// </summary>
        /// <param name="nodeName">The control containing the column.</param>
        /// <param name="columnIndex">The column being set. This is indexed-1 (the first column is 1).</param>
        /// <param name="requestedWidth">The requested width of the column.</param>
        /// <returns>Message indicating that a table's column width is too small.</returns>
        public static ConversionMessage TableColumnWidthTooSmall(string nodeName, int columnIndex, double requestedWidth)
        {
            // The arguments are reordered: {0} is the 1-based column index, {1} the node and {2}
            // the width. A first column is passed as 1, not 0.
            return new GenericConversionMessageConstructor("TableColumnWidthTooSmall",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.TableColumnWidthTooSmall, columnIndex, nodeName, requestedWidth), 
                MessageLevel.ReviewRequired, MessageTag.FrontPanel);
        }

        /// <summary>
        /// Gets a message indicating that a scale's property is not supported.
        /// </summary>
        /// <param name="nodeName">The graph containing the scale.</param>
        /// <param name="scaleName">The scale that the property was being set on.</param>
        /// <param name="property">The property that is not supported.</param>
        /// <returns>Message indicating that a node property is not supported.</returns>
        public static ConversionMessage ScalePropertyNotSupported(string nodeName, string scaleName, string property)
        {
            // {0} is the property, {1} the scale and {2} the graph, the reverse of the parameter
            // order.
            return new GenericConversionMessageConstructor("ScalePropertyNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.ScalePropertyNotSupported, property, scaleName, nodeName),
                MessageLevel.ReviewRequired, MessageTag.FrontPanel);
        }

        /// <summary>
        /// Gets a message indicating that a plot's property is not supported on a graph.
        /// </summary>
        /// <param name="nodeName">The graph containing the plot.</param>
        /// <param name="plotName">The plot that the property was being set on.</param>
        /// <param name="property">The property that is not supported.</param>
        /// <returns>Message indicating that a node property is not supported.</returns>
        public static ConversionMessage PlotPropertyNotSupported(string nodeName, string plotName, string property)
        {
            // {0} is the property, {1} the plot and {2} the graph.
            return new GenericConversionMessageConstructor("PlotPropertyNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.PlotPropertyNotSupported, property, plotName, nodeName),
                MessageLevel.ReviewRequired, MessageTag.FrontPanel);
        }

        /// <summary>
        /// Gets a message indicating that horizontal bars are not supported on a graph.
        /// </summary>
        /// <param name="nodeName">The graph containing the plot.</param>
        /// <param name="plotName">The plot that has horizontal bars.</param>
        /// <returns>Message indicating that bar orientation is not supported.</returns>
        public static ConversionMessage HorizontalBarsNotSupported(string nodeName, string plotName)
        {
            // The plot name fills {0} and the graph name fills {1}.
            return new GenericConversionMessageConstructor("HorizontalBarsNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.HorizontalBarsNotSupported, plotName, nodeName),
                MessageLevel.ReviewRequired,
                MessageTag.FrontPanel);
        }

        /// <summary>
        /// Gets a message indicating that fills to another plot isn't supported on a graph.
        /// </summary>
        /// <param name="nodeName">The graph containing the plot.</param>
        /// <param name="plotName">The plot that the fills were being set on.</param>
        /// <returns>Message indicating that plot fills to a different plot are not supported.</returns>
        public static ConversionMessage PlotFillToPlotNotSupported(string nodeName, string plotName)
        {
            // The plot name fills {0} and the graph name fills {1}.
            return new GenericConversionMessageConstructor("PlotFillToPlotNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.PlotFillToPlotNotSupported, plotName, nodeName), MessageLevel.ReviewRequired, MessageTag.FrontPanel);
        }

        /// <summary>
        /// Gets a message indicating that the point style of a plot isn't supported on a graph.
        /// </summary>
        /// <param name="nodeName">The graph containing the plot.</param>
        /// <param name="plotName">The plot that the point style was being set on.</param>
        /// <returns>Message indicating that a plot point style is not supported.</returns>
        public static ConversionMessage PlotPointStyleNotSupported(string nodeName, string plotName)
        {
            // The plot name fills {0} and the graph name fills {1}.
            return new GenericConversionMessageConstructor("PlotPointStyleNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.PlotPointStyleNotSupported, plotName, nodeName), MessageLevel.ReviewRequired, MessageTag.FrontPanel);
        }

        /// <summary>
        /// Gets a message indicating that the font on a cursor is not supported on a sub-panel or graph.
        /// </summary>
        /// <param name="nodeName">The subpanel containing the cursor.</param>
        /// <param name="cursorName">The cursor which has the unsupported font.</param>
        /// <returns>Message indicating that a subpanel cursor font is not supported.</returns>
        public static ConversionMessage CursorFontNotSupported(string nodeName, string cursorName)
        {
            // The cursor name fills {0} and the node fills {1}.
            return new GenericConversionMessageConstructor("CursorFontNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.CursorFontNotSupported, cursorName, nodeName), MessageLevel.ReviewRequired, MessageTag.FrontPanel);
        }

        /// <summary>
        /// Gets a message indicating that the point style of a cursor isn't supported on a sub-panel or graph.
        /// </summary>
        /// <param name="nodeName">The subpanel containing the cursor.</param>
        /// <param name="cursorName">The cursor that the point style was being set on.</param>
        /// <returns>Message indicating that a curso point style is not supported.</returns>
        public static ConversionMessage CursorPointStyleNotSupported(string nodeName, string cursorName)
        {
            // The cursor name fills {0} and the node fills {1}.
            return new GenericConversionMessageConstructor("CursorPointStyleNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.CursorPointStyleNotSupported, cursorName, nodeName), MessageLevel.ReviewRequired, MessageTag.FrontPanel);
        }

        /// <summary>
        /// Gets a message indicating that the line style of a cursor isn't supported on a sub-panel or graph.
        /// </summary>
        /// <param name="nodeName">The subpanel containing the cursor.</param>
        /// <param name="cursorName">The cursor that the line style was being set on.</param>
        /// <returns>Message indicating that a cursor line style is not supported.</returns>
        public static ConversionMessage CursorLineStyleNotSupported(string nodeName, string cursorName)
        {
            // The cursor name fills {0} and the node fills {1}.
            return new GenericConversionMessageConstructor("CursorLineStyleNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.CursorLineStyleNotSupported, cursorName, nodeName), MessageLevel.ReviewRequired, MessageTag.FrontPanel);
        }

        /// <summary>
        /// Gets a message indicating that a radio button item's property is not supported.
        /// </summary>
        /// <param name="nodeName">The radio button containing the enum items.</param>
        /// <param name="itemDisplayValue">The item that the property was being set on.</param>
        /// <param name="property">The property that is not supported.</param>
        /// <returns>Message indicating that a node property is not supported.</returns>
        public static ConversionMessage RadioButtonItemPropertyNotSupported(string nodeName, string itemDisplayValue, string property)
        {
            // {0} is the property, {1} the item and {2} the radio button.
            return new GenericConversionMessageConstructor("RadioButtonItemPropertyNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.RadioButtonItemPropertyNotSupported,
                property, itemDisplayValue, nodeName),MessageLevel.ReviewRequired, MessageTag.FrontPanel);
        }

        /// <summary>
        /// Gets a message indicating that a radio button item name that matches a previous name is not supported and was not made distinct.
        /// </summary>
        /// <param name="nodeName">The radio button containing the enum items.</param>
        /// <param name="originalItemName">The original item name from LabVIEW Classic.</param>
        /// <param name="newItemName">The item name after conversion.</param>
        /// <returns>Message indicating that a duplicate radio button item name was not made distinct.</returns>
        public static ConversionMessage RadioButtonDuplicateItemsNotSupported(string nodeName, string originalItemName, string newItemName)
        {
            // The order is original name, node, then new name, which does not match the parameter
            // order.
            return new GenericConversionMessageConstructor("RadioButtonDuplicateItemNamesNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.RadioButtonDuplicateItemNameNotSupported,
                originalItemName, nodeName, newItemName), MessageLevel.ReviewRequired, MessageTag.FrontPanel);
        }

        /// <summary>
        /// Gets a message indicating that the text alignment for radio buttons is not supported and will not be converted.
        /// </summary>
        /// <param name="nodeName">The radio button containing the enum items.</param>
        /// <returns>Message indicating that radio button text alignment is not supported.</returns>
        public static ConversionMessage RadioButtonItemTextAlignmentNotSupported(string nodeName)
        {
            return new GenericConversionMessageConstructor("RadioButtonItemTextAlignmentNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.RadioButtonItemTextAlignmentNotSupported, nodeName),
                MessageLevel.ReviewRequired, MessageTag.FrontPanel);
        }

        /// <summary>
        /// Gets a message indicating that the path selection mode is not supported and will not be converted.
        /// </summary>
        /// <param name="nodeName">The Path Control node that has the unsupported Path Selection Mode.</param>
        /// <param name="oldMode">The mode that did not convert.</param>
        /// <param name="newMode">The new mode that was converted to.</param>
        /// <returns>Message indicating that the Path Control selection mode is not supported.</returns>
        public static ConversionMessage PathSelectionModeNotSupported(string nodeName, string oldMode, string newMode)
        {
            // The old mode fills {0}, the node {1} and the new mode {2}.
            return new GenericConversionMessageConstructor("PathSelectionModeNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.PathSelectionModeNotSupported, oldMode, nodeName, newMode),
                MessageLevel.ReviewRequired, MessageTag.FrontPanel);
        }

        /// <summary>
        /// Gets the message indicating that an error occurred while trying to convert a file.
        /// </summary>
        /// <returns>Message that an error occurred while trying to convert a file.</returns>
        public static ConversionMessage ErrorConvertingFile()
        {
            return new GenericConversionMessageConstructor("ErrorConvertingFile",
                ConversionMessages.ErrorConvertingFile, MessageLevel.ManualFix, MessageTag.Error, MessageTag.NotConverted, MessageTag.SourceFile);
        }

        /// <summary>
        /// Gets the message indicating that Complex Extended values are not supported and will be treated as
        /// Complex Double values after conversion.
        /// </summary>
        /// <returns>Message that an Complex Extended values will be treated as Complex Double values
        /// after conversion.</returns>
        public static ConversionMessage ComplexExtendedChangedToComplexDouble()
        {
            return new GenericConversionMessageConstructor("ComplexExtendedChangedToComplexDouble",
                ConversionMessages.ComplexExtendedChangedToComplexDouble, MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets the message indicating that Extended values are not supported and will be treated as
        /// Double values after conversion.
        /// </summary>
        /// <returns>Message that Extended values will be treated as Double values after conversion.</returns>
        public static ConversionMessage ExtendedChangedToDouble()
        {
            return new GenericConversionMessageConstructor("ExtendedChangedToDouble",
                ConversionMessages.ExtendedChangedToDouble, MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets the message indicating that setting a value to Extended Precision Complex is unsupported.
        /// </summary>
        /// <returns>Message indicating setting a value to Extended Precision Complex is unsupported.</returns>
        public static ConversionMessage ToExtendedPrecisionComplexNotSupported()
        {
            return new GenericConversionMessageConstructor("ToExtendedPrecisionComplexNotSupported",
                ConversionMessages.ToExtendedPrecisionComplexNotSupported, MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets the message indicating that setting a value to Extended Precision Float is unsupported.
        /// </summary>
        /// <returns>Message indicating setting a value to Extended Precision Float is unsupported.</returns>
        public static ConversionMessage ToExtendedPrecisionFloatNotSupported()
        {
            return new GenericConversionMessageConstructor("ToExtendedPrecisionFloatNotSupported",
                ConversionMessages.ToExtendedPrecisionFloatNotSupported, MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets the message indicating that Fixed-Point values over 64 bits are not supported.
        /// </summary>
        /// <returns>Message indicating Fixed-Point values over 64 bits are not supported.</returns>
        public static ConversionMessage FixedPointOver64BitNotSupported()
        {
            return new GenericConversionMessageConstructor("FixedPointOver64BitNotSupported",
                ConversionMessages.FixedPointOver64BitNotSupported, MessageLevel.ManualFix);
        }

        /// <summary>
        /// Gets the message indicating that Fixed-Point controls and indicators have a type mismatch
        /// and will not be coerced by LabVIEW.
        /// </summary>
        /// <returns>Message indicating Fixed-Point controls and indicators have a type mismatch
        /// and will not be coerced by LabVIEW.</returns>
        public static ConversionMessage FixedPointTypeMismatchNotCoerced()
        {
            return new GenericConversionMessageConstructor("FixedPointTypeMismatchNotCoerced",
                ConversionMessages.FixedPointTypeMismatchNotCoerced, MessageLevel.ManualFix);
        }

        /// <summary>
        /// Gets the message indicating that Fixed-Point values with overflow are not supported.
        /// </summary>
        /// <returns></returns>
        [Obsolete("Fixed-Point type with overflow is now supported in Monarch.", false), ExcludeFromCodeCoverage]
        public static ConversionMessage FixedPointWithOverflowNotSupported()
        {
            return new GenericConversionMessageConstructor("FixedPointWithOverflowNotSupported", 
                ConversionMessages.FixedPointWithOverflowNotSupported, MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message indicating that the "<see cref="ControlTypeNames.PolymorphicVIAdaptToType_"/>" coercability has been changed
        /// to "<see cref="ControlTypeNames.PolymorphicVIOverload"/>".
        /// </summary>
        /// <returns>Message indicating that the "<see cref="ControlTypeNames.PolymorphicVIAdaptToType_"/>" coercability has been changed
        /// to "<see cref="ControlTypeNames.PolymorphicVIOverload"/>".</returns>
        public static ConversionMessage PolymorphicVIAdaptToTypeChangedToOverloads()
        {
            // The id abbreviates "Poly", unlike the method name.
            return new GenericConversionMessageConstructor("PolyVIAdaptToTypeChangedToOverloads",
                ConversionMessages.PolymorphicVIAdaptToTypeChangedToOverloads, MessageLevel.Info);
        }

        /// <summary>
        /// Gets a message indicating that a Constant previously attached to help find this terminal
        /// was added and this terminal needs to be wired.
        /// </summary>
        /// <param name="terminalName">The name of the terminal which may need to be wired.</param>
        /// <param name="nodeName">The name of the node containing the terminal.</param>
        /// <returns>Message indicating that a Constant was added to a terminal and needs to be wired.</returns>
        public static ConversionMessage DefaultValueConstantAddedToRecommendedTerminal(string terminalName, string nodeName)
        {
            return new GenericConversionMessageConstructor("DefaultValueConstantAddedToRecommendedTerminal",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.DefaultValueConstantAddedToRecommendedTerminal, terminalName, nodeName), MessageLevel.Info);
        }

        /// <summary>
        /// Gets a message indicating that the Format Value node was replaced by the Format Into String node
        /// because the Format Value's first terminal was wired by a string input.
        /// </summary>
        /// <returns>Message indicating that a Format Value node was replaced by a Format Into String node.</returns>
        public static ConversionMessage FormatValueReplacedByFormatIntoStringForStringInputs()
        {
            return new GenericConversionMessageConstructor("FormatValueReplacedByFormatIntoStringForStringInputs",
                ConversionMessages.FormatValueReplacedByFormatIntoStringForStringInputs, MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message indicating that an error occurred when loading the specified file without the filename.
        /// </summary>
        /// <returns>Message about error loading VI.</returns>
        public static ConversionMessage ErrorLoadingFile()
        {
            // Shares the id "ErrorLoadingFile" with the filename overload, so reports group both
            // under one id. This one adds NotConverted and keeps the default capture mode.
            return new GenericConversionMessageConstructor("ErrorLoadingFile",
                ConversionMessages.ErrorLoadingFileGeneric, MessageLevel.ManualFix, MessageTag.Error, MessageTag.NotConverted, MessageTag.SourceFile);
        }

        /// <summary>
        /// Gets a message indicating that an error occurred when creating the localization dictionary from the localized strings in the file.
        /// </summary>
        /// <returns>Message about the localization dictionary.</returns>
        public static ConversionMessage ErrorCreatingLocalizationDictionary()
        {
            return new GenericConversionMessageConstructor("ErrorCreatingLocalizationDictionary",
                ConversionMessages.ErrorCreatingLocalizationDictionary, MessageLevel.ManualFix, MessageTag.Error);
        }


        /// <summary>
        /// Gets a message indicating that an error occurred when Codeconverter is preprocessing the localized strings due to non-printable characters in the string.
        /// </summary>
        /// <returns>Message about the localization dictionary.</returns>
        public static ConversionMessage ErrorCreatingLocalizationDictionaryDueToNonPrintableCharacters()
        {
            return new GenericConversionMessageConstructor("ErrorCreatingLocalizationDictionaryDueToNonPrintableCharacters",
                ConversionMessages.ErrorCreatingLocalizationDictionaryDueToNonPrintableCharacters, MessageLevel.ManualFix, MessageTag.Error);
        }

        /// <summary>
        /// Gets a message indicating that a given file is version not supported for conversion.
        /// </summary>
        /// <returns>Message that a given file version is not supported for conversion.</returns>
        [Obsolete("Use override that takes a version parameter, to provide a better message to the user.", false)]
        public static ConversionMessage FileVersionNotSupported()
        {
            // Uses the resource FileVersionNotSupportedObsolete but keeps the same id as the
            // versioned overload.
            return new GenericConversionMessageConstructor("FileVersionNotSupported",
                ConversionMessages.FileVersionNotSupportedObsolete, MessageLevel.ManualFix, MessageTag.SourceFile, MessageTag.NotConverted);
        }

        /// <summary>
        /// Gets a message indicating that a given file is version not supported for conversion, calling
        /// out the specific version of the file.
        /// </summary>
        /// <returns>Message that a given file version is not supported for conversion.</returns>
        public static ConversionMessage FileVersionNotSupported(LabVIEWVersion fileVersion)
        {
            return new GenericConversionMessageConstructor("FileVersionNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.FileVersionNotSupported, fileVersion.ToDisplayString(), VersionFeatures.MinimumSupportedLabVIEWVersion.ToDisplayString()),
                MessageLevel.ManualFix, MessageTag.SourceFile, MessageTag.NotConverted);
        }

        /// <summary>
        /// Gets a message indicating that something happened with out system when trying to access a file which prevents us from doing so.
        /// </summary>
        /// <returns>A "File access violated" message.</returns>
        public static ConversionMessage FileAccessViolation()
        {
            return new GenericConversionMessageConstructor("FileAccessViolation",
                ConversionMessages.FileAccessViolation, MessageLevel.ManualFix, MessageTag.SourceFile, MessageTag.NotConverted);
        }

        /// <summary>
        /// Gets a message indicating that a Shared Library was copied on disk since it was not part of the project.
        /// </summary>
        /// <param name="filePath">Path to the copied file.</param>
        /// <returns>"Shared Library copied on disk" message.</returns>
        public static ConversionMessage SharedLibraryCopiedOnDisk(string filePath)
        {
            return new GenericConversionMessageConstructor("SharedLibraryCopiedOnDisk",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.SharedLibraryCopiedOnDisk, filePath), MessageLevel.Info);
        }

        /// <summary>
        /// Gets a message indicating that a file is not recognized as a LabVIEW file.
        /// </summary>
        /// <returns>A message indicating that a file is not recognized as a LabVIEW file.</returns>
        public static ConversionMessage FileTypeNotSupported(string fileType)
        {
            return new GenericConversionMessageConstructor("FileTypeNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.FileTypeNotSupported, fileType),
                MessageLevel.ManualFix, MessageTag.SourceFile, MessageTag.NotConverted);
        }

        /// <summary>
        /// Gets a message indicating that a non-VI file type cannot be converted as a standalone VI.
        /// </summary>
        /// <returns>A message indicating a non-VI file type cannot be converted as a standalone VI.</returns>
        public static ConversionMessage NonVIFileTypeNotSupportedAStandaloneVI(string fileName)
        {
            // The id corrects the method's wording to "AsStandaloneVI"; the method name must not
            // be used as the id.
            return new GenericConversionMessageConstructor("NonVIFileTypeNotSupportedAsStandaloneVI",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.NonVIFileTypeNotSupportedAsStandaloneVI, fileName),
                MessageLevel.ManualFix, MessageTag.SourceFile, MessageTag.NotConverted);
        }

        /// <summary>
        /// Gets a message indicating that a project item is not supported.
        /// </summary>
        /// <returns>A message indicating that a project item is not supported.</returns>
        public static ConversionMessage ProjectItemNotSupported(string itemName, string itemType)
        {
            return new GenericConversionMessageConstructor("ProjectItemNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.ProjectItemNotSupported, itemName, itemType), MessageLevel.ManualFix);
        }

        /// <summary>
        /// Gets a message indicating that a project item not being converted will cause the file dependency view not to resolve the files under this item.
        /// </summary>
        /// <returns>A message indicating that a project item not being converted will cause the file dependency view not to resolve the files under this item.</returns>
        public static ConversionMessage ProjectItemPathNotResolved(string itemName)
        {
            return new GenericConversionMessageConstructor("ProjectItemPathNotResolved",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.ProjectItemPathNotResolved, itemName), MessageLevel.ManualFix, MessageTag.NotConverted);
        }

        /// <summary>
        /// Gets a message about a file that is being removed from the converted project altogether.
        /// </summary>
        /// <returns>A message indicating that a file under an unsupported project item is removed from the converted project.</returns>
        public static ConversionMessage FileUnderUnsupportedProjectItemNotConverted(string fileName)
        {
            return new GenericConversionMessageConstructor("FileUnderUnsupportedProjectItemNotConverted",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.FileUnderUnsupportedProjectItemNotConverted, fileName), MessageLevel.ManualFix, MessageTag.NotConverted);
        }

        /// <summary>
        /// Gets a message indicating that a project item setting is not supported.
        /// </summary>
        /// <returns>A message indicating that a project item setting is not supported.</returns>
        public static ConversionMessage ProjectItemSettingNotSupported(string setting, string itemName)
        {
            return new GenericConversionMessageConstructor("ProjectItemSettingNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.ProjectItemSettingNotSupported, setting, itemName), MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message indicating that a project item setting is deprecated and will be ignored.
        /// </summary>
        /// <returns>A message indicating that a project item setting is deprecated and will be ignored.</returns>
        public static ConversionMessage ProjectSettingDeprecated(string setting, string itemName, string defaultValue)
        {
            // The id uses "ProjectItemSettingDeprecated" while the method is
            // ProjectSettingDeprecated.
            return new GenericConversionMessageConstructor("ProjectItemSettingDeprecated",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.ProjectItemSettingDeprecated, setting, itemName, defaultValue), MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message indicating that a project item is deprecated and can be replaced by something else.
        /// </summary>
        /// <returns>A message indicating a deprecated project item.</returns>
        public static ConversionMessage ProjectItemDeprecated(string itemName, string resolution)
        {
            return new GenericConversionMessageConstructor("ProjectItemDeprecated",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.ProjectItemDeprecated, itemName, resolution), MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message indicating that a file referenced by a project is not found on disk.
        /// </summary>
        /// <returns>File not found message.</returns>
        public static ConversionMessage FileNotFound()
        {
            return new GenericConversionMessageConstructor("FileNotFound",
                ConversionMessages.FileNotFound, MessageLevel.ManualFix, MessageTag.NotConverted, MessageTag.SourceFile);
        }

        /// <summary>
        /// Gets a message indicating that a typedef name has more than one possible type it refers to.
        /// We do not support this.
        /// </summary>
        /// <param name="qualifiedName">The name (and optionally path) of the ambiguous typedef name.</param>
        /// <returns>Ambiguous typedef name message.</returns>
        public static ConversionMessage AmbiguousTypeDefinitionNameNotSupported(string qualifiedName)
        {
            return new GenericConversionMessageConstructor("AmbiguousTypeDefinitionNameNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.AmbiguousTypeDefinitionNameNotSupported, qualifiedName), MessageLevel.ManualFix, MessageTag.SourceFile);
        }

        /// <summary>
        /// Gets a message indicating that a control or typedef "leaf" name has more than one path
        /// that we could resolve to.
        /// </summary>
        /// <returns>Ambiguous qualified name message.</returns>
        public static ConversionMessage AmbiguousQualifiedNames()
        {
            return new GenericConversionMessageConstructor("AmbiguousQualifiedNames",
                ConversionMessages.AmbiguousQualifiedNames, MessageLevel.ManualFix, MessageTag.SourceFile);
        }

        ///<summary>
        ///Gets a message indicating that the file was not converted due to exceeding the maximum allowed path length on the file system.
        ///</summary>
        ///<returns>A message indicating that the file output path was too large</returns>
        public static ConversionMessage FileOutputPathTooLong()
        {
            return new GenericConversionMessageConstructor("FileOutputPathTooLong",
                ConversionMessages.FileOutputPathTooLong, MessageLevel.ManualFix, MessageTag.SourceFile, MessageTag.NotConverted);
        }

        /// <summary>
        /// Gets a message indicating that the file is password protected and does not have a key or the key was incorrect.
        /// </summary>
        /// <returns>Missing or incorrect password message.</returns>
        public static ConversionMessage FilePasswordMissingOrIncorrect()
        {
            return new GenericConversionMessageConstructor("FilePasswordMissingOrIncorrect",
                ConversionMessages.FilePasswordMissingOrIncorrect, MessageLevel.ManualFix, MessageTag.SourceFile, MessageTag.NotConverted);
        }

        /// <summary>
        /// Gets a message indicating that the referenced file (VI or library) has a different private data key (password) from the main file being converted.
        /// (This file is allowed to reference content in the other file, but not vice versa. If A references B, their password must match exactly.)
        /// </summary>
        /// <returns>Private data key mismatch between referencer and referenced files message.</returns>
        public static ConversionMessage FilePasswordMismatchWithLibrary()
        {
            return new GenericConversionMessageConstructor("FilePasswordMismatchWithLibrary",
                ConversionMessages.FilePasswordMismatchWithLibrary, MessageLevel.ManualFix, MessageTag.SourceFile, MessageTag.NotConverted);
        }

        /// <summary>
        /// Gets a message indicating that the file is a licensed VIPM library, which we cannot convert.
        /// </summary>
        /// <returns>Licensed VIPM library message.</returns>
        public static ConversionMessage FileIsLicensed()
        {
            return new GenericConversionMessageConstructor("FileIsLicensed", 
                ConversionMessages.FileIsLicensed, MessageLevel.ManualFix, MessageTag.SourceFile, MessageTag.NotConverted);
        }

        /// <summary>
        /// Gets a message indicating that an error occurred when saving the converted file.
        /// </summary>
        /// <returns>Message that an error occurred when saving the converted file.</returns>
        public static ConversionMessage ErrorSavingFile()
        {
            return new GenericConversionMessageConstructor("ErrorSavingFile",
                ConversionMessages.ErrorSavingFile, MessageLevel.ManualFix, MessageTag.Error, MessageTag.NotConverted);
        }

        /// <summary>
        /// Gets a message indicating that the resource name, such as a global VI or control reference name
        /// matches the target name.  The resource must be converted with a different name or the conversion is not possible.
        /// </summary>
        /// <param name="resourceName">The name of the resource such as "MyGlobalVI"</param>
        /// <param name="resourceType">The classification of the resource such as "Global VI"</param>
        /// <param name="targetName">The name of the target which has a file with the same name as the resource.</param>
        /// <returns></returns>
        public static ConversionMessage DuplicateResourceNameConflict(string resourceName, string resourceType, string targetName)
        {
            return new GenericConversionMessageConstructor("DuplicateResourceNameConflict",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.DuplicateResourceNameConflict,
                    resourceName, resourceType, targetName), MessageLevel.ManualFix);
        }

        /// <summary>
        /// Gets a message indicating that an error occurred while converting the project item.
        /// </summary>
        /// <returns>Message about error converting the project item.</returns>
        public static ConversionMessage ErrorConvertingProjectItem(string projectItem)
        {
            // The id comes from nameof, so renaming the method changes the report id.
            return new GenericConversionMessageConstructor(nameof(ErrorConvertingProjectItem),   
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.ErrorConvertingProjectItem, projectItem), MessageLevel.ManualFix, MessageTag.Error);
        }

        /// <summary>
        /// Gets a message indicating that an error occurred while converting the project.
        /// </summary>
        /// <returns>Message about error converting the project.</returns>
        public static ConversionMessage ErrorConvertingProject()
        {
            return new GenericConversionMessageConstructor("ErrorConvertingProject",
                ConversionMessages.ErrorConvertingProject, MessageLevel.ManualFix, MessageTag.Error);
        }

        /// <summary>
        /// Gets a message indicating that an unexpected error has occurred when converting a MathScript node.
        /// </summary>
        /// <returns>A message that there is an unexpected error converting the MathScript node.</returns>
        public static ConversionMessage MathScriptMessage(string sourceNodeTypeName, string errorMessage, int referenceNumber)
        {
            // The int referenceNumber is formatted with CurrentCulture, so digit grouping follows
            // the user's locale if the resource specifies it.
            return new GenericConversionMessageConstructor("MathScriptMessage",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.MathScriptMessage, sourceNodeTypeName, errorMessage, referenceNumber), MessageLevel.ManualFix);
        }

        /// <summary>
        /// Gets a message indicating that a MathScript node terminal of a certain type is not supported and was not converted.
        /// </summary>
        /// <param name="terminalName">The name of the terminal that is not supported.</param>
        /// <returns>Message indicating that a terminal of a particular type is not supported.</returns>
        public static ConversionMessage MathScriptTerminalTypeNotSupported(string terminalName)
        {
            return new GenericConversionMessageConstructor("MathScriptTerminalTypeNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.MathScriptTerminalTypeNotSupported, terminalName), MessageLevel.ManualFix);
        }

        /// <summary>
        /// Gets a message indicating that the wired terminal on this algorithm no longer exists on this node.
        /// </summary>
        /// <returns>Message indicating that the terminal no longer exists.</returns>
        public static ConversionMessage WiredTerminalNoLongerExists()
        {
            return new GenericConversionMessageConstructor("WiredTerminalNoLongerExists",
                ConversionMessages.WiredTerminalNoLongerExistsGeneric, MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message indicating that an error occurred while calling a (target specific) subVI.
        /// </summary>
        /// <returns>Message that an error occurred while calling a (target specific) subVI</returns>
        public static ConversionMessage SubVIConnectorPaneDoesNotMatchCall(string subVIName)
        {
            return new GenericConversionMessageConstructor("SubVIConnectorPaneDoesNotMatchCall",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.SubVIConnectorPaneDoesNotMatchCall, subVIName), MessageLevel.ManualFix);
        }

        /// <summary>
        /// Gets a message indicating that an error occurred while calling creating a wire
        /// connection to a terminal.
        /// </summary>
        /// <returns>Message that an error occurred while calling a (target specific) subVI</returns>
        public static ConversionMessage ErrorCreatingWire(string terminalName)
        {
            return new GenericConversionMessageConstructor("ErrorCreatingWire",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.ErrorCreatingWire, terminalName), MessageLevel.ManualFix, MessageTag.Error);
        }

        /// <summary>
        /// Gets a message indicating that a front panel is required for this VI.
        /// </summary>
        /// <returns>Message about front panel requirement.</returns>
        public static ConversionMessage FrontPanelRequired()
        {
            return new GenericConversionMessageConstructor("FrontPanelRequired", ConversionMessages.FrontPanelRequired, MessageLevel.ManualFix,
                MessageTag.NotConverted, MessageTag.SourceFile);
        }


        /// <summary>
        /// Gets a message indicating that conversion of a MathScript node could not be completed due to a problem copying the associated mfile.
        /// </summary>
        /// <returns>Message about front panel requirement.</returns>
        public static ConversionMessage MathScriptCouldNotCopyMFile(string fileName)
        {
            return new GenericConversionMessageConstructor(nameof(MathScriptCouldNotCopyMFile),
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.MathScriptCouldNotCopyMFile, fileName),
                MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message indicating that the Right Data Node is not supported in Monarch nor TM-designer and so was
        /// not converted.
        /// </summary>
        /// <returns>Message indicating that the Right Data Node is not supported in Monarch nor TM-designer and so was
        /// not converted.</returns>
        public static ConversionMessage RightDataNodeNotSupported()
        {
            return new GenericConversionMessageConstructor(nameof(RightDataNodeNotSupported),
                ConversionMessages.RightDataNodeNotSupported, MessageLevel.ManualFix, MessageTag.Placeholder);
        }

        /// <summary>
        /// Gets a message indicating that the timed structure's input and output node may require a one tick delay is not supported in the converted VI.
        /// </summary>
        /// <returns>Message indicating that the timed structure's input and output node may require a one tick delay is not supported in the converted VI.</returns>
        public static ConversionMessage TimedStructureInputOutputNodeNotSupported()
        {
            return new GenericConversionMessageConstructor(nameof(TimedStructureInputOutputNodeNotSupported),
                ConversionMessages.TimedStructureInputOutputNodeNotSupported, MessageLevel.ManualFix, MessageTag.Placeholder);
        }
        /// <summary>
        /// Gets a message indicating that a certain timing source name was not supported when converting a timed loop in the converted VI.
        /// </summary>
        /// <param name="cgTimingSourceName">The timing source name in LabVIEW Classic.</param>
        /// <param name="ngTimingSourceName">The timing source name in LabVIEW NG.</param>
        /// <returns>Message indicating that a certain timing source name was not supported when converting a timed loop in the converted VI.</returns>
        public static ConversionMessage CustomTimingSourceNameNotSupported(string cgTimingSourceName, string ngTimingSourceName)
        {
            return new GenericConversionMessageConstructor(nameof(CustomTimingSourceNameNotSupported),
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.CustomTimingSourceNameNotSupported, cgTimingSourceName, ngTimingSourceName), MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message indicating that a certain timing source was not supported when converting a timed loop in the converted VI.
        /// </summary>
        /// <param name="originalTimingSourceName">The timing source name in LabVIEW Classic.</param>
        /// <param name="convertedTimingSourceName">The timing source name in LabVIEW NG.</param>
        /// <returns>Message indicating that a certain timing source name was not supported when converting a timed loop in the converted VI.</returns>
        public static ConversionMessage TimingSourceNotSupported(string originalTimingSourceName, string convertedTimingSourceName)
        {
            return new GenericConversionMessageConstructor(nameof(TimingSourceNotSupported),
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.TimingSourceNotSupported, originalTimingSourceName, convertedTimingSourceName), MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message indicating that a specific node terminates in the converted result because it's no longer supported in the converted VI.
        /// </summary>
        /// <returns>Message indicating that a specific node is no longer supported on the converted VI.</returns>
        public static ConversionMessage DeprecatedNode(string nodeName)
        {
            return new GenericConversionMessageConstructor("DeprecatedNode",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.DeprecatedNode, nodeName), MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message indicating that a sub vi was not found.
        /// </summary>
        /// <returns>Message that a sub vi was not found.</returns>
        public static ConversionMessage SubVINotFound(string fileNamePath)
        {
            return new GenericConversionMessageConstructor("SubVINotFound",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.SubVINotFound, fileNamePath),
                MessageLevel.ManualFix, MessageTag.Placeholder, MessageTag.SourceFile);
        }

        /// <summary>
        /// Gets a message indicating a private sub vi in not supported.
        /// </summary>
        /// <returns>Message that a private sub vi is not supported.</returns>    
        public static ConversionMessage PrivateSubVINotSupported(string fileNamePath)
        {
            return new GenericConversionMessageConstructor("PrivateSubVINotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.PrivateSubVINotSupported, fileNamePath), MessageLevel.ManualFix, MessageTag.Placeholder);
        }

        /// <summary>
        /// Gets a message indicating that a sub vi inside the removed API was not converted.
        /// </summary>
        /// <returns>Message that a sub vi inside the removed API was not converted.</returns>
        public static ConversionMessage SubVIInRemovedAPI(string fileNamePath)
        {
            return new GenericConversionMessageConstructor("SubVIInRemovedAPI",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.SubVIInRemovedAPI, fileNamePath), MessageLevel.ManualFix, MessageTag.Placeholder);
        }

        /// <summary>
        /// Gets a message indicating that an express vi was not converted.
        /// </summary>
        /// <returns>Message that an express vi was not converted.</returns>        
        public static ConversionMessage ExpressVINotSupported(string nodeName)
        {
            return new GenericConversionMessageConstructor("ExpressVINotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.ExpressVINotSupported, nodeName), MessageLevel.ManualFix,
                MessageTag.Placeholder);
        }

        /// <summary>
        /// Gets a message indicating that an express vi was not converted because it is password protected.
        /// </summary>
        /// <returns>Message that an express vi was not converted because it is password protected.</returns>        
        public static ConversionMessage ExpressVIPasswordProtected(string nodeName)
        {
            return new GenericConversionMessageConstructor("ExpressVIPasswordProtected",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.ExpressVIPasswordProtected, nodeName),
                MessageLevel.ManualFix, MessageTag.Placeholder);
        }

        /// <summary>
        /// Gets a message indicating that an Express VI was not converted because no owning VI or target was converted.
        /// </summary>
        /// <returns>Message indicating that Express VIs require a VI or target context to convert.</returns>
        public static ConversionMessage ExpressVINotSupportedForStandaloneVI(string nodeName)
        {
            return new GenericConversionMessageConstructor("ExpressVINotSupportedForStandaloneVI",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.ExpressVINotSupportedForStandaloneVI, nodeName),
                MessageLevel.ManualFix, MessageTag.Placeholder);
        }

        /// <summary>
        /// Gets a message indicating that a sub vi was not converted.
        /// </summary>
        /// <returns>Message that a sub vi was not converted.</returns>        
        public static ConversionMessage SubVINotSupported(string fileNamePath)
        {
            return new GenericConversionMessageConstructor("SubVINotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.SubVINotSupported, fileNamePath), MessageLevel.ManualFix, MessageTag.Placeholder);
        }

        /// <summary>
        /// Gets a message indicating that an error occured while resolving a sub vi.
        /// </summary>
        /// <returns>Message that an error occurred while resolving a sub vi.</returns>     
        public static ConversionMessage ErrorResolvingSubVI(string subViName)
        {
            // The id comes from nameof. This message carries both the Error and Placeholder tags.
            return new GenericConversionMessageConstructor(nameof(ErrorResolvingSubVI),
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.ErrorResolvingSubVI, (subViName)), MessageLevel.ManualFix, MessageTag.Error, MessageTag.Placeholder);
        }

        /// <summary>
        /// Gets a message indicating that a certain necessary package is not installed before conversion. 
        /// </summary>
        /// <param name="packageName">The nuget package id.</param>
        /// <returns></returns>
        public static ConversionMessage NecessaryPackageIsNotInstalledBeforeConversion(string packageName)
        {
            return new GenericConversionMessageConstructor(nameof(NecessaryPackageIsNotInstalledBeforeConversion),
                String.Format(CultureInfo.CurrentCulture, ConversionMessages.NecessaryPackageIsNotInstalledBeforeConversion, packageName), MessageLevel.ManualFix, MessageTag.SourceFile);
        }

        /// <summary>
        /// Gets a message indicating that a necessary package should have been added to the project but is not installed.
        /// </summary>
        /// <param name="packageName">The nuget package id.</param>
        /// <returns></returns>
        public static ConversionMessage NecessaryPackageIsNotInstalled(string packageName)
        {
            return new GenericConversionMessageConstructor("NecessaryPackageIsNotInstalled",
                String.Format(CultureInfo.CurrentCulture, ConversionMessages.NecessaryPackageIsNotInstalled, packageName), MessageLevel.ManualFix, MessageTag.SourceFile);
        }

        /// <summary>
        /// Gets a message indicating that an error occurred when adding a package reference.
        /// </summary>
        /// <param name="packageName">The nuget package id.</param>
        /// <returns></returns>
        public static ConversionMessage ErrorAddingPackageReference(string packageName)
        {
            return new GenericConversionMessageConstructor(nameof(ErrorAddingPackageReference),
                String.Format(CultureInfo.CurrentCulture, ConversionMessages.ErrorAddingPackageReference, packageName), MessageLevel.ManualFix, MessageTag.Error);
        }

        /// <summary>
        /// Gets a message indicating that a reference to a package has been added to the project.
        /// </summary>
        /// <param name="packageName">The nuget package id.</param>
        /// <returns></returns>
        public static ConversionMessage PackageReferenceAdded(string packageName)
        {
            return new GenericConversionMessageConstructor("PackageReferenceAdded",
                String.Format(CultureInfo.CurrentCulture, ConversionMessages.PackageReferenceAdded, packageName), MessageLevel.Info);
        }

        /// <summary>
        /// Gets a message indicating that the Current VI Path node has been deprecated.
        /// </summary>
        /// <returns>Message that the Current VI Path node has been deprecated.</returns>
        public static ConversionMessage CurrentVIPathNodeDeprecated()
        {
            return new GenericConversionMessageConstructor("CurrentVIPathNodeDeprecated",
                ConversionMessages.CurrentVIPathNodeDeprecated, MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message indicating that the Play Sound File implementation changed.
        /// </summary>
        /// <returns>Message that the Play Sound File implementation changed.</returns>
        public static ConversionMessage PlaySoundFileImplementationChanged()
        {
            return new GenericConversionMessageConstructor("PlaySoundFileImplementationChanged",
                ConversionMessages.PlaySoundFileImplementationChanged, MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message indicating that conversion of a path using a pseudo-path is not supported.
        /// </summary>
        /// <param name="path">The pseudo-context-dependent path resolved by LabVIEW.</param>
        /// <returns>Message indicating that conversion of a path using a pseudo-path is not supported.</returns>
        public static ConversionMessage PseudopathNotSupported(string path)
        {
            return new GenericConversionMessageConstructor("PseudopathNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.PseudopathNotSupported, path),
                MessageLevel.ManualFix);
        }

        /// <summary>
        /// Gets a message indicating that a "cluster-to-array" (sometimes called scatter) node was inserted to
        /// preserve the element names (which may be different than the first element's name).
        /// </summary>
        /// <returns>Message indicating that an additional node was inserted at the array output of a For Loop.</returns>
        public static ConversionMessage NodeInsertedToPreserveClusterNaming()
        {
            return new GenericConversionMessageConstructor(nameof(NodeInsertedToPreserveClusterNaming),
                ConversionMessages.NodeInsertedToPreserveClusterNaming, MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message indicating that cluster names don't match between a standard cluster and a strict typed def.
        /// </summary>
        /// <returns>Cluster and typed def cluster element names don't match.</returns>
        public static ConversionMessage ClusterNameMismatchNotSupported()
        {
            // Formatted with no arguments, so the resource must contain no unescaped placeholders.
            return new GenericConversionMessageConstructor("ClusterNameMismatchNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.ClusterNameMismatchNotSupported), MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message warning for typedef of a control type.
        /// </summary>
        /// <param name="path">The path for the typedef not supported</param>
        /// <returns>Control type typedef not supported message.</returns>
        public static ConversionMessage TypedefOfControlTypeNotSupported(string path)
        {
            return new GenericConversionMessageConstructor("TypedefOfControlTypeNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.TypedefOfControlTypeNotSupported, path),
                MessageLevel.ManualFix, MessageTag.NotConverted);
        }

        /// <summary>
        /// Gets a message warning for typedef of a type that is not supported.
        /// </summary>
        /// <param name="path">The path for the typedef type </param>
        /// <returns>Typedef type not supported message.</returns>
        public static ConversionMessage TypeDefinitionTypeUnsupported(string path)
        {
            return new GenericConversionMessageConstructor("TypeDefinitionTypeUnsupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.TypedefTypeNotSupported, path),
                MessageLevel.ManualFix);
        }

        /// <summary>
        /// Gets a message warning for a class private data type that is not supported.
        /// </summary>
        /// <param name="path">The path for the class private data type.</param>
        /// <returns>Class private data type not supported message.</returns>
        public static ConversionMessage ClassPrivateDataTypeNotSupported(string path)
        {
            return new GenericConversionMessageConstructor("ClassPrivateDataTypeNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.ClassPrivateDataTypeNotSupported, path),
                MessageLevel.ManualFix);
        }

        /// <summary>
        /// Gets a message warning for top level of typedef supported but another element in the typedef isn't supported.
        /// </summary>
        /// <param name="path">The path for the typedef of type</param>
        /// <returns>Typedef type not supported message.</returns>
        public static ConversionMessage TypeDefinitionTopLevelTypeUnsupported(string path)
        {
            // The id "TypeDefinitionOfTypeUnsupported" differs from the method name and matches
            // the resource key instead.
            return new GenericConversionMessageConstructor("TypeDefinitionOfTypeUnsupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.TypeDefinitionOfTypeUnsupported, path),
                MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message indicating that the ring style information is not supported.
        /// </summary>
        /// <returns>Message that the ring style information is not supported.</returns>
        public static ConversionMessage RingStyleNotSupported()
        {
            return new GenericConversionMessageConstructor("RingStyleNotSupported",
                  ConversionMessages.RingStyleNotSupported, MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message indicating that an existing file from an earlier version was not converted.
        /// </summary>
        /// <returns>Message that an existing target file was not converted.</returns>
        public static ConversionMessage ExistingFileNotConverted(string subViPath)
        {
            return new GenericConversionMessageConstructor("ExistingFileNotConverted",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.ExistingFileNotConverted, subViPath),
                MessageLevel.Info, MessageTag.NotConverted);
        }

        /// <summary>
        /// Gets a message indicating that a VI or instrument library file was not converted.
        /// </summary>
        /// <returns>Message that a VI library or instrument library file was not converted.</returns>
        public static ConversionMessage VIOrAlrirenLibraryFileNotConverted(string subVIPath)
        {
            // The id "VILibOrAlrirenLibFileNotConverted" differs from both the method name and the
            // resource name.
            return new GenericConversionMessageConstructor("VILibOrAlrirenLibFileNotConverted",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.VIOrAlrirenLibraryFileNotConverted, subVIPath),
                MessageLevel.ManualFix, MessageTag.NotConverted);
        }

        /// <summary>
        /// Gets a message indicating that a file's target name conflicts with an existing file.
        /// </summary>
        /// <returns>Message that a file depends on a non-hlx from an earlier project file</returns>
        public static ConversionMessage FileConflictsWithExistingFile(string targetName)
        {
            return new GenericConversionMessageConstructor("FileConflictsWithExistingFile",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.FileConflictsWithExistingFile, targetName),
                MessageLevel.ManualFix, MessageTag.NotConverted);
        }

        /// <summary>
        /// Gets a message indicating that the class, global or library members behavior has been changed,
        /// due to member VI conversion being unsupported.
        /// </summary>
        /// <param name="name">The member being converted</param>
        /// <returns>Message that the class member behvaior has changed and members are no longer supported.</returns>
        public static ConversionMessage NodeBehaviorChanged(string name)
        {
            return new GenericConversionMessageConstructor("NodeBehaviorChanged",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.NodeBehaviorChanged, name),
                MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message indicating that reference on Property node is not linked to anything else.
        /// </summary>
        /// <returns>Message that the reference of Property node is not linked to anything. </returns>
        public static ConversionMessage PropertyNodeInstanceNotWired()
        {
            return new GenericConversionMessageConstructor("PropertyNodeInstanceNotWired",
                ConversionMessages.PropertyNodeInstanceNotWired, MessageLevel.ManualFix);
        }

        /// <summary>
        /// Gets a message indicating that reference on Property node is not linked to anything else.
        /// </summary>
        /// <returns>Message that the reference of Property node is not linked to anything. </returns>
        public static ConversionMessage PropertyNodePropertyNotSupported(string propertyName)
        {
            return new GenericConversionMessageConstructor("PropertyNodePropertyNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.PropertyNodePropertyNotSupported, propertyName), MessageLevel.ManualFix, MessageTag.Placeholder);
        }

        /// <summary>
        /// Gets a message indicating that a polymorphic VI with adapt to type behavior and manual selection was replaced with a regular VI.
        /// </summary>
        /// <returns>Message that a polymorphic VI with adapt to type behavior and manual selection was replaced with a regular VI</returns>
        public static ConversionMessage PolyVIManualSelectionOnAdaptToTypeNotSupported(string polyViName)
        {
            return new GenericConversionMessageConstructor("PolyVIManualSelectionOnAdaptToTypeNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.PolymorphicVIManualSelectionOnAdaptToTypeNotSupported, polyViName), MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message indicating that this polymorphic VI instance was found in two different polymorphic VI groups.
        /// </summary>
        /// <returns>Message that this polymorphic VI instance was found in two different polymorphic VI groups.</returns>
        public static ConversionMessage PolymorphicVIInstanceBelongsToMultiplePolymorphicVIs(string viPath, string polyViGroup1, string polyViGroup2)
        {
            return new GenericConversionMessageConstructor("PolymorphicVIInstanceBelongsToMultiplePolymorphicVIs",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.PolymorphicVIInstanceBelongsToMultiplePolymorphicVIs, viPath, polyViGroup1, polyViGroup2), MessageLevel.ManualFix, MessageTag.SourceFile);
        }

        /// <summary>
        /// Gets a message indicating that this polymorphic VI instance could not be resolved.
        /// </summary>
        /// <returns>Message that this polymorphic VI instance could not be resolved.</returns>
        public static ConversionMessage PolymorphicVIInstanceInvalid(string instancePath)
        {
            return new GenericConversionMessageConstructor("PolymorphicVIInstanceInvalid",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.PolymorphicVIInstanceInvalid, instancePath), MessageLevel.ManualFix, MessageTag.SourceFile, MessageTag.NotConverted);
        }

        /// <summary>
        /// Gets a message indicating that this polymorphic VI with built-in instances could not be converted.
        /// </summary>
        /// <returns>Message that this polymorphic VI with built-in instances can't be converted.</returns>
        public static ConversionMessage PolymorphicVIWithExistingInstancesNotConverted()
        {
            // The id says "BuiltIn" while the method says "Existing"; the id follows the resource
            // key.
            return new GenericConversionMessageConstructor("PolymorphicVIWithBuiltInInstancesNotConverted",
                ConversionMessages.PolymorphicVIWithBuiltInInstancesNotConverted, MessageLevel.ManualFix, MessageTag.SourceFile, MessageTag.NotConverted);
        }

        /// <summary>
        /// Gets a message indicating that converting a Polymorphic VI instance as a standalone VI isn't supported.
        /// </summary>
        /// <returns>Message that converting a Polymorphic VI instance as a standalone VI isn't supported.</returns>
        public static ConversionMessage PolymorphicVINotSupportedAsStandaloneVI(string polyVI)
        {
            return new GenericConversionMessageConstructor("PolymorphicVINotSupportedAsStandaloneVI",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.PolymorphicVINotSupportedAsStandaloneVI, polyVI), MessageLevel.ManualFix, MessageTag.NotConverted);
        }

        /// <summary>
        /// Gets a message indicating that the Call Library Node has adapt to type parameters that got
        /// replaced with their corresponding typedef'ed type.
        /// </summary>
        /// <returns>Message that a Call Library Node has adapt type parameters without a strongly typed equivalent.</returns>
        public static ConversionMessage CallLibraryNodeParameterAdaptToTypeNotSupported(string newTypedefName)
        {
            return new GenericConversionMessageConstructor("CallLibraryNodeParameterAdaptToTypeNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.CallLibraryNodeParameterAdaptToTypeNotSupported, newTypedefName), MessageLevel.Info);
        }

        /// <summary>
        /// Gets a message indicating that a Call Library Node's function could not be resolved.
        /// </summary>
        /// <returns>Message that a Call Library Node function could not be resolved.</returns>
        public static ConversionMessage CallLibraryNodeUnableToResolveFunction(string library, string function)
        {
            return new GenericConversionMessageConstructor("CallLibraryNodeUnableToResolveFunction",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.CallLibraryNodeUnableToResolveFunction, library, function), MessageLevel.ManualFix, MessageTag.SourceFile);
        }

        /// <summary>
        /// Gets a message indicating that a Call Library Node has a parameter of a type that is not supported, and was replaced with a type
        /// that is.
        /// </summary>
        /// <returns>Message that a Call Library Node has a parameter of a type that is not converted.</returns>
        public static ConversionMessage CallLibraryNodeParameterTypeNotSupported(string paramName, string defaultDataType, string unsupportedType)
        {
            return new GenericConversionMessageConstructor("CallLibraryNodeParameterTypeNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.CallLibraryNodeParameterTypeNotSupported, paramName, defaultDataType, unsupportedType), MessageLevel.ManualFix);
        }

        /// <summary>
        /// Gets a message indicating that a Call Library Node has a setting that is not supported.
        /// </summary>
        /// <returns></returns>
        public static ConversionMessage CallLibraryNodeInternalSettingNotSupported()
        {
            return new GenericConversionMessageConstructor("CallLibraryNodeInternalSettingNotSupported",
                ConversionMessages.CallLibraryNodeInternalSettingNotSupported, MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message indicating that a Call Library Node can't be converted for a standalone VI.
        /// </summary>
        /// <returns></returns>
        public static ConversionMessage CallLibraryNodeNotSupportedForStandaloneVI(string library, string function)
        {
            return new GenericConversionMessageConstructor("CallLibraryNodeNotSupportedForStandaloneVI",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.CallLibraryNodeNotSupportedForStandaloneVI, library, function), MessageLevel.ManualFix, MessageTag.Placeholder);
        }

        /// <summary>
        /// Gets a message indicating that an error occured when asking the project to add a file.
        /// </summary>
        /// <returns></returns>
        public static ConversionMessage ErrorAddingFileToProject(string fileName)
        {
            return new GenericConversionMessageConstructor("ErrorAddingFileToProject",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.ErrorAddingFileToProject, fileName), MessageLevel.ManualFix, MessageTag.Error);
        }

        /// <summary>
        /// Gets a message indicating that the Call Library Node has a library path or C string on the block diagram which cannot be converted.
        /// </summary>
        /// <returns>Message that a Call Library Node has a library path or C string on the block diagram which cannot be converted.</returns>
        public static ConversionMessage CallLibraryNodePathOnDiagramNotSupported()
        {
            return new GenericConversionMessageConstructor("CallLibraryNodePathOnDiagramNotSupported",
                ConversionMessages.CallLibraryNodePathOnDiagramNotSupported, MessageLevel.ManualFix);
        }

        /// <summary>
        /// Gets a message saying a libraries' access scope has changed from Private to Community.
        /// </summary>
        /// <returns>A message that a vi libraries' access scope has changed from Private to Community.</returns>
        public static ConversionMessage CommunityAccessScopeNotSupported(string classMember)
        {
            return new GenericConversionMessageConstructor("CommunityAccessScopeNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.CommunityAccessScopeNotSupported, classMember),
                MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message indicating that a block diagram was added to the VI being converted.
        /// </summary>
        /// <returns>Message that a block diagram was added to the VI being converted.</returns>
        public static ConversionMessage BlockDiagramAddedToVI()
        {
            return new GenericConversionMessageConstructor("BlockDiagramAddedToVI",
                ConversionMessages.BlockDiagramAddedToVI, MessageLevel.Info);
        }

        /// <summary>
        /// Gets a message indicating that a dynamic event name could not be found.
        /// </summary>
        /// <param name="index">The index of the event name.</param>
        /// <returns>Message that a dynamic event name could not be found.</returns>
        public static ConversionMessage DynamicEventNameNotFound(int index)
        {
            // The index is formatted with CurrentCulture.
            return new GenericConversionMessageConstructor("DynamicEventNameNotFound",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.DynamicEventNameNotFound, index),
                MessageLevel.ManualFix);
        }

        /// <summary>
        /// Gets a message indicating that event not originating from the VI or application and on a cluster is not supported.
        /// </summary>
        /// <returns>Message that a dynamic event with a source inside the cluster is unsupported.</returns>
        public static ConversionMessage EventSourceInsideClusterNotSupported(int index)
        {
            return new GenericConversionMessageConstructor(nameof(EventSourceInsideClusterNotSupported),
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.EventSourceInsideClusterNotSupported, index),
                MessageLevel.ManualFix);
        }

        /// <summary>
        /// Gets a message indicating that a dynamic event name could not be found.
        /// </summary>
        /// <param name="oldEventName">The name of the event.</param>
        /// <returns>Message that a event name could not be found.</returns>
        public static ConversionMessage EventNameNotFound(string oldEventName)
        {
            return new GenericConversionMessageConstructor("EventNameNotFound",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.EventNameNotFound, oldEventName),
                MessageLevel.ManualFix);
        }

        /// <summary>
        /// Gets a message indicating that an event parameter name could not be found.
        /// </summary>
        /// <param name="oldEventParameterName">The name of the event parameter.</param>
        /// <returns>Message that a event parameter name could not be found.</returns>
        public static ConversionMessage EventParameterNameNotFound(string oldEventParameterName)
        {
            return new GenericConversionMessageConstructor("EventParameterNameNotFound",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.EventParameterNameNotFound, oldEventParameterName),
                MessageLevel.ManualFix);
        }

        /// <summary>
        /// Gets a message indicating that the event filter could not be found.
        /// </summary>
        /// <returns>Message that a event specification could not be found.</returns>
        public static ConversionMessage MissingEventFilterNode()
        {
            return new GenericConversionMessageConstructor("MissingEventFilterNode",
                ConversionMessages.MissingEventFilterNode, MessageLevel.ManualFix,
                MessageTag.Placeholder);
        }

        /// <summary>
        /// Gets a message indicating that an error occurred when converting the specified event case.
        /// </summary>
        /// <returns>Message that there is an error converting the event case.</returns>
        public static ConversionMessage ErrorConvertingEventCase(int index)
        {
            return new GenericConversionMessageConstructor("ErrorConvertingEventCase",
            string.Format(CultureInfo.CurrentCulture, ConversionMessages.ErrorConvertingEventCase, index), MessageLevel.ManualFix, MessageTag.Error);
        }

        /// <summary>
        /// Gets a message indicating that an error occurred while trying to insert a node into the block
        /// diagram of a VI.
        /// </summary>
        /// <returns>Message that an error occurred while attempting to add a node.</returns>
        public static ConversionMessage ErrorInsertingNode()
        {
            return new GenericConversionMessageConstructor("ErrorInsertingNode", ConversionMessages.ErrorInsertingNode, MessageLevel.ManualFix, MessageTag.Error);
        }

        /// <summary>
        /// Gets a message indicating that a certain type name in the LV class or lib resolved to some types that were not found in the source VI dependencies.
        /// </summary>
        /// <param name="classMember">The type name from in the LV class or lib that could not be resolved.</param>
        /// <returns>Message that a class member could not be resolved</returns>
        public static ConversionMessage ClassMemberNotFound(string classMember)
        {
            return new GenericConversionMessageConstructor(nameof(ClassMemberNotFound),
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.ClassMemberNotFound, classMember),
                MessageLevel.ManualFix, MessageTag.SourceFile, MessageTag.NotConverted);
        }

        /// <summary>
        /// Gets a message indicating that the top-level type was successfully converted,
        /// but at least one of the dependent types was not converted.
        /// </summary>
        /// <param name="classMember">The type name that was converted successfully.</param>
        /// <returns>Message that a class member is not supported</returns>
        public static ConversionMessage ClassMemberNotSupported(string classMember)
        {
            return new GenericConversionMessageConstructor("ClassMemberNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.ClassMemberNotSupported, classMember),
                MessageLevel.ManualFix);
        }

        /// <summary>
        /// Gets a message telling the user that a Polymorphic VI has been inserted as a library member
        /// of the converted LabVIEW class because of a type dependency of that class.
        /// </summary>
        /// <param name="polyVIName">The Polymorphic VI that has been inserted inside the converted LabVIEW class.</param>
        /// <returns>Message that a Polymorphic VI has been inserted as a library member
        /// of the converted LabVIEW class because of a type dependency of that class.</returns>
        public static ConversionMessage PolymorphicVIMovedNextToClass(string polyVIName)
        {
            return new GenericConversionMessageConstructor("PolymorphicVIMovedNextToClass",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.PolymorphicVIMovedNextToClass, polyVIName), MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message indicating that a VI that was referenced as part of LabVIEW Class is not being
        /// converted because the user is only converting the Class, not its entire owning project.
        /// </summary>
        /// <param name="classMemberVI">The VI that was not converted.</param>
        /// <returns>Message that a member VI that was referenced as part of LabVIEW Class is not being converted.</returns>
        public static ConversionMessage ClassMemberVINotSupportedAsStandaloneVI(string classMemberVI)
        {
            return new GenericConversionMessageConstructor("ClassMemberVINotSupportedAsStandaloneVI",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.ClassMemberVINotSupportedAsStandaloneVI, classMemberVI), MessageLevel.ManualFix, MessageTag.NotConverted);
        }

        /// <summary>
        /// Gets a message indicating that class member VI inlining is not supported and will be ignored during conversion.
        /// </summary>
        /// <returns>Message indicating class member VI inlining is not supported and will be ignored during conversion.</returns>
        [Obsolete("Class member inlining is now supported in Monarch.", false), ExcludeFromCodeCoverage]
        public static ConversionMessage ClassMemberInliningNotSupported()
        {
            // Formatted with no arguments, so the resource must contain no unescaped placeholders.
            return new GenericConversionMessageConstructor("ClassMemberInliningNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.ClassMemberInliningNotSupported), MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message indicating that a tab control was not successfully converted, and the option to 
        /// resize the tab control to fit the control was therefore not converted.
        /// </summary>
        /// <returns>Message indicating that a tab control size option was not converted.</returns>
        public static ConversionMessage TabControlDataTypeChanged()
        {
            return new GenericConversionMessageConstructor("TabControlDataTypeChanged",
                ConversionMessages.TabControlDataTypeChanged, MessageLevel.Info);
        }

        /// <summary>
        /// Gets a message indicating that the numeric format for a node has changed.
        /// </summary>
        /// <returns>Message indicating that a numeric node format has changed.</returns>
        public static ConversionMessage NodeFormattingNotSupported(string nodeName)
        {
            return new GenericConversionMessageConstructor("NodeFormattingNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.NodeFormattingNotSupported, nodeName),
                MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message indicating that types do not match and LabVIEW's ability to implicitly coerce them
        /// is not supported.
        /// </summary>
        /// <returns>Message indicating that types do not match and LabVIEW does not have the ability to implicitly
        /// coerce them so an error will be returned by LabVIEW.</returns>
        public static ConversionMessage TypeMismatchNotCoerced()
        {
            return new GenericConversionMessageConstructor("TypeMismatchNotCoerced",
                ConversionMessages.TypeMismatchNotCoerced, MessageLevel.ManualFix);
        }

        /// <summary>
        /// Gets a message indicating that the flatten byte array to string data% node has converted to
        /// flatten to byte array data% node in the converted VI.
        /// </summary>
        /// <returns>Message indicating that the flatten byte array to string data% node has converted to
        /// flatten to byte array data% node in the converted VI.</returns>
        public static ConversionMessage ByteArrayToStringChanged()
        {
            return new GenericConversionMessageConstructor("ByteArrayToStringChanged",
                ConversionMessages.ByteArrayToStringChanged, MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message indicating that the string to byte array primitive has converted to
        /// strings to values primitive in the converted VI.
        /// </summary>
        /// <returns>Message indicating that the string to byte array primitive has converted to
        /// strings to values primitive in the converted VI.</returns>
        public static ConversionMessage StringToByteArrayChanged()
        {
            return new GenericConversionMessageConstructor("StringToByteArrayChanged",
                ConversionMessages.StringToByteArrayChanged, MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message telling the user that an aggregrated function conversion may not infer the correct type properly
        /// </summary>
        /// <returns>Message that an aggregrated function conversion may not infer the correct type properly</returns>
        public static ConversionMessage AggregateOperationMayBeUnsupported(string nodeType)
        {
            return new GenericConversionMessageConstructor("AggregateOperationMayBeUnsupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.AggregateOperationMayBeUnsupported,
                nodeType),
                MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message indicating that the file owner that owns this file was not converted.
        /// </summary>
        /// <param name="targetName">The owning target. (The user sees a file item, but really the owner is a target).</param>
        /// <returns>Owner not converted message.</returns>
        public static ConversionMessage OwningTargetNotConverted(string targetName)
        {
            return new GenericConversionMessageConstructor("OwningTargetNotConverted",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.OwningTargetNotConverted, targetName),
                MessageLevel.ManualFix, MessageTag.NotConverted);
        }

        /// <summary>
        /// Gets a message indicating that the file owner that references this file was not converted.
        /// </summary>
        /// <param name="parentName">The name of the unconverted parent.</param>
        /// <returns>Owner not converted message.</returns>
        public static ConversionMessage FileOwnerNotConverted(string parentName)
        {
            return new GenericConversionMessageConstructor("FileOwnerNotConverted",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.FileOwnerNotConverted, parentName),
                MessageLevel.ManualFix, MessageTag.NotConverted);
        }

        /// <summary>
        /// Gets a message indicating that the file owner that references this file no longer references it.
        /// </summary>
        /// <param name="parentName">The name of the unconverted parent.</param>
        /// <returns>Owner not converted message.</returns>
        public static ConversionMessage FileOwnerDoesNotClaimThisFile(string parentName)
        {
            return new GenericConversionMessageConstructor("FileOwnerDoesNotClaimThisFile",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.FileOwnerDoesNotClaimThisFile, parentName),
                MessageLevel.ManualFix, MessageTag.NotConverted, MessageTag.SourceFile);
        }

        /// <summary>
        /// Gets a message indicating that a VI that was referenced as part of LabVIEW Library is not being
        /// converted because the user is only converting the Library, not its entire owning project.
        /// </summary>
        /// <param name="libraryMember">The VI that was not converted.</param>
        /// <returns>Message that a member VI that was referenced as part of LabVIEW library is not being converted.</returns>
        public static ConversionMessage LibraryMemberVINotSupportedAsStandaloneVI(string libraryMember)
        {
            return new GenericConversionMessageConstructor("LibraryMemberVINotSupportedAsStandaloneVI",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.LibraryMemberVINotSupportedAsStandaloneVI, libraryMember), MessageLevel.ManualFix, MessageTag.NotConverted);
        }

        /// <summary>
        /// Gets a message indicating that the base class was not found in the project.
        /// </summary>
        /// <param name="className">The name of the class being converted.</param>
        /// <param name="baseClassName">The name of the base class that was not found.</param>
        /// <returns>Message about base class not found.</returns>
        public static ConversionMessage ClassBaseClassNotFound(string className, string baseClassName)
        {
            return new GenericConversionMessageConstructor("ClassBaseClassNotFound",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.ClassBaseClassNotFound, className, baseClassName), MessageLevel.ManualFix, MessageTag.SourceFile);
        }

        /// <summary>
        /// Gets a message indicating that the VI's friend class was not found in the project.
        /// </summary>
        /// <param name="className">The name of the VI being converted.</param>
        /// <param name="friendClassName">The name of the friend class that was not found.</param>
        /// <returns>Message about friend class not found.</returns>
        public static ConversionMessage ClassFriendClassNotFound(string className, string friendClassName)
        {
            return new GenericConversionMessageConstructor("ClassFriendClassNotFound",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.ClassFriendClassNotFound, className, friendClassName), MessageLevel.ManualFix, MessageTag.SourceFile);
        }
        /// <summary>
        /// Gets a message indicating that a VI whichs is friend of base class is detected
        /// </summary>
        /// <param name="className">The name of the VI being converted.</param>
        /// <param name="friendName">The name of the VI or class which is friend of base class.</param>
        /// <returns>Message about base class has friend of base class VI</returns>
        public static ConversionMessage ClassFriendNotSupported(string className, string friendName)
        {
            return new GenericConversionMessageConstructor("ClassFriendNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.ClassFriendNotSupported, className, friendName), MessageLevel.ManualFix);
        }

        /// <summary>
        /// Gets a message indicating that VIs using dynamic dispatch terminals are not being converted.
        /// </summary>
        /// <param name="terminalName">The terminalName of the VI being converted.</param>
        /// <returns>Message about base class not being converted.</returns>
        public static ConversionMessage DynamicDispatchTerminalsNotSupported(string terminalName)
        {
            return new GenericConversionMessageConstructor("DynamicDispatchTerminalsNotSupported",
                 string.Format(CultureInfo.CurrentCulture, ConversionMessages.DynamicDispatchTerminalsNotSupported, terminalName),
                 MessageLevel.ManualFix);
        }

        /// <summary>
        /// Gets a message indicating that dynamic data type terminals are not supported.
        /// </summary>
        /// <returns>Message about dynamic data type terminals not being converted.</returns>
        public static ConversionMessage DynamicDataTypeNotSupported()
        {
            // Formatted with no arguments, so the resource must contain no unescaped placeholders.
            return new GenericConversionMessageConstructor("DynamicDataTypeNotSupported",
                 string.Format(CultureInfo.CurrentCulture, ConversionMessages.DynamicDataTypeNotSupported),
                 MessageLevel.Info);
        }

        /// <summary>
        /// Gets a message indicating that non-default value controls are not being converted.
        /// </summary>
        /// <param name="terminalName">The terminalName of the VI being converted.</param>
        /// <returns>Message about default value controls not being converted.</returns>
        public static ConversionMessage ClassNonDefaultValueControlsNotSupported(string terminalName)
        {
            return new GenericConversionMessageConstructor("ClassNonDefaultValueControlsNotSupported",
                 string.Format(CultureInfo.CurrentCulture, ConversionMessages.ClassNonDefaultValueControlsNotSupported, terminalName),
                 MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message indicating that non-default value constants are not being converted for a LabVIEW Class.
        /// </summary>
        /// <param name="className">The name of the class being converted.</param>
        /// <returns>Message about default value constants not being converted.</returns>
        public static ConversionMessage ClassNonDefaultValueConstantsNotSupported(string className)
        {
            return new GenericConversionMessageConstructor("ClassNonDefaultValueConstantsNotSupported",
                 string.Format(CultureInfo.CurrentCulture, ConversionMessages.ClassNonDefaultValueConstantsNotSupported, className),
                 MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message indicating that dynamic dispatch terminals are not being converted.
        /// </summary>
        /// <param name="terminalName">The terminalName of the VI being converted.</param>
        /// <returns>Message about dynamic dispatch not being converted.</returns>
        public static ConversionMessage ClassDynamicDispatchNotSupported(string terminalName)
        {
            return new GenericConversionMessageConstructor("ClassDynamicDispatchNotSupported",
                 string.Format(CultureInfo.CurrentCulture, ConversionMessages.ClassDynamicDispatchNotSupported, terminalName),
                 MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message indicating that a complex matrix type was not supported because the
        /// LabVIEW product doesn't support it.
        /// </summary>
        /// <param name="nodeName">The name of the node trying to use the unsupported type.</param>
        /// <returns>Message that the matrix type is unsupported because the target LabVIEW product doesn't support it.</returns>
        public static ConversionMessage ComplexMatrixTypeUnsupported(string nodeName)
        {
            return new GenericConversionMessageConstructor(nameof(ComplexMatrixTypeUnsupported),
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.ComplexMatrixTypeUnsupported, nodeName),
                MessageLevel.ManualFix, MessageTag.Placeholder);
        }

        /// <summary>
        /// Gets a message indicating that the flatten to string node was replaced with flatten to byte array node in the converted VI.
        /// </summary>
        /// <returns>Message indicating that the flatten to string node was replaced with flatten to byte array node in the converted VI.</returns>
        public static ConversionMessage FlattenToStringReplacedByFlattenToByteArray()
        {
            return new GenericConversionMessageConstructor("FlattenToStringReplacedByFlattenToByteArray",
                ConversionMessages.FlattenToStringReplacedByFlattenToByteArray, MessageLevel.ManualFix);
        }

        /// <summary>
        /// Gets a message indicating that the unflatten from string node was replaced with unflatten from byte array node in the converted VI.
        /// </summary>
        /// <returns>Message indicating that the unflatten from string node was replaced with unflatten from byte array node in the converted VI.</returns>
        public static ConversionMessage UnflattenFromStringReplacedByUnflattenFromByteArray()
        {
            return new GenericConversionMessageConstructor("UnflattenFromStringReplacedByUnflattenFromByteArray",
                ConversionMessages.UnflattenFromStringReplacedByUnflattenFromByteArray, MessageLevel.ManualFix);
        }

        /// <summary>
        /// Gets a message indicating that the variant to flattened string node was replaced with variant to byte array node in the converted VI.
        /// </summary>
        /// <returns>Message indicating that the variant to flattened string node was replaced with variant to byte array node in the converted VI.</returns>
        public static ConversionMessage VariantToFlattenedStringReplaced()
        {
            return new GenericConversionMessageConstructor("VariantToFlattenedStringReplaced",
                ConversionMessages.VariantToFlattenedStringReplaced, MessageLevel.ManualFix);
        }

        /// <summary>
        /// Gets a message indicating that the flattened string to variant node was replaced with byte array to variant node in the converted VI.
        /// </summary>
        /// <returns>Message indicating that the flattened string to variant node was replaced with byte array to variant node in the converted VI.</returns>
        public static ConversionMessage FlattenedStringToVariantReplaced()
        {
            return new GenericConversionMessageConstructor("FlattenedStringToVariantReplaced",
                ConversionMessages.FlattenedStringToVariantReplaced, MessageLevel.ManualFix);
        }

        /// <summary>
        /// Gets a message indicating that Hidden Controls were moved to Unplaced Items in the conversion.
        /// </summary>
        /// <returns>Message indicating that Hidden Controls were moved to Unplaced Items in the conversion.</returns>
        public static ConversionMessage HiddenControlsMovedToUnplacedItems(string name)
        {
            return new GenericConversionMessageConstructor("HiddenControlsMovedToUnplacedItems",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.HiddenControlsMovedToUnplacedItems, name),
                MessageLevel.Info, MessageTag.FrontPanel);
        }

        /// <summary>
        /// Gets a message indicating that a VI has a priority which has different semantics in LabVIEW NG
        /// and is not supported.
        /// </summary>
        /// <returns>Message indicating that VI Priority setting has unsupported options.</returns>
        public static ConversionMessage VIPriorityNotSupported(string priority)
        {
            return new GenericConversionMessageConstructor("VIPriorityNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.VIPriorityNotSupported, priority), MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message indicating that LabVIEW classic password protections are not supported.
        /// </summary>
        /// <returns>Message indicating that LabVIEW classic password protections are not supported.</returns>
        public static ConversionMessage PasswordProtectionNotSupported()
        {
            return new GenericConversionMessageConstructor("PasswordProtectionNotSupported",
                ConversionMessages.PasswordProtectionNotSupported, MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message that is used to make it easy to have a unique message for a specific message resource.
        /// This should only be used for cases where we link to a message not defined in this factory.
        /// If the message is shared across translations, the message should be defined in this factory.
        /// </summary>
        /// <param name="messageResourceName">The name of the message resource.</param>
        /// <param name="found">indicates whether the message resource was found.</param>
        /// <returns>ConversionMessage corresponding to the message resource name.</returns>
        public static ConversionMessage ConversionWarningMessage(string messageResourceName, out bool found)
        {
            try
            {
                // A null resource name skips the lookup and counts as not found.
                // ResourceManager.GetString returns null for a missing key, so an unknown name
                // also ends up in the not-found branch below. Only a missing resource set throws,
                // and that is caught.
                var warningString = messageResourceName != null ? ConversionMessages.ResourceManager.GetString(messageResourceName, CultureInfo.CurrentUICulture) : null;
                // Only a non-null string counts as found. An empty string from the resources is
                // still reported as found.
                if (warningString != null)
                {
                    found = true;
                    // The resource name itself becomes the message id, so callers must pass a
                    // stable resource key. Dynamically looked-up warnings are always raised at
                    // ReviewRequired, whatever the resource describes.
                    return new GenericConversionMessageConstructor(messageResourceName, warningString, MessageLevel.ReviewRequired);
                }
            }
            catch (MissingManifestResourceException)
            {
            }
            // Reached both when the key is absent and when MissingManifestResourceException is
            // thrown. Callers tell the two outcomes apart only through found.
            found = false;
            // Not-found still returns a non-null message, but with an empty id, empty text and
            // Info level. Callers are expected to check found before reporting it.
            return new GenericConversionMessageConstructor(string.Empty, string.Empty, MessageLevel.Info);
        }

        /// <summary>
        /// Gets a conversion warning message actually having the name of the source VI name in the message.
        /// </summary>
        /// <param name="warning">The warning enumeration to decide the right message.</param>
        /// <param name="name">The name that the message needs to be shown.</param>
        /// <returns>The message conversion warning.</returns>
        /// <remarks>This overload was made to enforce the user of the enumeration, so he is uncapable of passing widely
        /// varied strings.  Unfortunately it needs some localization work to declare an <see cref="MappingTargetWarning"/> enumeration.</remarks>
        public static ConversionMessage ConversionWarningMessage(MappingTargetWarning warning, string name)
        {
            // Only Deprecated picks DeprecatedNode. Every other MappingTargetWarning value,
            // including any added later, falls through to NodeBehaviorChanged.
            if (warning == MappingTargetWarning.Deprecated)
            {
                return ConversionMessageFactory.DeprecatedNode(name);
            }
            else
            {
                return ConversionMessageFactory.NodeBehaviorChanged(name);
            }
        }

        /// <summary>
        /// Gets a message that is used to make it easy to have a unique message for a specific message resource, updated to include
        /// the parameter list. This should only be used for cases where we link to a message not defined in this factory.
        /// If the message is shared across translations, the message should be defined in this factory.
        /// </summary>
        /// <param name="messageResourceName">The name of the message resource.</param>
        /// <param name="found">indicates whether the message resource was found.</param>
        /// <param name="args">Message parameters.</param>
        /// <returns>ConversionMessage corresponding to the message resource name.</returns>
        public static ConversionMessage ConversionWarningMessageUpdated(string messageResourceName, out bool found, params object[] args)
        {
            try
            {
                // This overload reads the template for CultureInfo.CurrentUICulture. It then
                // formats with CurrentCulture, so numbers and dates in args follow the user's
                // culture while the template text comes from the UI culture resources.
                var warningString = messageResourceName != null ? ConversionMessages.ResourceManager.GetString(messageResourceName, CultureInfo.CurrentUICulture) : null;
                if (warningString != null)
                {
                    found = true;
                    // string.Format throws FormatException if the template has more placeholders
                    // than args supplies. That exception is not caught here; only
                    // MissingManifestResourceException is.
                    return new GenericConversionMessageConstructor(messageResourceName, string.Format(CultureInfo.CurrentCulture, warningString, args), MessageLevel.ReviewRequired);
                }
            }
            catch (MissingManifestResourceException)
            {
            }
            // Same not-found contract as the overload above: an empty id and text at Info level,
            // with found set to false.
            found = false;
            return new GenericConversionMessageConstructor(string.Empty, string.Empty, MessageLevel.Info);
        }


        /// <summary>
        /// Message indicating that a Call Library Node's filepath extension was replaced with a wildcard.
        /// </summary>
        /// <returns>Message that the Call Library Node's filepath extension was replaced with a wildcard.</returns>
        public static ConversionMessage CallLibraryNodeExtensionReplacedWithWildcard()
        {
            return new GenericConversionMessageConstructor("CallLibraryNodeExtensionReplacedWithWildcard",
                ConversionMessages.CallLibraryNodeExtensionReplacedWithWildcard, MessageLevel.Info);
        }

        /// <summary>
        /// Gets a message indicating that compressed digital data type is not supported.
        /// </summary>
        /// <returns>Message indicating that compressed digital data type is not supported.</returns>
        public static ConversionMessage CompressedDigitalDataNotSupported()
        {
            return new GenericConversionMessageConstructor("CompressedDigitalDataNotSupported",
                ConversionMessages.CompressedDigitalDataNotSupported, MessageLevel.ReviewRequired, MessageTag.FrontPanel);
        }

        /// <summary>
        /// Gets a message indicating that the allow no radio active state is only preserved on a radio button
        /// that has item name property nodes.
        /// </summary>
        /// <returns>Message indicating that allow no selection is only converted for radio buttons using item name properties.</returns>
        public static ConversionMessage RadioButtonAllowNoSelection(string nodeName)
        {
            return new GenericConversionMessageConstructor("RadioButtonAllowNoSelection",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.RadioButtonAllowNoSelection, nodeName),
                MessageLevel.Info, MessageTag.FrontPanel);
        }

        /// <summary>
        /// Gets a message indicating that an intensity graph's color scale's properties are not unsupported.
        /// </summary>
        /// <param name="nodeName">The intensity graph's name.</param>
        /// <param name="colorScaleName">The color scale's name.</param>
        /// <param name="property">The label of the property.</param>
        /// <returns>Message indicating that a intensity graph's color scale's property is not supported.</returns>
        public static ConversionMessage IntensityGraphColorScalePropertyNotSupported(string nodeName, string colorScaleName,
            string property)
        {
            // {0} is the property, {1} the color scale and {2} the graph. The id differs from the
            // resource name ColorScalePropertyNotSupported.
            return new GenericConversionMessageConstructor("IntensityGraphColorScalePropertyNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.ColorScalePropertyNotSupported, property, colorScaleName, nodeName),
                MessageLevel.Info, MessageTag.FrontPanel);
        }

        /// <summary>
        /// Gets a message indicating that a graph's normal axis color or scale configuration may not be fully preserved.
        /// </summary>
        /// <param name="controlName">The graph's name.</param>
        /// <returns>Message indicating that the axis format is replaced.</returns>
        public static ConversionMessage GraphAxesFormatsNotPreserved(string controlName)
        {
            // The id ends in "NotSupported" while the method ends in "NotPreserved", and the
            // resource is ControlAxesFormatsNotPreserved.
            return new GenericConversionMessageConstructor("GraphAxesFormatsNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.ControlAxesFormatsNotPreserved, controlName),
                MessageLevel.Info, MessageTag.FrontPanel);
        }

        /// <summary>
        /// Gets a message indicating that an invoke node method with the specified name is not supported and will be
        /// replaced with a Placeholder VI.
        /// </summary>
        /// <param name="methodName">The method which will be replaced with a placeholder VI.</param>
        /// <returns>Message indicating that an invoke node method is not supported.</returns>
        public static ConversionMessage InvokeNodeMethodNotSupported(string methodName)
        {
            return new GenericConversionMessageConstructor("InvokeNodeMethodNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.InvokeNodeMethodNotSupported, methodName),
                MessageLevel.ManualFix, MessageTag.Placeholder);
        }

        /// <summary>
        /// Gets a message indicating that a digital graph with multiple axes is not supported and will be
        /// converted to a waveform graph.
        /// </summary>
        /// <param name="nodeName">The name of the Digital graph with multiple axes.</param>
        /// <returns>Message indicating that a digital graph with multiple axes is not supported and will be
        /// converted to a waveform graph.</returns>
        public static ConversionMessage DigitalGraphMultipleAxes(string nodeName)
        {
            // The id "DigitalGraphWithMultipleAxesNotSupported" differs from the method name.
            return new GenericConversionMessageConstructor("DigitalGraphWithMultipleAxesNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.DigitalGraphMultipleAxes,
                nodeName),
                MessageLevel.ReviewRequired, MessageTag.FrontPanel);
        }

        /// <summary>
        /// Gets a message indicating that a Palette item is not supported.
        /// </summary>
        /// <param name="paletteItemName">The item name.</param>
        /// <returns>Message indicating that a palette item type is not supported.</returns>
        public static ConversionMessage PaletteItemNotSupported(string paletteItemName)
        {
            return new GenericConversionMessageConstructor("PaletteItemNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.PaletteItemNotSupported, paletteItemName),
                MessageLevel.ReviewRequired, MessageTag.Palette);
        }

        /// <summary>
        /// Gets a message indicating that a mapped Palette item is not supported.
        /// </summary>
        /// <param name="paletteItemName">The item name.</param>
        /// <returns>Message indicating that a palette item type is not supported.</returns>
        public static ConversionMessage MappedPaletteItemNotSupported(string paletteItemName, string paletteItemContents)
        {
            return new GenericConversionMessageConstructor("MappedPaletteItemNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.MappedPaletteItemNotSupported, paletteItemName, paletteItemContents),
                MessageLevel.ReviewRequired, MessageTag.Palette);
        }

        /// <summary>
        /// Gets a message indicating that a Palette item type is not supported.
        /// </summary>
        /// <param name="paletteItemName">The palette item name.</param>
        /// <param name="paletteItemContents">The folder name.</param>
        /// <returns>Message indicating that a palette item was not found.</returns>
        public static ConversionMessage PaletteItemNotFound(string paletteItemContents, string paletteItemName)
        {
            return new GenericConversionMessageConstructor("PaletteItemNotFound",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.PaletteItemNotFound,
                paletteItemContents, paletteItemName),
                MessageLevel.ManualFix, MessageTag.Palette);
        }

        /// <summary>
        /// Gets a message indicating that a Palette item was replaced with a snapshot of the file type.
        /// </summary>
        /// <param name="paletteItemName">The item name.</param>
        /// <returns>Message indicating that a snapshot of a palette item was made instead.</returns>
        public static ConversionMessage PaletteItemReplacedWithSnapshot(string paletteItemName)
        {
            return new GenericConversionMessageConstructor("PaletteItemReplacedWithSnapshot",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.PaletteItemReplacedWithSnapshot, paletteItemName),
                MessageLevel.Info, MessageTag.Palette);
        }

        /// <summary>
        /// Gets a message indicating that a Polymorphic VI Palette item was replaced with an instance.
        /// </summary>
        /// <param name="paletteItemName">The item name.</param>
        /// <param name="instanceName">The name of the instance.</param>
        /// <returns>Message indicating that an instance of a Polymorphic VI was converted instead of the VI itself.</returns>
        public static ConversionMessage PolymorphicVIPaletteItemReplacedWithInstance(string paletteItemName, string instanceName)
        {
            return new GenericConversionMessageConstructor("PolymorphicVIPaletteItemReplacedWithInstance",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.PolymorphicVIPaletteItemReplacedWithInstance, paletteItemName, instanceName),
                MessageLevel.ReviewRequired, MessageTag.Palette);
        }

        /// <summary>
        /// The message indicating that a file that is part of a highlighted file from one palette
        /// cannot be moved to another palette, so the referenced file was not converted.
        /// </summary>
        /// <returns>Message indicating that a file that is part of a highlighted file from one palette
        /// cannot be moved to another palette, so the referenced file was not converted.</returns>
        public static ConversionMessage PaletteFileNotConverted()
        {
            // The id is "FileInMultiplePalettesNotConverted", not the method name. Info level is
            // combined with the NotConverted tag.
            return new GenericConversionMessageConstructor("FileInMultiplePalettesNotConverted",
                ConversionMessages.FileInMultiplePalettesNotConverted, MessageLevel.Info, MessageTag.Palette, MessageTag.NotConverted);
        }

        /// <summary>
        /// Gets a messsage indicating that the Latch Until Released boolean mechanical action is not supported.
        /// </summary>
        /// <param name="controlName">The boolean control.</param>
        /// <returns>Message indicating that the Latch Until Released mechanical action is not supported.</returns>
        public static ConversionMessage BooleanMechanicalActionLatchUntilReleasedNotSupported(string controlName)
        {
            return new GenericConversionMessageConstructor("BooleanMechanicalActionLatchUntilReleasedNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.BooleanMechanicalActionLatchUntilReleasedNotSupported, controlName),
                MessageLevel.ReviewRequired, MessageTag.FrontPanel);
        }

        /// <summary>
        /// Gets a messsage indicating that units were moved to annotations.
        /// </summary>
        /// <param name="controlName">The graph's name.</param>
        /// <returns>Message about units being moved to annotations.</returns>
        public static ConversionMessage UnitsMovedToAnnotations(string controlName)
        {
            return new GenericConversionMessageConstructor("UnitsMovedToAnnotations",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.UnitsMovedToAnnotations, controlName),
                MessageLevel.ReviewRequired, MessageTag.FrontPanel);
        }

        /// <summary>
        /// Gets a message indicating that a control's data type is not supported and will be changed to a different type.
        /// </summary>
        /// <param name="controlName">The control's name that is changing types.</param>
        /// <param name="originalControl">The original control type.</param>
        /// <param name="convertedControl">The new control type.</param>
        /// <param name="dataType">The control's data type.</param>
        /// <param name="isIndicator">The VI renderer being checked. True for indicators, false for controls.</param>
        /// <returns>Message about a control data type not being supported and changed to a different type.</returns>
        public static ConversionMessage TypeNotSupportedForControl(string controlName, string originalControl,
            string convertedControl, string dataType, bool isIndicator)
        {
            return new GenericConversionMessageConstructor("TypeNotSupportedForControl",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.TypeNotSupportedForControl, controlName,
               originalControl, convertedControl, dataType), MessageLevel.ReviewRequired, MessageTag.FrontPanel);
        }

        /// <summary>
        /// Message indicating that the control's Mechanical Action was not supported so is being changed to a type that does support it
        /// and looks the same on the front panel (for Boolean Controls, all of the mechanical types exist so no changes are needed).
        /// </summary>
        ///<param name="controlName">The name of the control.</param>
        ///<param name="originalMechanicalAction">The original control's mechanical action.</param>
        ///<param name="targetMechanicalAction">The mechanical action of the type the control Is being converted to.</param>
        /// <returns> Message for mechanical action not being supported in NG and changing type to one that does.</returns>
        public static ConversionMessage MechanicalActionNotSupported(string controlName, string originalMechanicalAction, string targetMechanicalAction)
        {
            return new GenericConversionMessageConstructor("MechanicalActionNotSupported", 
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.MechanicalActionNotSupport, controlName, originalMechanicalAction, targetMechanicalAction),MessageLevel.ReviewRequired, MessageTag.FrontPanel);
        }


        /// <summary>
        /// Gets a message indicating that nodes were inserted in a VI to support
        /// the preservation of Waveform Overload behavior.
        /// </summary>
        /// <param name="nodeName">The name of the node that had Waveform Overload set to true and various sub-terminals wired.</param>
        /// <returns>Message indicating that nodes were inserted in a waveform node to support Waveform Overload behavior.</returns>
        public static ConversionMessage NodesInsertedToSupportWaveformOverload(string nodeName)
        {
            return new GenericConversionMessageConstructor("NodesInsertedToSupportWaveformOverload",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.NodesInsertedToSupportWaveformOverload,
                nodeName), MessageLevel.Info);
        }

        /// <summary>
        /// Gets a message indicating that the swap bytes and swap words properties were removed from a call library node.
        /// </summary>
        /// <param name="nodeName">The name of the node that had swap bytes and/or swap words properties set to true.</param>
        /// <returns>Message indicating that swap bytes and/or swap words are no longer valid properties of the call library node.</returns>
        public static ConversionMessage SwapBytesSwapWordsRemoved(string nodeName)
        {
            return new GenericConversionMessageConstructor(nameof(SwapBytesSwapWordsRemoved),
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.SwapBytesSwapWordsRemoved,
                nodeName), MessageLevel.Info);
        }

        /// <summary>
        /// Gets a message indicating that the file format specified for a measurement file VI is not supported in the ASCII Express VI.
        /// </summary>
        /// <param name="nodeName">The name of the node that had File Format set to Digital for the measurement file VIs.</param>
        /// <returns>Message indicating that the select file format was not converted.</returns>
        public static ConversionMessage MeasurementFileExpressVIFileFormatNotSupported(string nodeName)
        {
            return new GenericConversionMessageConstructor("MeasurementFileExpressVIFileFormatNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.MeasurementFileExpressVIFileFormatNotSupported,
                nodeName), MessageLevel.ManualFix);
        }

        /// <summary>
        /// Gets a message indicating that the converted control is an array control since the original control contained
        /// multiple sliders or needles.
        /// </summary>
        /// <param name="slideName">The name of the converted control.</param>
        /// <returns>Message indicating that a slider or gauge control is converted into an array control because the original control contained sliders/needles.</returns>
        public static ConversionMessage MultipleSlidersOrNeedlesNotSupported(string slideName)
        {
            return new GenericConversionMessageConstructor("MultipleSlidersOrNeedlesNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.MultipleSlidersOrNeedlesNotSupported,
                slideName), MessageLevel.ReviewRequired, MessageTag.FrontPanel);

        }

        /// <summary>
        /// Gets a message indicating that converted Boolean control is in Switch Until Released mode because the original control was a latch type on the connector pane.
        /// </summary>
        ///<param name="controlName">The name of the control.</param>
        ///<param name="originalMechanicalAction">The original control's mechanical action.</param>
        ///<param name="targetMechanicalAction">The mechanical action of the type the control Is being converted to.</param>
        /// <returns> Message for latched for mechanical action not being supported.</returns>
        public static ConversionMessage LatchedBooleanOnConnectorPaneNotSupported(string controlName, string originalMechanicalAction, string targetMechanicalAction)
        {
            return new GenericConversionMessageConstructor("LatchedBooleanOnConnectorPaneNotSupported", 
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.LatchedBooleanOnConnectorPaneNotSupported, controlName, originalMechanicalAction, targetMechanicalAction),MessageLevel.ReviewRequired, MessageTag.FrontPanel);
        }

        /// <summary>
        /// Gets a message stating that the appearance of color selection has changed for the specified color box
        /// </summary>
        /// <param name="controlName">The name of the color box</param>
        /// <returns>Message indicating that a color selection appearance has changed on the front panel</returns>
        public static ConversionMessage ColorBoxOnFrontPanelFormatChanged(string controlName)
        {
            // Shares the id "ColorBoxFormatChanged" with the block diagram variant below. Only
            // this one carries the FrontPanel tag.
            return new GenericConversionMessageConstructor("ColorBoxFormatChanged",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.ColorBoxFormatChanged, controlName),
                MessageLevel.ReviewRequired, MessageTag.FrontPanel);
        }

        /// <summary>
        /// Gets a message stating that the appearance of color selection has changed for the specified color box
        /// </summary>
        /// <param name="controlName">The name of the color box</param>
        /// <returns>Message indicating that a color selection appearance has changed on the block diagram</returns>
        public static ConversionMessage ColorBoxOnBlockDiagramFormatChanged(string controlName)
        {
            // Same id and text as the front panel variant, but without the FrontPanel tag, so
            // front-panel filters exclude it.
            return new GenericConversionMessageConstructor("ColorBoxFormatChanged",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.ColorBoxFormatChanged, controlName),
                MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message stating that color box's symbolic colors format has changed
        /// </summary>
        /// <param name="controlName">The name of the color box</param>
        /// <returns>Message indicating that a color box's symbolic colors have changed color</returns>
        public static ConversionMessage ColorBoxSymbolicColorsNotSupported(string controlName)
        {
            return new GenericConversionMessageConstructor("ColorBoxSymbolicColorsNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.ColorBoxSymbolicColorsNotSupported, controlName),
                MessageLevel.ReviewRequired, MessageTag.FrontPanel);
        }

        /// <summary>
        /// Message indicating that the express file's configured DAQmx properties couldn't be set on a converted Sub-VI
        /// </summary>
        /// <returns></returns>
        public static ConversionMessage MeasurementFileExpressVIDAQmxPropertyNotSupported()
        {
            // The id uses the plural "Properties" while the method and resource use "Property".
            return new GenericConversionMessageConstructor("MeasurementFileExpressVIDAQmxPropertiesNotSupported",
                ConversionMessages.MeasurementFileExpressVIDAQmxPropertyNotSupported,
                MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message indicating that a static VI reference was not found by its configured name.
        /// </summary>
        /// <param name="configuredVITarget">The configured name given by the user converter dialog.</param>
        /// <returns>A <see cref="ConversionMessage"/> indicating that a static VI reference was not found by its configured name.</returns>
        public static ConversionMessage StaticVIReferenceNotFound(string configuredVITarget)
        {
            return new GenericConversionMessageConstructor("StaticVIReferenceNotFound",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.StaticVIReferenceNotFound, configuredVITarget),
                MessageLevel.ManualFix);
        }

        /// <summary>
        /// Gets a message indicating that the used input mapping file doesn't specify some mapping of a terminal.
        /// </summary>
        /// <returns></returns>
        public static ConversionMessage InputMappingFileDoesNotSpecifyAllTerminals()
        {
            return new GenericConversionMessageConstructor("InputMappingFileDoesNotSpecifyAllTerminals",
                ConversionMessages.InputMappingFileDoesNotSpecifyAllTerminals,
                MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message indicating that items on a menu file of the old LV application builder are not supported when using NI Builder
        /// </summary>
        /// <returns></returns>
        public static ConversionMessage MenuFileApplicationItemsNotSupported(string itemTag)
        {
            return new GenericConversionMessageConstructor("MenuFileApplicationItemsNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.MenuFileApplicationItemsNotSupported, itemTag),
                MessageLevel.ManualFix);
        }

        /// <summary>
        /// Gets a message indicating that submenu separators are not supported by the converted menus from the old LV application builder
        /// </summary>
        /// <returns></returns>
        public static ConversionMessage MenuFileSeparatorChildrenNotSupported()
        {
            return new GenericConversionMessageConstructor("MenuFileSeparatorChildrenNotSupported",
                ConversionMessages.MenuFileSeparatorChildrenNotSupported,
                MessageLevel.ManualFix);
        }

        /// <summary>
        /// Gets a message indicating that keyboard shortcuts are not supported by old LV application builder menus
        /// (they were consistent with the old LV application builder, but were specific to the VI the menu, not the whole application)
        /// </summary>
        /// <param name="shortcut">The shortcut that was assigned to the menu item.</param>
        /// <returns></returns>
        public static ConversionMessage MenuFileKeyShortcutNotSupported(string shortcut)
        {
            return new GenericConversionMessageConstructor("MenuFileKeyShortcutNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.MenuFileKeyShortcutNotSupported, shortcut),
                MessageLevel.ManualFix);
        }

        /// <summary>
        /// Gets a message indicating that references from old LV application builder menus could not be found
        /// </summary>
        /// <returns></returns>
        public static ConversionMessage MenuFileReferenceNotFound(string fileName)
        {
            return new GenericConversionMessageConstructor("MenuFileReferenceNotFound",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.MenuFileReferenceNotFound, fileName),
                MessageLevel.ManualFix);
        }

        /// <summary>
        /// Gets a message indicating that references from old LV application builder menus aren't supported when navigating configurable runtime
        /// menu structures given the absence of an owning VI
        /// </summary>
        /// <returns></returns>
        public static ConversionMessage MenuFileReferenceNotSupportedForStandaloneVI()
        {
            // Formatted with no arguments, so the resource must contain no unescaped placeholders.
            return new GenericConversionMessageConstructor("MenuFileReferenceNotSupportedForStandaloneVI",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.MenuFileReferenceNotSupportedForStandaloneVI),
                MessageLevel.ManualFix);
        }

        /// <summary>
        /// Gets a message indicating that a cluster element name is being changed on the converted cluster to match its data type.
        /// </summary>
        /// <param name="originalLabelValue">Original name of the cluster element.</param>
        /// <param name="newLabelValue">New name of the cluster element.</param>
        /// <returns></returns> 
        public static ConversionMessage ClusterElementNameMustMatchDataType(string originalLabelValue, string newLabelValue)
        {
            return new GenericConversionMessageConstructor("ClusterElementNameMustMatchDataType",
                      string.Format(CultureInfo.CurrentCulture, ConversionMessages.ClusterElementNameMustMatchDataType, originalLabelValue, newLabelValue),
                      MessageLevel.ReviewRequired, MessageTag.FrontPanel);
        }

        /// <summary>
        /// A message indicating that the Open VI Reference has a strict VI reference to a different VI, and this may be OK or maybe a configuration
        /// mistake in the code. To configure the new Open VI Reference node to get the same behavior, you should use a Variant where you
        /// need the open behavior and wire it into the Open VI Reference node's connector pane.
        /// (This is a problem because any connector pane constant nodes will get replaced with a wire to a VI name input node)
        /// </summary>
        /// <returns>A message indicating that the Open VI Reference has a strict VI reference to a different VI</returns>
        public static ConversionMessage OpenVIReferenceBehaviorChanged()
        {
            return new GenericConversionMessageConstructor("OpenVIReferenceBehaviorChanged",
                      ConversionMessages.OpenVIReferenceBehaviorChanged,
                      MessageLevel.ManualFix);
        }

        /// <summary>
        /// Gets a message indicating that the specified file was renamed and saved to the target directory because the file name contained invalid characters that would cause
        /// file creation or file access to fail when not a member of a NI-supported project
        /// </summary>
        /// <returns>A message warning of a renamed file</returns>
        public static ConversionMessage FileWithInvalidFileNameCharactersRenamed(string originalFileName)
        {
            return new GenericConversionMessageConstructor("FileWithInvalidFileNameCharactersRenamed",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.FileWithInvalidFileNameCharactersRenamed, originalFileName),
                MessageLevel.Info);
        }

        /// <summary>
        /// Gets the conversion message for get type information behavior change.
        /// </summary>
        /// <returns>The conversion message informing the behavior change in the generated code.</returns>
        public static ConversionMessage TypeInformationBehaviorChanged
        {
            // Each get builds a new message instance, so two reads never return the same object.
            get
            {
                return new GenericConversionMessageConstructor("GetTypeInformationBehaviorChanged",
                     ConversionMessages.GetTypeInformationBehaviorChanged,
                     MessageLevel.ManualFix);
            }
        }

        /// <summary>
        /// Gets a message indicating that a global variable's control name changed. These globals are typically
        /// used within a global variable reference node.
        /// </summary>
        /// <param name="oldName">The global control's name in the classic VI.</param>
        /// <param name="newName">The global control's name after conversion.</param>
        /// <returns>Message indicating the control's name is changed in the conversion.</returns>
        public static ConversionMessage GlobalVIControlRenamed(string oldName, string newName) 
        {
            return new GenericConversionMessageConstructor("GlobalVIControlRenamed", 
               string.Format(CultureInfo.CurrentCulture, ConversionMessages.GlobalVIControlRenamed, oldName, newName),    
               MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message indicating that a global variable has a control that CG cannot support - global variable controls
        /// with types that CG cannot handle or any control reference.
        /// </summary>
        /// <param name="name">The name of the global control.</param>
        /// <returns>Message indicating that the type of the control describing the global is not supported.</returns>
        public static ConversionMessage GlobalVIControlTypeNotSupported(string name) 
        {
            return new GenericConversionMessageConstructor("GlobalVIControlTypeNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.GlobalVIControlTypeNotSupported, name),
                MessageLevel.ManualFix);
        }

        /// <summary>
        /// Gets a message indicating that LabVIEW global variable VIs must have a single control and CG global VIS
        /// cannot have more than one control or indicator.
        /// </summary>
        /// <param name="globalName">The name of the global variable file.</param>
        /// <returns>Message indicating global variable VI conversion failure.</returns>
        public static ConversionMessage GlobalVIDuplicateControlsNotSupported(string globalName) 
        {
            return new GenericConversionMessageConstructor("GlobalVIDuplicateControlsNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.GlobalVIDuplicateControlsNotSupported, globalName),
                MessageLevel.ManualFix, MessageTag.SourceFile);
        }

        /// <summary>
        /// Gets a message indicating that a global variable is not supported when converted without an owner.
        /// </summary>
        /// <param name="globalVI">The name of the global variable file.</param>
        /// <returns>Message indicating global variable was not converted.</returns>
        public static ConversionMessage GlobalVINotSupportedAsStandaloneVI(string globalVI) 
        {
            return new GenericConversionMessageConstructor("GlobalVINotSupportedAsStandaloneVI",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.GlobalVINotSupportedAsStandaloneVI, globalVI),
                MessageLevel.ManualFix, MessageTag.NotConverted);
        }

        /// <summary>
        /// Gets a message indicating that a global variable configured on a node is not supported. 
        /// </summary>
        /// <param name="globalName">The name of the global variable file.</param>
        /// <returns>Message indicating a node used an unsupported global variable target.</returns>
        public static ConversionMessage GlobalReferenceNotSupportedForStandaloneVI(string globalName) 
        {
            return new GenericConversionMessageConstructor("GlobalReferenceNotSupportedForStandaloneVI",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.GlobalReferenceNotSupportedForStandaloneVI, globalName),
                MessageLevel.ManualFix, MessageTag.Placeholder);
        }

        /// <summary>
        /// Gets a message indicating some type definitions are not supported when converting standalone; those without
        /// a valid control or constant type, containing multiple controls, or are type references not supported 
        /// </summary>
        /// <param name="typeDefinitionName">The name of the type definition file.</param>
        /// <returns>Message indicating type definition was not converted.</returns>
        public static ConversionMessage TypeDefinitionNotConvertedForStandaloneVI(string typeDefinitionName) 
        {
            return new GenericConversionMessageConstructor("TypeDefinitionNotConvertedForStandaloneVI",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.TypeDefinitionNotConvertedForStandaloneVI, typeDefinitionName),
                MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Not used; control references in typedefs are now supported.
        /// </summary>
        [Obsolete("Control references inside a typedef are now supported. 2/11/2019", false)]
        public static ConversionMessage ControlReferenceOfTypedefElementNotSupported()
        {
            // Formatted with no arguments, so the resource must contain no unescaped placeholders.
            return new GenericConversionMessageConstructor("ControlReferenceOfTypedefElementNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.ControlReferenceOfTypedefElementNotSupported),
                MessageLevel.ManualFix, MessageTag.Placeholder);
        }

        /// <summary>
        /// Gets a message indicating that a control reference datatype of typedef element is not supported.
        /// </summary>
        /// <returns>Message indicating that control reference of control is not supported on a standalone VI diagram. This
        /// may be an old case since we don't support couple VIs or targets without an owner project.
        /// The conversion will generate a placeholder in place of this node.</returns>
        public static ConversionMessage ControlReferenceForControlNotSupported(string controlName)
        {
            return new GenericConversionMessageConstructor("ControlReferenceForControlNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.ControlReferenceForControlNotSupported, controlName),
                MessageLevel.ManualFix, MessageTag.Placeholder);
        }

        /// <summary>
        /// Gets a message indicating that the Call By Reference node is inside a timedloop and it's not supported.
        /// </summary>
        /// <returns>Call By Reference in timed loop warning message.</returns>
        public static ConversionMessage CallByReferenceInTimedLoopNotSupported()
        {
            return new GenericConversionMessageConstructor("CallByReferenceInTimedLoopNotSupported",
                ConversionMessages.CallByReferenceInTimedLoopNotSupported,
                MessageLevel.ManualFix, MessageTag.Placeholder);
        }

        /// <summary>
        /// Gets a message indicating the Call by Reference node was converted to support static reentrancy but its configuration has not been converted.
        /// </summary>
        /// <returns>Message indicating the Call by Reference node reentrancy configuration has not been converted.</returns>
        public static ConversionMessage CallByReferenceStaticConfigurationNotSupported()
        {
            return new GenericConversionMessageConstructor("CallByReferenceStaticConfigurationNotSupported",
                ConversionMessages.CallByReferenceStaticConfigurationNotSupported, MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message indicating that a Call by Reference node's configured VI was not found.
        /// </summary>
        /// <param name="viName">The configured name of the VI.</param>
        /// <returns>Message indicating that a Call by Reference node's configured VI was not found.</returns>
        public static ConversionMessage CallByReferenceConfiguredVINotFound(string viName)
        {
            return new GenericConversionMessageConstructor("CallByReferenceConfiguredVINotFound",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.CallByReferenceConfiguredVINotFound, viName),
                MessageLevel.ManualFix, MessageTag.Placeholder, MessageTag.SourceFile);
        }

        /// <summary>
        /// Gets a message indicating that a call by reference node's configured VI is unsupported.
        /// </summary>
        /// <param name="viName">Configured name of the VI</param>
        /// <returns>Message indicating that a call by reference node's configured VI is unsupported.</returns>
        public static ConversionMessage CallByReferenceConfiguredVINotSupported(string viName)
        {
            return new GenericConversionMessageConstructor("CallByReferenceConfiguredVINotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.CallByReferenceConfiguredVINotSupported, viName),
                MessageLevel.ManualFix, MessageTag.Placeholder);
        }

        /// <summary>
        /// Gets a message indicating that a call by reference node's configured VI is in a removed API.
        /// </summary>
        /// <param name="viName">Configured name of the VI</param>
        /// <returns>Message indicating that a call by reference node's configured VI is in a removed API.</returns>
        public static ConversionMessage CallByReferenceConfiguredVIInRemovedAPI(string viName)
        {
            return new GenericConversionMessageConstructor("CallByReferenceConfiguredVIInRemovedAPI",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.CallByReferenceConfiguredVIInRemovedAPI, viName),
                MessageLevel.ManualFix, MessageTag.Placeholder);
        }

        /// <summary>
        /// Gets a message indicating that a call by reference node's configured VI is password protected.
        /// </summary>
        /// <param name="viName">Configured name of the VI</param>
        /// <returns>Message indicating that a call by reference node's configured VI is password protected.</returns>
        public static ConversionMessage CallByReferenceConfiguredPrivateVINotSupported(string viName)
        {
            return new GenericConversionMessageConstructor("CallByReferenceConfiguredPrivateVINotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.CallByReferenceConfiguredPrivateVINotSupported, viName),
                MessageLevel.ManualFix, MessageTag.Placeholder);
        }

        /// <summary>
        /// Gets a message indicating that the automatic downcast behavior of the For Loop's tunnels changed.
        /// </summary>
        /// <returns>A message indicating that automatic downcast behavior was changed.</returns>
        public static ConversionMessage ForLoopTunnelAutomaticDowncastBehaviorChanged()
        {
            return new GenericConversionMessageConstructor("ForLoopTunnelAutomaticDowncastBehaviorChanged",
                ConversionMessages.ForLoopTunnelAutomaticDowncastBehaviorChanged, MessageLevel.Info);
        }

        /// <summary>
        /// Gets a message indicating that the converted property of the .UlongClassName.CGClassPropName has been renamed from
        /// .UlongClassName.CGClassPropName to .UlongClassName.NGClassPropName.
        /// </summary>
        /// <param name="oldPropertyName">Name of the original class property name from LabVIEW Classic.</param>
        /// <param name="className">Name of the class containing the renamed property.</param>
        /// <param name="newPropertyName">Name of the converted class property in NXG.</param>
        /// <returns></returns>
        public static ConversionMessage ClassPropertyRenamed(string oldPropertyName, string className, string newPropertyName)
        {
            return new GenericConversionMessageConstructor("ClassPropertyRenamed",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.ClassPropertyRenamed,
                oldPropertyName, className, newPropertyName),
                MessageLevel.Info);
        }

        /// <summary>
        /// Gets a message indicating that an event source is unsupported in the converted VI because
        /// it is instead in the <see cref="MessageNodeNames.ControlTypeNames.UnplacedItems"/> cluster and can't be
        /// referenced by events.
        /// </summary>
        /// <param name="eventName">Name of the event.</param>
        /// <param name="controlName">Name of the control in <see cref="MessageNodeNames.ControlTypeNames.UnplacedItems"/>.</param>
        /// <returns>A message indicating that the VI can't appear in events.</returns>
        public static ConversionMessage EventSourceInUnplacedItemsNotSupported(string eventName, string controlName)
        {
            return new GenericConversionMessageConstructor("EventSourceInUnplacedItemsNotSupported", string.Format(CultureInfo.CurrentCulture,
                ConversionMessages.EventSourceInUnplacedItemsNotSupported, eventName, controlName), MessageLevel.ManualFix);
        }

        /// <summary>
        /// Gets a message indicating that access to the MD5 support API module was requested
        /// </summary>
        /// <returns>Returns a message indicating MD5 support</returns>
        public static ConversionMessage MD5SupportRequired()
        {
            return new GenericConversionMessageConstructor("MD5SupportRequired", ConversionMessages.MD5SupportRequired,
                MessageLevel.ManualFix, MessageTag.NotConverted);
        }

        /// <summary>
        /// Gets a message indicating that the picture control is not supported due to unknown usage
        /// during initialization of VI or drawing of picture.
        /// </summary>
        /// <returns>Returns a message indicating that the picture control is not supported</returns>
        public static ConversionMessage PictureTypeNotSupported()
        {
            return new GenericConversionMessageConstructor("PictureTypeNotSupported",
                ConversionMessages.PictureTypeNotSupported,
                MessageLevel.ManualFix);
        }

        /// <summary>
        /// Gets a message indicating that the X Control ability VI is not supported when converted without an owner
        /// </summary>
        /// <param name="xControlAbilityVI">The name of the X Control ability VI</param>
        /// <returns>Message indicating that the X Control ability VI is not supported.</returns>
        public static ConversionMessage XControlAbilityVINotSupportedAsStandaloneVI(string xControlAbilityVI)
        {
            return new GenericConversionMessageConstructor("XControlAbilityVINotSupportedAsStandaloneVI",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.XControlAbilityVINotSupportedAsStandaloneVI, xControlAbilityVI),
                MessageLevel.ManualFix, MessageTag.NotConverted);
        }

        /// <summary>
        /// Gets a message indicating that a call to a Malleable VI wasn't converted because the malleability wasn't supported
        /// </summary>
        /// <param name="malleableVIName">The name of the malleable VI that was missing malleability</param>
        /// <returns>Message indicating that a call to a Malleable VI wasn't converted because the malleability wasn't supported</returns>
        public static ConversionMessage MalleableVICallNotSupportedForStandaloneVI(string malleableVIName)
        {
            return new GenericConversionMessageConstructor("MalleableVICallNotSupportedForStandaloneVI",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.MalleableVICallNotSupportedForStandaloneVI, malleableVIName),
                MessageLevel.ManualFix, MessageTag.Placeholder);
        }

        /// <summary>
        /// Gets a message indicating that a Type Specialization Structure was not converted.
        /// </summary>
        /// <returns>Message indicating that a Type Specialization Structure was not converted.</returns>
        public static ConversionMessage TypeSpecializationStructureNotSupported()
        {
            return new GenericConversionMessageConstructor("TypeSpecializationStructureNotSupported",
                ConversionMessages.TypeSpecializationStructureNotSupported,
                MessageLevel.ManualFix);
        }

        /// <summary>
        /// Gets a message indicating that channel endpoints which can't get connected to a whole VI or target are not supported.
        /// </summary>
        /// <returns>The new Conversion Message.</returns>
        public static ConversionMessage ChannelEndpointsNotSupportedForStandaloneVI()
        {
            return new GenericConversionMessageConstructor("ChannelEndpointsNotSupportedForStandaloneVI",
                ConversionMessages.ChannelEndpointsNotSupportedForStandaloneVI,
                MessageLevel.ManualFix, MessageTag.Placeholder);
        }

        /// <summary>
        /// Gets a message indicating that Assert Structural Type Match is changed to a flat sequence on the mismatch case.
        /// </summary>
        /// <param name="nodeName">The node name of the Assert Structural Type Set Match.</param>
        /// <returns>A message indicating that Assert Structural Type Match is changed to a flat sequence on the mismatch case.</returns>
        public static ConversionMessage AssertStructuralTypeMatchMismatchChangedToFlatSequence(string nodeName)
        {
            // The id "AssertStructuralTypeMatchNotSupported" differs from the method name.
            return new GenericConversionMessageConstructor("AssertStructuralTypeMatchNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.AssertStructuralTypeMatchMismatchChangedToFlatSequence, nodeName), MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message indicating that the printable property is deprecated.
        /// </summary>
        /// <returns>The new conversion message.</returns>
        public static ConversionMessage IsPrintableNodeDeprecated()
        {
            return new GenericConversionMessageConstructor("IsPrintableNodeDeprecated",
                ConversionMessages.IsPrintableNodeDeprecated, MessageLevel.Info); 
        }

        /// <summary>
        /// Message about error ranges in case structure not supported.
        /// </summary>
        /// <returns>"Error ranges not supported" message</returns>
        public static ConversionMessage ErrorRangesInCaseStructureNotSupported()
        {
            return new GenericConversionMessageConstructor("ErrorRangesInCaseStructureNotSupported",
                ConversionMessages.ErrorRangesInCaseStructureNotSupported,
                MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Reports that a component is created from files used by more than one library in the project.
        /// </summary>
        /// <returns>A message indicating which files are hoisted into a CLFN Component.</returns>
        public static ConversionMessage ComponentCreatedFromFilesSharedAmongLibraries()
        {
            return new GenericConversionMessageConstructor("ComponentCreatedFromFilesSharedAmongLibraries",
                ConversionMessages.ComponentCreatedFromFilesSharedAmongLibraries, MessageLevel.Info);
        }

        /// <summary>
        /// Reports that a component created from called VIs, libraries and code interface members
        /// only used by a single project library.
        /// </summary>
        /// <returns>>A message indicating the component has CLFN-called files only used by one project library.</returns>
        public static ConversionMessage ComponentCreatedFromFilesUsedBySingleLibrary(string libraryName)
        {
            return new GenericConversionMessageConstructor("ComponentCreatedFromFilesUsedBySingleLibrary",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.ComponentCreatedFromFilesUsedBySingleLibrary, libraryName), MessageLevel.Info);
        }

        /// <summary>
        /// Reports that a component is created from called VIs, libraries and code interface members
        /// for all project libraries that call into shared libraries.
        /// </summary>
        /// <returns>A message indicating which files are hoisted into a single CLFN Component.</returns>
        public static ConversionMessage ComponentCreatedFromMergedLibraries()
        {
            return new GenericConversionMessageConstructor("ComponentCreatedFromMergedLibraries",
                ConversionMessages.ComponentCreatedFromMergedLibraries, MessageLevel.Info);
        }

        /// <summary>
        /// Gets a message indicating that a component is created from called VIs, libraries and
        /// code interface members across the following set of targets.
        /// </summary>
        /// <returns>A message indicating targets that share files are part of a CLFN Component.</returns>
        public static ConversionMessage ComponentCreatedFromFilesSharedAmongTargets()
        {
            return new GenericConversionMessageConstructor("ComponentCreatedFromFilesSharedAmongTargets",
                ConversionMessages.ComponentCreatedFromFilesSharedAmongTargets, MessageLevel.Info);
        }

        /// <summary>
        /// Gets a message indicating that the set of code interface members and called files contributed
        /// by targets is only used by a single target. This target's members are being hoisted into their
        /// own component to preserve target boundaries.
        /// </summary>
        /// <returns>A message indicating the target has CLFN-called files only used by the target.</returns>
        public static ConversionMessage ComponentCreatedFromFilesUsedBySingleTarget(string targetName)
        {
            return new GenericConversionMessageConstructor("ComponentCreatedFromFilesUsedBySingleTarget",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.ComponentCreatedFromFilesUsedBySingleTarget, targetName), MessageLevel.Info);
        }

        /// <summary>
        /// Reports that a component was created because some set of VIs, code interface members, and libraries in the project
        /// were used by the project but not by a specific target.
        /// </summary>
        /// <returns></returns>
        public static ConversionMessage ComponentCreatedFromLooseFiles()
        {
            return new GenericConversionMessageConstructor("ComponentCreatedFromLooseFiles", ConversionMessages.ComponentCreatedFromLooseFiles,
                MessageLevel.Info);
        }

        /// <summary>
        /// A conversion message with the specified message id, text, level and tags.
        /// </summary>
        private class GenericConversionMessageConstructor : ConversionMessage
        {
            /// <summary>
            /// Messages built without an explicit capture mode default to AutoCaptureAllInfo. An
            /// empty tag array is allowed and means the message has no tags.
            /// </summary>
            internal GenericConversionMessageConstructor(string messageId, string messageText, MessageLevel level,
                params MessageTag[] messageTags)
                : base(messageId, messageText, level, messageTags, ConversionInfoCapture.AutoCaptureAllInfo)
            {
            }

            /// <summary>
            /// Use this overload to override the capture mode. ErrorLoadingFile(string) and the
            /// unique-per-entry factory pass NeverCapture through it.
            /// </summary>
            internal GenericConversionMessageConstructor(string messageId, string messageText, MessageLevel level,
                ConversionInfoCapture capture, params MessageTag[] messageTags)
                : base(messageId, messageText, level, messageTags, capture)
            {
            }

            /// <summary>
            /// Builds a message flagged IsUniquePerConversionEntry, which also never captures
            /// conversion info. SequenceStructureIsRemovedInsideClockDrivenLoop is the only caller
            /// here.
            /// </summary>
            internal static ConversionMessage CreateUniquePerConversionEntryConversionMessage(string messageId, string messageText, MessageLevel level,
                params MessageTag[] messageTags)
            {
                // The object initializer runs after the base constructor, so the flag is set on
                // top of the NeverCapture configuration.
                return new GenericConversionMessageConstructor(messageId, messageText, level, ConversionInfoCapture.NeverCapture, messageTags)
                {
                    IsUniquePerConversionEntry = true
                };
            }
        }

        /// <summary>
        /// Gets a message indicating that the wired terminal's type definition changes won't affect the caller.
        /// </summary>
        /// <returns>Message about changes to the type definition will not affect the caller.</returns>
        public static ConversionMessage TypeDefinitionWithMultipleControlsNotSupported(string originalTypedefName)
        {
            return new GenericConversionMessageConstructor("TypeDefinitionWithMultipleControlsNotSupported",
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.TypeDefinitionWithMultipleControlsNotSupported, originalTypedefName),
                MessageLevel.ManualFix);
        }

        /// <summary>
        /// Gets a message indicating that the typedef for a particular constant could not be resolved. This may occur
        /// when the cluster is virtually empty and the connection cannot be made due to the ambiguity. Or, it could occur
        /// because the constant's type no longer matches what's required by the node so the typedef name was removed.
        /// Users can convert allowing ambiguous typedefs and we can report on the clusters that have no elements,
        /// or for the second issue, the converter can account for the discrepency.
        /// </summary>
        /// <returns>Message about a typedef of a constant that is not able to be resolved.</returns>
        public static ConversionMessage TypeDefinitionForConstantCouldNotBeResolved(string typeDefinitionName)
        {
            return new GenericConversionMessageConstructor("TypeDefinitionForConstantCouldNotBeResolved", string.Format(CultureInfo.CurrentCulture, ConversionMessages.TypeDefinitionForConstantCouldNotBeResolved,
                    typeDefinitionName), MessageLevel.ManualFix);
        }

        /// <summary>
        /// Gets a message indicating that the type definition name found in the source file could not be found for a control.
        /// For example, the type def name may be missing, but the typedef name may also map to another type we are not
        /// expecting to find such as a bundle, but that is not what the node is wired to.
        /// 
        /// This message is not being used for case where the typedef name doesn't resolve to what the node p in the project.
        /// </summary>
        /// <param name="typeDefinitionName">The name of the Type Definition not found for a given control.</param>
        /// <returns>Message about a type definition not found in the source for a control.</returns>
        public static ConversionMessage TypeDefinitionForControlCouldNotBeResolved(string typeDefinitionName)
        {
            return new GenericConversionMessageConstructor("TypeDefinitionForControlCouldNotBeResolved", string.Format(CultureInfo.CurrentCulture, ConversionMessages.TypeDefinitionForControlCouldNotBeResolved,
                    typeDefinitionName), MessageLevel.ManualFix);
        }

        /// <summary>
        /// Gets a message indicating that a given remote serial target could not be registered after conversion.
        /// Remote native targets may be converted to multiple files. This happens when a translation converts a target in an unknown way. Converted targets
        /// may add some target to the project as a place holder, so that a library that uses only that particular target can be converted as well. In this case, users can contribute
        /// information to how a given remote target is converted to their settings file.
        /// </summary>
        /// <param name="targetName">The user-configured name of the remote native target.</param>
        /// <returns>Message that a given remote native target could not be registered after conversion.</returns>
        public static ConversionMessage RemoteNativeTargetNotRegistered(string targetName)
        {
            return new GenericConversionMessageConstructor("RemoteNativeTargetNotRegistered", string.Format(CultureInfo.CurrentCulture, ConversionMessages.RemoteNativeTargetNotRegistered,
                    targetName), MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message indicating that the remote native target setup properties were not converted with the target registration file.
        /// Remote native targets may be converted to multiple files. This happens when a translation converts a target in an unknown way. Converted targets
        /// may add some target to the project as a place holder, so that a library that uses only that particular target can be converted as well. In this case, the
        /// converter may have determined how to create the target registration but not how to specify the native target options such as target type and vendor.
        /// </summary>
        /// <param name="targetName">The user-configured name of the remote native target.</param>
        /// <returns>Message that a given remote native target's settings could not be converted.</returns>
        public static ConversionMessage RemoteNativeTargetPropertiesNotConverted(string targetName)
        {
            return new GenericConversionMessageConstructor("RemoteNativeTargetPropertiesNotConverted", string.Format(CultureInfo.CurrentCulture, ConversionMessages.RemoteNativeTargetPropertiesNotConverted,
                    targetName), MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message telling that numpy marshalling is not supported in LabVIEW NXG Python Node.
        /// </summary>
        /// <returns>The conversion message..</returns>
        public static ConversionMessage PythonNodeNumPyMarshallingNotSupported()
        {
            // Formatted with no arguments, so the resource must contain no unescaped placeholders.
            return new GenericConversionMessageConstructor("PythonNodeNumPyMarshallingNotSupported", 
                string.Format(CultureInfo.CurrentCulture, ConversionMessages.PythonNodeNumPyMarshallingNotSupported),
                MessageLevel.ManualFix, MessageTag.Placeholder);
        }

        /// <summary>
        /// Gets a message indicating that a LabVIEW class with parent interface is not supported.
        /// </summary>
        /// <returns>Message that a LabVIEW class with parent interface is not supported.</returns>
        public static ConversionMessage ClassWithParentInterfaceNotSupported()
        {
            return new GenericConversionMessageConstructor("ClassWithParentInterfaceNotSupported", ConversionMessages.ClassWithParentInterfaceNotSupported,
                MessageLevel.ManualFix);
        }

        /// <summary>
        /// Gets a message indicating that merge errors input is not supported in NXG.
        /// </summary>
        /// <returns>Message indicating that merge errors input is not supported.</returns>
        public static ConversionMessage MergeErrorsInputNotSupported()
        {
            return new GenericConversionMessageConstructor("MergeErrorsInputNotSupported",
                ConversionMessages.MergeErrorsInputNotSupported,
                MessageLevel.ManualFix);
        }

        /// <summary>
        /// Gets a message indicating that an Interface method reference which used to have a Class type has been converted to an UnknownObject.
        /// This indicates false negatives may be caused by execution order issues in the source, which will be flagged by LabVIEW NXG when bound
        /// to an unknown type instead of a known type.
        /// </summary>
        /// <returns>Message indicating that an Interface method reference which used to have a Class type has been converted to an UnknownObject.</returns>
        public static ConversionMessage InterfacePropertyInstanceTypeNotSupported()
        {
            return new GenericConversionMessageConstructor("InterfacePropertyInstanceTypeNotSupported",
                ConversionMessages.InterfacePropertyInstanceTypeNotSupported, MessageLevel.ManualFix, MessageTag.Placeholder);
        }

        /// <summary>
        /// Gets a message indicating that the window position for custom coordinate systems has changed.
        /// </summary>
        /// <returns>Message indicating that the window position for custom coordinate systems has changed.</returns>
        public static ConversionMessage CustomWindowPositionCoordinateSystemChanged()
        {
            return new GenericConversionMessageConstructor("CustomWindowPositionCoordinateSystemChanged",
                ConversionMessages.CustomWindowPositionCoordinateSystemChanged,
                MessageLevel.ReviewRequired);
        }

        /// <summary>
        /// Gets a message indicating that a window configuration on the 
        /// use current window position parameter has been changed from true to false.
        /// </summary>
        /// <returns>Message indicating that the window position for the use current window position parameter.</returns>
        public static ConversionMessage UseCurrentWindowPositionNotSupported()
        {
            return new GenericConversionMessageConstructor("UseCurrentWindowPositionNotSupported",
                ConversionMessages.UseCurrentWindowPositionNotSupported,
                MessageLevel.ReviewRequired);
        }
        
    }
}
