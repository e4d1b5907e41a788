using System;

namespace NationalInstruments.TextCode.Text
{
    /// <summary>
    /// Represents a context for parsing a TextCode node.
    /// </summary>
    public class TextCodeParseContext
    {
        /// <summary>
        /// Creates a new instance of the <see cref="TextCodeParseContext"/> class.
        /// </summary>
        /// <param name="parseElementType">Element for which the language services is being provided.
        /// Used to select a <see cref="NamedLanguageService"/> when 
        /// multiple are provided.</param>
        public TextCodeParseContext(Type parseElementType)
            : this(null, false, parseElementType)
        {
        }

        /// <summary>
        /// Creates a new instance of the <see cref="TextCodeParseContext"/> class.
        /// </summary>
        /// <param name="storagePath">Current file location of the TextCode node.</param>
        /// <param name="inSync">Is the TextCode up to date with the document.</param>
        /// <param name="parseElementType">Element for which the language services is being provided.
        /// Used to select a <see cref="NamedLanguageService"/> when 
        /// multiple are provided.</param>
        public TextCodeParseContext(string storagePath, bool inSync, Type parseElementType)
        {
            // The single-argument constructor leaves StoragePath null and InSync false. The
            // setters are private, so a context does not change after construction.
            // ParseElementType is what selects among several NamedLanguageService entries.
            StoragePath = storagePath;
            InSync = inSync;
            ParseElementType = parseElementType;
        }

        /// <summary>
        /// Current file location of the TextCode node.
        /// </summary>
        public string StoragePath { get; private set; }

        /// <summary>
        /// Is the TextCode up to date with the document.
        /// </summary>
        public bool InSync { get; private set; }

        /// <summary>
        /// Type of the element requested the language services. Used to select a <see cref="NamedLanguageService"/>  when multiple <see cref="NamedLanguageService"/> are provided.
        /// </summary>
        public Type ParseElementType { get; private set; }
    }
}
