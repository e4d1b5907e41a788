using System.ComponentModel.Composition;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Provides the MEF metadata for the <see cref="IProvideCompilerErrorText"/>.
    /// </summary>
    [Foundation.Preserve(AllMembers = true)]
    [MetadataViewImplementation(typeof(ProvideCompilerErrorTextMetadata))]
    public interface IProvideCompilerErrorTextMetadata
    {
        /// <summary>
        /// Gets the resource dictionary to relate between the current VI and the
        /// dictionary that the platform being targeted uses for error messages.
        /// </summary>
        string ResourceDictionary { get; }
    }
}
