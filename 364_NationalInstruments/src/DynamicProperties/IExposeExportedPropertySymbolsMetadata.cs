using System.Collections.Generic;
using System.ComponentModel.Composition;
using Foundation;

namespace NationalInstruments.DynamicProperties
{
    /// <summary>
    /// Metadata for exports that expose property symbols.
    /// </summary>
    [MetadataViewImplementation(typeof(ExposeExportedPropertySymbolMetadata))]
    [Preserve(AllMembers = true)]
    public interface IExposeExportedPropertySymbolsMetadata
    {
        /// <summary>
        /// Gets the binding keywords.
        /// </summary>
        ISet<string> BindingKeywords { get; }

        /// <summary>
        /// Gets the assembly qualified name of the type that defines the symbols.
        /// </summary>
        string AssemblyQualifiedTypeName { get; }
    }
}
