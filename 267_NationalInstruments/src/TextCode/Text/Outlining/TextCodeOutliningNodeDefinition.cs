using System;

namespace NationalInstruments.TextCode.Text.Outlining
{
    /// <summary>
    /// Instructs how an outlining element is formed.
    /// </summary>
    public class TextCodeOutliningNodeDefinition
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TextCodeOutliningNodeDefinition"/> class.
        /// </summary>
        /// <param name="key">Key for the node.</param>
        public TextCodeOutliningNodeDefinition(string key) :
            this(key, string.Empty, false, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TextCodeOutliningNodeDefinition"/> class.
        /// </summary>
        /// <param name="key">Key for the node.</param>
        /// <param name="defaultCollapsedContent">Sets the content to display for the node when it's collapsed.</param>
        /// <param name="isImplementation">Flag determines if a node is considered an implementation type.</param>
        /// <param name="hasEndDelimiter">Flag determines if the node ends with a special end delimiter.</param>
        public TextCodeOutliningNodeDefinition(string key, string defaultCollapsedContent, bool isImplementation, bool hasEndDelimiter)
        {
            // An empty key is also rejected, although the exception type is ArgumentNullException.
            if (string.IsNullOrEmpty(key))
            {
                throw new ArgumentNullException("key");
            }

            Key = key;
            // Always starts collapsible; IsDefaultCollapsed keeps its false default until a caller
            // sets it.
            IsCollapsible = true;
            // The single-argument overload passes string.Empty here; this overload stores null if
            // null is given.
            DefaultCollapsedContent = defaultCollapsedContent;
            IsImplementation = isImplementation;
            HasEndDelimiter = hasEndDelimiter;
        }

        /// <summary>
        /// Gets or sets if the node contains an end delimiter.
        /// NOTE: Not all outlining mechanisms are built off a parser, some will use a lexer. Thus, we will have to rely on a lexer token to represent the end of a node.
        /// </summary>
        public bool HasEndDelimiter { get; set; }

        /// <summary>
        /// Gets or sets if the nodes of this type are collapsible.
        /// </summary>
        public bool IsCollapsible { get; set; }

        /// <summary>
        /// Gets or sets if a node is collapsed by default.
        /// </summary>
        public bool IsDefaultCollapsed { get; set; }

        /// <summary>
        /// Gets or sets the flag if a node is considered an implementation type.
        /// </summary>
        public bool IsImplementation { get; set; }

        /// <summary>
        /// Gets or sets the key for the node type.
        /// </summary>
        public string Key { get; private set; }

        /// <summary>
        /// Gets or sets the node content when it's collapsed.
        /// </summary>
        public string DefaultCollapsedContent { get; set; }
    }
}
