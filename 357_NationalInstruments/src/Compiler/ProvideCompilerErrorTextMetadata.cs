using System.Collections.Generic;
using NationalInstruments.Core;
using System.ComponentModel.Composition;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Provides the MEF metadata for the <see cref="IProvideCompilerErrorText"/>.
    /// </summary>
    [Foundation.Preserve(AllMembers = true)]
    public class ProvideCompilerErrorTextMetadata : MetadataViewBase, IProvideCompilerErrorTextMetadata
    {
        /// <summary>
        /// The name of the export metadata that determines which version of LabVIEW to use for compile error strings.
        /// </summary>
        public const string ResourceDictionaryName = "ResourceDictionary";

        /// <summary>
        /// The name of type in the container that uses the strings of self-documenting elements.
        /// </summary>
        public const string ShippingCategoryName = "ResourceDictionary";

        /// <summary>
        /// Initializes a new instance of <see cref="ProvideCompilerErrorTextMetadata"/> using the given metadata.
        /// </summary>
        /// <param name="metadataValues">A mapping of string to values (which will be converted into strongly typed MEF "export metadata" in the concrete implementations)
        ///     that comprise MEF "metadata" for a given MEF export.</param>
        public ProvideCompilerErrorTextMetadata(IDictionary<string, object> metadataValues) : base(metadataValues)
        { }

        /// <summary>
        /// Gets the resource dictionary to relate between the current VI and the
        /// dictionary that the platform being targeted uses for error messages.
        /// </summary>
        public string ResourceDictionary { get; private set; }
    }
}
