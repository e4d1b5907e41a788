/*
 * Defines the message descriptors for DataComms compile errors. Each descriptor pairs the shared
 * resource dictionary name with a message key.
 */
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.DataComms.Compiler
{
    static class DataCommsErrorMessage
    {
        /// <summary>
        /// Must stay equal to the ResourceDictionary export metadata on
        /// DataCommsCompileErrorMessageProvider, where the same literal is repeated.
        /// </summary>
        internal const string ResourceDictionaryName = "NationalInstruments.Restricted.DataComms.Compiler.DataCommsErrors";

        /// <summary>
        /// Gives every descriptor below the same dictionary name, so only the key differs between
        /// them.
        /// </summary>
        private static MessageDescriptor CreateMessageDescriptor(string messageKey)
        {
            return new MessageDescriptor(ResourceDictionaryName, messageKey);
        }

        /// <summary>
        /// Each key string equals its field name. The descriptors are created once, in the order
        /// written, during static initialization of the class.
        /// </summary>
        internal static readonly MessageDescriptor MessageEndpointCannotSendMessage = CreateMessageDescriptor("MessageEndpointCannotSendMessage");
        internal static readonly MessageDescriptor MessageEndpointCannotReceiveMessage = CreateMessageDescriptor("MessageEndpointCannotReceiveMessage");
        internal static readonly MessageDescriptor TagIsNotReadable = CreateMessageDescriptor("TagIsNotReadable");
        internal static readonly MessageDescriptor TagIsNotWritable = CreateMessageDescriptor("TagIsNotWritable");
        internal static readonly MessageDescriptor VariableIsNotReadable = CreateMessageDescriptor("VariableIsNotReadable");
        internal static readonly MessageDescriptor VariableIsNotWritable = CreateMessageDescriptor("VariableIsNotWritable");
        internal static readonly MessageDescriptor EmptyStaticTagProxyUrl = CreateMessageDescriptor("EmptyStaticTagProxyUrl");
        internal static readonly MessageDescriptor EmptyStaticTagName = CreateMessageDescriptor("EmptyStaticTagName");
        internal static readonly MessageDescriptor StaticTagNameTooLong = CreateMessageDescriptor("StaticTagNameTooLong");
    }
}
