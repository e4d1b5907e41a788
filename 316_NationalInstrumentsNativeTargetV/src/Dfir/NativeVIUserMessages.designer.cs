using NationalInstruments.CommonModel;
using NationalInstruments.VI.Dfir;
using NationalInstruments.VI.Design;
using Resx = NationalInstruments.NativeTarget.VI.Dfir;
using System.ComponentModel.Composition;

namespace NationalInstruments.NativeTarget.VI.Dfir
{
    /// <summary>
    /// Provides access to the user messages for this package.
    /// </summary>
    public static class NativeVIUserMessages
    {
        /// <summary>
        /// The name of the file that contains our strings
        /// </summary>
        public const string ResourceDictionaryName = "NI.NativeTarget.VI.Dfir";

        /// <summary>
        /// Create a message descriptor for the given message key.
        /// </summary>
        /// <param name="messageKey">Message key for the message descriptor</param>
        /// <returns>MessageDescriptor for this message key</returns>
        private static NationalInstruments.SourceModel.MessageDescriptor CreateMessageDescriptor(string messageKey)
        {
            return new NationalInstruments.SourceModel.MessageDescriptor(ResourceDictionaryName, messageKey);
        }

        /// <summary>
        /// VIInteropInvalidVIPath
        /// </summary>
        public static readonly NationalInstruments.SourceModel.MessageDescriptor VIInteropInvalidVIPath =
            CreateMessageDescriptor("VIInteropInvalidVIPath");

        /// <summary>
        /// VIInteropEmptyVIPath
        /// </summary>
        public static readonly NationalInstruments.SourceModel.MessageDescriptor VIInteropEmptyVIPath =
            CreateMessageDescriptor("VIInteropEmptyVIPath");

        /// <summary>
        /// VIInteropLabVIEWNotFound
        /// </summary>
        public static readonly NationalInstruments.SourceModel.MessageDescriptor VIInteropLabVIEWNotFound =
            CreateMessageDescriptor("VIInteropLabVIEWNotFound");

        /// <summary>
        /// VIInteropDynamicDispatchParameterNotAllowed
        /// </summary>
        public static readonly NationalInstruments.SourceModel.MessageDescriptor VIInteropDynamicDispatchParameterNotAllowed =
            CreateMessageDescriptor("VIInteropDynamicDispatchParameterNotAllowed");

        /// <summary>
        /// VIInteropTerminalTypeUnsupported
        /// </summary>
        public static readonly NationalInstruments.SourceModel.MessageDescriptor VIInteropTerminalTypeUnsupported =
            CreateMessageDescriptor("VIInteropTerminalTypeUnsupported");

        /// <summary>
        /// VIInteropVersionDoesNotExist
        /// </summary>
        public static readonly NationalInstruments.SourceModel.MessageDescriptor VIInteropVersionDoesNotExist =
            CreateMessageDescriptor("VIInteropVersionDoesNotExist");

        /// <summary>
        /// VIInteropVersionIncompatible
        /// </summary>
        public static readonly NationalInstruments.SourceModel.MessageDescriptor VIInteropVersionIncompatible =
            CreateMessageDescriptor("VIInteropVersionIncompatible");

        /// <summary>
        /// VIInteropEmptyVIName
        /// </summary>
        public static readonly NationalInstruments.SourceModel.MessageDescriptor VIInteropEmptyVIName =
            CreateMessageDescriptor("VIInteropEmptyVIName");

        /// <summary>
        /// VIInteropEmptyMachineName
        /// </summary>
        public static readonly NationalInstruments.SourceModel.MessageDescriptor VIInteropEmptyMachineName =
            CreateMessageDescriptor("VIInteropEmptyMachineName");

        /// <summary>
        /// VIInteropEmptyPortNumberOrServiceName
        /// </summary>
        public static readonly NationalInstruments.SourceModel.MessageDescriptor VIInteropEmptyPortNumberOrServiceName =
            CreateMessageDescriptor("VIInteropEmptyPortNumberOrServiceName");

        /// <summary>
        /// VIInteropConnectorPaneNotSelected
        /// </summary>
        public static readonly NationalInstruments.SourceModel.MessageDescriptor VIInteropConnectorPaneNotSelected =
            CreateMessageDescriptor("VIInteropConnectorPaneNotSelected");
    }
}
