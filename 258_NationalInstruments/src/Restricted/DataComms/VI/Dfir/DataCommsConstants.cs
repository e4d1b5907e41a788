using NationalInstruments.Core;
using System;
using System.Collections.Generic;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    /// <summary>
    /// Key names for request properties. The values are wrapped in NotLocalized so the text stays
    /// the same in every language. Changing a value changes the key itself, not just a displayed
    /// label. Whatever reads these requests has to see the same text.
    /// </summary>
    static class DataCommsConstants
    {
        /// <summary>
        /// The Request Service Name constant
        /// </summary>
        public static readonly string RequestServiceName = LocalizationHelpers.NotLocalized("ServiceName");

        /// <summary>
        /// The Request Plugin Name constant
        /// </summary>
        public static readonly string RequestPluginName = LocalizationHelpers.NotLocalized("Name");

        /// <summary>
        /// The Request RPC Uri constant
        /// </summary>
        public static readonly string RequestUri = LocalizationHelpers.NotLocalized("URI");

        /// <summary>
        /// The Request Remote Access constant
        /// </summary>
        public static readonly string RequestAccess = LocalizationHelpers.NotLocalized("Access");

        /// <summary>
        /// The Request Initial Value constant
        /// </summary>
        public static readonly string RequestInitialValue = LocalizationHelpers.NotLocalized("InitialValue");

        /// <summary>
        /// The Request Data Type constant
        /// </summary>
        public static readonly string RequestDataType = LocalizationHelpers.NotLocalized("DataType");

        /// <summary>
        /// The Request Scope constant
        /// </summary>
        public static readonly string RequestScope = LocalizationHelpers.NotLocalized("Scope");

        /// <summary>
        /// The Request Deterministic Access constant
        /// </summary>
        public static readonly string RequestDeterministicAccess = LocalizationHelpers.NotLocalized("DeterministicAccess");

        /// <summary>
        /// The Request Timestamp constant
        /// </summary>
        public static readonly string RequestTimestamp = LocalizationHelpers.NotLocalized("Timestamp");

        /// <summary>
        /// The Request Paradigm constant
        /// </summary>
        public static readonly string RequestParadigm = LocalizationHelpers.NotLocalized("Paradigm");

        /// <summary>
        /// The Request Element Allocation Mode constant
        /// </summary>
        public static readonly string RequestElementAllocationMode = LocalizationHelpers.NotLocalized("ElementAllocationMode");

        /// <summary>
        /// The Request Buffer Size constant
        /// </summary>
        public static readonly string RequestBufferSize = LocalizationHelpers.NotLocalized("BufferSize");

        /// <summary>
        /// The request Send Queue Size constant
        /// </summary>
        public static readonly string RequestMessageSendingQueueSize = LocalizationHelpers.NotLocalized("MessageSendindQueueSize");

        /// <summary>
        /// The request Receive Queue Size constant
        /// </summary>
        public static readonly string RequestMessageReceivingQueueSize = LocalizationHelpers.NotLocalized("MessageReceivingQueueSize");

        /// <summary>
        /// The request Remote Write Access constant
        /// </summary>
        public static readonly string RequestWriteAccess = LocalizationHelpers.NotLocalized("RemoteWriteAccess");

        /// <summary>
        /// Endpoint property names. As with the request keys, the exact string is the identifier,
        /// so it must not be reworded.
        /// </summary>
        public static readonly string LinkingRoleEndpointPropertyName = LocalizationHelpers.NotLocalized("LinkingRole");

        public static readonly string LinkingTypeEndpointPropertyName = LocalizationHelpers.NotLocalized("LinkingToMessagingService");

        /// <summary>
        /// This is a dotted resource name, not a file-system path.
        /// </summary>
        public static readonly string RcxDirectoryPath = LocalizationHelpers.NotLocalized("NationalInstruments.Restricted.DataComms.Resources.Refnums"); 

        /// <summary>
        /// A relative path segment for resources, kept apart from the dotted name above.
        /// </summary>
        public static readonly string RcxProviderRelativePathToResources = LocalizationHelpers.NotLocalized("Resources");

        /// <summary>
        /// Upper bound on a static tag resource name's length, declared once so all uses share the
        /// same limit.
        /// </summary>
        public static readonly int StaticTagResourceMaxNameLength = 255;
    }
}
