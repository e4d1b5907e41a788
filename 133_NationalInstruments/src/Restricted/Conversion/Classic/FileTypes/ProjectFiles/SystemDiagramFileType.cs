/*
 * File type exported as a shared part that claims no file extensions, has an empty model
 * definition keyword and is never added to a project. Its CreateFile always throws
 * NotSupportedException.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Conversion.Classic.FileTypes.ProjectFiles
{
    [Export(typeof(SystemDiagramFileType))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class SystemDiagramFileType : ConvertibleFileType
    {
        /// <inheritdoc />
        public override BindingKeyword NextGenModelDefinitionType
        {
            // Empty keyword, so no next-gen model definition type is tied to this file type.
            get { return BindingKeyword.Empty; }
        }

        /// <inheritdoc />
        public override IEnumerable<string> SupportedFileExtensions
        {
            // Empty, so extension matching never selects this file type.
            get { return Enumerable.Empty<string>(); }
        }

        /// <inheritdoc />
        public override bool AddToProject
        {
            get { return false; }
        }

        /// <inheritdoc />
        public override ClassicFile CreateFile(ICompositionHost host, LVPath path)
        {
            // Always throws, so files of this type cannot be created through the type itself.
            throw new System.NotSupportedException("SharedResourceCollectionFiles cannot be created through their file type; they must be instantiated by a project.");
        }
    }
}
