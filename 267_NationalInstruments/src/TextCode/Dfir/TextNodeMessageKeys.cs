using NationalInstruments.Core;

namespace NationalInstruments.TextCode.Dfir
{
    /// <summary>
    /// Message keys for messages associated with nodes.
    /// Diagram editors will look up the corresponding message key in a twin nested type for the node's type by using the node type name and the message key
    /// </summary>
    /// <example>
    /// for the product node, a Description object, if present, will attempt to look up the member within the twin nested type of NodeMessageKeys called "ProductDescription"
    /// </example>
    public static class TextNodeMessageKeys
    {
        /// <summary>
        /// The line of text of a node
        /// </summary>
        public static readonly string LineNumber = "LineNumber".NotLocalized();
        /// <summary>
        /// The line position of a node
        /// </summary>
        public static readonly string LinePosition = "LinePosition".NotLocalized();
        /// <summary>
        /// The text range of the text block
        /// </summary>
        public static readonly string TextRange = "TextRange".NotLocalized();
        /// <summary>
        /// The specific text position in a text block
        /// </summary>
        public static readonly string TextPosition = "TextPosition".NotLocalized();
        
        internal static readonly string ActionMessage = "TextCodeDfirNodeRequestsAction".NotLocalized();
        internal static readonly string ActionMessageParameter = "TextCodeDfirNodeActionMessageParameter".NotLocalized();

        internal static readonly string Description = "Description".NotLocalized();
        internal static readonly string Information = "Information".NotLocalized();
        internal static readonly string VariableName = "VariableName".NotLocalized();
    }
}
