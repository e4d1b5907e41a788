/*
 * Declares the message descriptors for text node messages, each a key in one shared resource
 * dictionary.
 */
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.TextCode.Editor.Dfir.Internal
{
    internal static class TextNodeMessageId
    {
        /// <summary>
        /// The exported error message provider uses this same name as its ResourceDictionary
        /// metadata, so it is registered under the dictionary these descriptors name.
        /// </summary>
        public const string ResourceDictionaryName = @"NationalInstruments.TextCode.Dfir.TextCodePluginNode";

        private static MessageDescriptor CreateMessageDescriptor(string messageKey)
        {
            return new MessageDescriptor(ResourceDictionaryName, messageKey);
        }

        /// <summary>
        /// Each key string repeats its field name, but it is a separate literal, so renaming a
        /// field leaves the key unchanged.
        /// </summary>
        public static readonly MessageDescriptor ErrorInTextCode = CreateMessageDescriptor(@"ErrorInTextCode");
        public static readonly MessageDescriptor TerminalNameIsInvalid = CreateMessageDescriptor(@"TerminalNameIsInvalid");
        public static readonly MessageDescriptor TerminalIsDuplicated = CreateMessageDescriptor(@"TerminalIsDuplicated");
        public static readonly MessageDescriptor TerminalNameIsEmpty = CreateMessageDescriptor(@"TerminalNameIsEmpty");
        public static readonly MessageDescriptor TerminalNameConflicts = CreateMessageDescriptor(@"TerminalNameConflicts");
        public static readonly MessageDescriptor TerminalsAvailable = CreateMessageDescriptor(@"TerminalsAvailable");
        public static readonly MessageDescriptor ParseResultAvailable = CreateMessageDescriptor(@"ParseResultAvailable");
    }
}
