using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;

namespace NationalInstruments.Conversion.Classic.FileTypes
{
    /// <summary>
    /// Represents the "InMemoryComponentDefinition" file type.
    /// </summary>
    [Export(typeof(InMemoryComponentFileType))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class InMemoryComponentFileType : ConvertibleFileType
    {
        /// <summary>
        /// Gets the next generation model definition type.
        /// </summary>
        /// <value>
        /// The type of the next generation model definition.
        /// </value>
        public override BindingKeyword NextGenModelDefinitionType
        {
            // Converted content is created as a ComponentDefinition model.
            get { return (BindingKeyword)"ComponentDefinition"; }
        }

        /// <summary>
        /// Gets the supported file extensions.
        /// </summary>
        /// <value>
        /// The supported file extensions.
        /// </value>
        public override IEnumerable<string> SupportedFileExtensions
        {
            // No extensions are listed, so this type is never chosen by file extension; files of
            // it are created directly.
            get { return System.Linq.Enumerable.Empty<string>(); }
        }

        /// <summary>
        /// Creates a ClassicFile instance for the given path.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <param name="path">The path.</param>
        /// <returns>A new file instance.</returns>
        public override ClassicFile CreateFile(ICompositionHost host, LVPath path)
        {
            return new Restricted.Conversion.Classic.FileTypes.InMemoryComponentFile(host, path);
        }
    }
}
