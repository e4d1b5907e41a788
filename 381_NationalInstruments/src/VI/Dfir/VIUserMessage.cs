using NationalInstruments.SourceModel;
using System.ComponentModel.Composition;
using System.Resources;
using NationalInstruments.Compiler;
using System;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Common static messages for use in any VI
    /// </summary>
    public static class VIUserMessage
    {            
        /// <summary>
        /// Error message key for when the TDMS input terminal cannot receive any data as it is unwired.
        /// </summary>
        public static readonly MessageDescriptor TdmsInputTerminalUnwired = CreateMessageDescriptor("TdmsInputTerminalUnwired");
    
        /// <summary>
        /// Message for invalid VI path when linking against virtual instruments in memory.
        /// </summary>
        public static readonly MessageDescriptor VIInteropInvalidVIPath = CreateMessageDescriptor("VIInteropInvalidVIPath");

        /// <summary>
        /// Message for no version of LabVIEW found to use to link against virtual instruments in memory.
        /// </summary>
        public static readonly MessageDescriptor VIInteropLabVIEWNotFound = CreateMessageDescriptor("VIInteropLabVIEWNotFound");

        /// <summary>
        /// Message Key for unsupported input to Waveform calculation nodes.
        /// </summary>
        public static readonly MessageDescriptor WaveformUnaryNodeUnsupportedInput = CreateMessageDescriptor("WaveformUnaryNodeUnsupportedInput");

        /// <summary>
        /// Error for forgetting to pass in an ActiveX session when trying to use an ActiveX automation method.
        /// </summary>
        public static readonly MessageDescriptor ActiveXRefnumExpected = CreateMessageDescriptor("ActiveXRefnumExpected");

        /// <summary>
        /// Message stating that you can't use a Dynamic Data Type parameter to automate the calling of virtual instruments in memory.
        /// </summary>
        public static readonly MessageDescriptor VIInteropDynamicDispatchParameterNotAllowed = CreateMessageDescriptor("VIInteropDynamicDispatchParameterNotAllowed");

        /// <summary>
        /// Message stating that a virtual instrument's version (compatibility version) is incompatible with the current LabVIEW version you are using to link against virtual instruments in memory (Interop).
        /// </summary>
        public static readonly MessageDescriptor IncompatibleInteropVersion = CreateMessageDescriptor("IncompatibleInteropVersion");

        /// <summary>
        /// Message stating that a terminal is using a data type not supported by Interop.
        /// </summary>
        public static readonly MessageDescriptor VIInteropTerminalTypeUnsupported = CreateMessageDescriptor("VIInteropTerminalTypeUnsupported");

        /// <summary>
        /// Message stating the VI version specified doesn't exist on disk.
        /// </summary>
        public static readonly MessageDescriptor VIInteropVersionDoesNotExist = CreateMessageDescriptor("VIInteropVersionDoesNotExist");

        /// <summary>
        /// Message stating that the target is ERT, unsupported by Open VI Reference.
        /// </summary>
        public static readonly MessageDescriptor OpenVIReferenceTargetUnsupported = CreateMessageDescriptor("OpenVIReferenceTargetUnsupported");

        /// <summary>
        /// Message stating that the data type of an IO name constant is not compatible with the selected resource.
        /// </summary>
        public static readonly MessageDescriptor IONameConstantDataTypeNotCompatibleWithSelectedResource = CreateMessageDescriptor("IONameConstantDataTypeNotCompatibleWithSelectedResource");

        /// <summary>
        /// Message Key for creating a control reference with an invalid g type.
        /// </summary>
        public static readonly MessageDescriptor CreateControlInvalidReference = CreateMessageDescriptor("CreateControlInvalidGType");

        /// <summary>
        /// Message key for when the control reference (Control Reference node) points to an unplaced data item
        /// </summary>
        public static readonly MessageDescriptor ControlReferenceNodePointingToUnplacedControl = CreateMessageDescriptor("ControlReferenceNodePointingToUnplacedControl");

        /// <summary>
        /// Message Key for when there is more than one binding for a single data item.
        /// </summary>
        public static readonly MessageDescriptor MoreThanOneControlBindingToDataItemNotAllowed = CreateMessageDescriptor("MoreThanOneControlBindingToDataItemNotAllowed");

        /// <summary>
        /// Error for when the resource provided by Find Resources selected an ambiguous resource, ex. "usb" on Windows.
        /// </summary>
        public static readonly MessageDescriptor AmbiguousResourceSelected = CreateMessageDescriptor("AmbiguousResourceSelected");

        /// <summary>
        /// Error descriptions resource dictionary name
        /// </summary>
        public const string ResourceDictionaryName = "NationalInstruments.VI.Dfir.VI";

        /// <summary>
        /// Creates a message descriptor corresponding to a resource message given a string key.
        /// </summary>
        /// <param name="messageKey">Key for the message in a resource dictionary.</param>
        /// <returns>Newly created MessageDescriptor for the given key.</returns>
        private static MessageDescriptor CreateMessageDescriptor(string messageKey)
        {
            // A descriptor holds only the dictionary name and the key; the text is looked up from
            // resources later.
            return new MessageDescriptor(ResourceDictionaryName, messageKey);
        }
    }

    /// <summary>
    /// Short description attribute keys, used to display variable text for the user.
    /// </summary>
    public static class VIDfirMessageAttributeKeys
    {
        /// <summary>
        /// Attribute key corresponding to the ambiguous resource name.
        /// </summary>
        public static readonly string AmbiguousResource = "AmbiguousResource";
    }

    /// <summary>
    /// Provides error descriptions for error codes defined in LabVIEW VI
    /// This is exported under IProvideCompilerErrorText.
    /// </summary>
    [Export(typeof(IProvideCompilerErrorText))]
    [ExportMetadata("ResourceDictionary", VIUserMessage.ResourceDictionaryName)]
    public class VIUserMessages : IProvideCompilerErrorText
    {
        /// <summary>
        /// Resource manager for the user friendly error/warning descriptions,parameter key,parameter value
        /// </summary>
        public ResourceManager Descriptions
        {
            get
            {
                // This reads resources from a type in a different namespace than this class.
                return NationalInstruments.LabVIEW.VI.Dfir.VIUserMessageDescriptions.ResourceManager;
            }
        }

        /// <summary>
        /// Resource manager for the short error/warning descriptions
        /// </summary>
        public ResourceManager AttributeTitles
        {
            get
            {
                return NationalInstruments.LabVIEW.VI.Dfir.DfirMessageAttributeKeys.ResourceManager;
            }
        }

        /// <summary>
        /// Method to convert attribute values
        /// </summary>
        public Func<string, object, string> AttributeValuesTranslator
        {
            get
            {
                // Returning null means no translator is supplied for attribute values.
                return null;
            }
        }
    }

}
