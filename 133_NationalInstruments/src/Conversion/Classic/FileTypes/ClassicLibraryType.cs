/*
 * Declares the shared MEF file type for classic libraries with the ".lvlib" extension. It is
 * exported both as a general ClassicFileType and as ClassicLibraryType, so LibraryFile.FileType
 * can fetch this same instance by its concrete type. A library is treated as a container whose
 * converted form is a "ComponentDefinition", and each path it handles becomes a LibraryFile.
 */
using System.ComponentModel.Composition;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Runner;

namespace NationalInstruments.Conversion.Classic.FileTypes
{
    /// <summary>
    /// Represents the file type for a classic library.
    /// </summary>
    [Export(typeof(ClassicFileType))]
    [Export(typeof(ClassicLibraryType))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ClassicLibraryType : LoadableSupportingType
    {
        /// <InheritdocCS />
        [Import]
        public ICompositionHost Host { get; set; }

        /// <InheritdocCS />
        public override IEnumerable<string> SupportedFileExtensions
        {
            get { return ".lvlib".ToEnumerable(); }
        }

        /// <InheritdocCS />
        public override bool IsContainer
        {
            get { return true; }
        }

        /// <inheritdoc />
        public override BindingKeyword NextGenModelDefinitionType
        {
            get { return (BindingKeyword)"ComponentDefinition"; }
        }

        /// <InheritdocCS />
        public override ClassicFile CreateFile(ICompositionHost host, LVPath path)
        {
            // The host passed in is used here, not the imported Host property.
            return new LibraryFile(host, path);
        }
    }
}
