using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace NationalInstruments.Conversion.Classic.FileTypes.Common
{
    /// <summary>
    /// A class to represent an external library file type.
    /// Extensions of the file type are hard coded here, and it is not patchable.
    /// </summary>
    [Export(typeof(ClassicFileType))]
    [Export(typeof(ExternalLibraryType))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ExternalLibraryType : DocumentType
    {
        /// <summary>
        /// Extension matching against this list is exact; casing and platform are not handled here.
        /// </summary>
        private readonly string[] _extensions = { ".dll", ".so" };

        /// <summary>
        /// Represents patchable support for many file extension types.
        /// </summary>
        public override IEnumerable<string> SupportedFileExtensions => _extensions;
        /// <summary>
        /// Gets a value indicating whether or not this file type is convertible.
        /// </summary>
        public override bool IsConvertible => false;

        /// <summary>
        /// Gets a value indicating whether or not this file type is copied to the destination folder.
        /// </summary>
        public override bool DoNotCopyFile
        {
            // Libraries are copied byte for byte and listed in the project as external files, but
            // never loaded.
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether this file type should be added to the project.
        /// </summary>
        public override bool AddToProject
        {
            get { return true; }
        }

        /// <summary>
        /// Creates a file given the environment and the path to the file.
        /// </summary>
        /// <param name="host">The host from which to pull appropriate MEF imports.</param>
        /// <param name="path">The path of the classic file.</param>
        public override ClassicFile CreateFile(Composition.ICompositionHost host, LVPath path)
        {
            return new NationalInstruments.Restricted.LabVIEW.Conversion.Classic.FileTypes.Common.UnknownFileType(host, path, this);
        }

        /// <summary>
        /// Gets the binding keyword to use in the next gen project item.
        /// </summary>
        public override BindingKeyword NextGenModelDefinitionType => NationalInstruments.ExternalFileSupport.SourceModel.ExternalFileType.ModelDefinitionTypeKeyword;
    }
}
