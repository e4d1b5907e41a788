using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.Restricted.Conversion.Classic.Converters;

namespace NationalInstruments.Conversion.Classic.FileTypes
{
    /// <summary>
    /// Represents the "InMemorySharedLibraryCallDocument" file type.
    /// </summary>
    [Export(typeof(ClassicFileType))]
    [Export(typeof(InMemorySharedLibraryDocumentType))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class InMemorySharedLibraryDocumentType : ConvertibleFileType
    {
        public const string Extension = ".sli";

        /// <summary>
        /// Gets the file extensions supported by this file type.
        /// </summary>
        /// <value>
        /// The supported file extensions.
        /// </value>
        public override IEnumerable<string> SupportedFileExtensions
        {
            // The dotted ".sli" form is used for matching, while the converter output uses "sli"
            // with no dot.
            get { return Extension.ToEnumerable(); }
        }

        /// <summary>
        /// Gets the type of the next definition.
        /// </summary>
        /// <value>
        /// The type of the next generation model definition.
        /// </value>
        public override BindingKeyword NextGenModelDefinitionType
        {
            get { return SharedLibraryDefinition.ModelDefinitionTypeKeyword; }
        }

        /// <summary>
        /// Creates a ClassicFile instance for the given path.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <param name="path">The path.</param>
        /// <returns>A new file instance.</returns>
        public override ClassicFile CreateFile(ICompositionHost host, LVPath path)
        {
            // The path-only constructor leaves the library path and path type unset.
            return new SharedLibraryDocument(host, path);
        }

    }
}
