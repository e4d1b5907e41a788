using System;

namespace NationalInstruments.TextCode.Text
{
    /// <summary>
    /// Context information for runtime parsings of definitions via <see cref="TextCodeCache" />.
    /// </summary>
    public class TextCodeParseContext
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TextCodeParseContext"/> class and onlt specifies the type of parsed element,
        /// but no other IO context information.
        /// </summary>
        /// <param name="parseElementType">The type of the parse element.</param>
        public TextCodeParseContext(Type parseElementType) : this(null, false, parseElementType)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TextCodeParseContext"/> class.
        /// </summary>
        /// <param name="storagePath">A path already known to be associated with the reference text.</param>
        /// <param name="inSync"><see langword="true"/> if the file from which the text was obtained is in sync with the in-memory text, <see langword="false"/> otherwise</param>
        /// <param name="parseElementType">The type of the parse element.</param>
        public TextCodeParseContext(string storagePath, bool inSync, Type parseElementType)
        {
            // No validation is done. The single-argument constructor passes a null path.
            StoragePath = storagePath;
            // The single-argument constructor always pairs the null path with InSync false.
            InSync = inSync;
            // All three values are set only here. This class never uses the private setters again,
            // so a context is fixed after construction.
            ParseElementType = parseElementType;
        }

        /// <summary>
        /// Gets the path to source file on disk already known to be associated with the reference text.
        /// </summary>
        /// <value>The storage path.</value>
        public string StoragePath { get; private set; }
        
        /// <summary>
        /// Gets a value indicating whether the reference text is in sync with what is currently on disk at <see cref="StoragePath"/>.
        /// </summary>
        /// <value><see langword="true"/> if in sync; <see langword="false"/> otherwise.</value>
        public bool InSync { get; private set; }

        /// <summary>
        /// Gets the type of the parsed element.
        /// </summary>
        /// <value>The type of the parsed element.</value>
        public Type ParseElementType { get; private set; }
    }
}
