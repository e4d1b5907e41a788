using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.TextCode.SourceModel
{
    /// <summary>
    /// Attribute used to associate a <see cref="TextCodeLanguage"/> with an element type that should parse using it.
    /// </summary>
    [MetadataAttribute, AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ExportLanguageAttribute : ExportAttribute, INodeTypeProvider
    {
        /// <summary>
        /// Creates a new instance of the ExportLanguageAttribute class.
        /// </summary>
        /// <param name="nodeType">The node type this language can parse. You must export a Language for each type of element you wish to parse.</param>
        public ExportLanguageAttribute(Type nodeType) : base(typeof(TextCodeLanguage))
        {
            // One attribute exports one language for one node type; AllowMultiple is false, so a
            // class cannot register the same way for several types.
            NodeType = nodeType;
        }

        /// <summary>
        /// The type of the Element this Language can parse.
        /// </summary>
        public Type NodeType { get; private set; }
    }
}
