using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace NationalInstruments.Conversion.Classic.FileTypes.Common
{
    /// <summary>
    /// Represents files that are not valid in the current claissic version of the LV language.
    /// </summary>
    [Export(typeof(NonNIFileType))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class NonNIFileType : DocumentType
    {
        /// <summary>
        /// The single empty extension is used to match files that have no extension.
        /// </summary>
        private readonly string[] _extensions = { string.Empty };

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
        public override bool DoNotCopyFile => false;

        /// <summary>
        /// Gets a value indicating whether this file type should be added to the project.
        /// </summary>
        public override bool AddToProject => true;

        /// <summary>
        /// Creates a file given the environment and the path to the file.
        /// </summary>
        /// <param name="host">The host from which to pull appropriate MEF imports.</param>
        /// <param name="path">The path of the classic file.</param>
        public override ClassicFile CreateFile(ICompositionHost host, LVPath path)
        {
            return new NationalInstruments.Restricted.LabVIEW.Conversion.Classic.FileTypes.Common.UnknownFileType(host, path, this);
        }

        /// <summary>
        /// Gets the binding keyword to use in the next gen project item.
        /// </summary>
        public override BindingKeyword NextGenModelDefinitionType => NationalInstruments.ExternalFileSupport.SourceModel.ExternalFileType.ModelDefinitionTypeKeyword;
    }

    /// <summary>
    /// A class to distinguish whether or not to copy non NI files.
    /// </summary>
    public static class NonNIFileTypeExtensions
    {
        /// <summary>
        /// Gets a value indicating whether or not the file should be skipped.
        /// </summary>
        public static bool ShouldSkip(this NonNIFileType fileType, ICompositionHost host)
        {
            // The type argument is not used; only the setting decides, and the setting is logged
            // on every call.
            var settings = host.GetSharedExportedValue<ConvertSettings>();
            TestLogger.LogCommandLine("SkipNonNIFiles", !settings.CopyNonNIFiles);
            return !settings.CopyNonNIFiles;
        }
    }
}
