using NationalInstruments.Core.IO;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.TextCode.SourceModel;

namespace NationalInstruments.Restricted.TextCode.SourceModel.Internal
{
    /// <summary>
    /// Stores context information for a tag expression document. 
    /// </summary>
    internal class ElementContextInformation : ILanguageContextProvider
    {
        Element _element;

        /// <summary>
        /// Initializes a <see cref="ElementContextInformation"/> instance with information about an element. 
        /// </summary>
        public ElementContextInformation(Element element)
        {
            _element = element;
        }

        /// <inheritdoc/>
        public string SourceFileDiskLocation
        {
            get
            {
                // This is the directory of the referenced file's storage path, and it is null when
                // there is no file.
                return _element.File == null ? null : LongPath.GetDirectoryName(ReferencedFileServiceHelpers.GetReferencedFileService(_element.File.ReferencingEnvoy).StoragePath);
            }
        }

        /// <inheritdoc/>
        public string SourceFileName
        {
            get
            {
                // With no file the name is an empty string, while the disk location above is null.
                return _element.File == null ? string.Empty : _element.File.ReferencingEnvoy.Name.First;
            }
        }

        /// <inheritdoc/>
        public bool SourceFileIsUnsaved
        {
            get
            {
                return _element.File == null || string.IsNullOrEmpty(ReferencedFileServiceHelpers.GetReferencedFileService(_element.File.ReferencingEnvoy).StoragePath);
            }
        }

        /// <inheritdoc/>
        public string ProjectName
        {
            get
            {
                if (_element.File == null || ProjectIsUnsaved)
                {
                    return string.Empty;
                }
                else
                {
                    return LongPath.GetFileNameWithoutExtension(_element.File.ReferencingEnvoy.Project.StoragePath);
                }
            }
        }

        /// <inheritdoc/>
        public bool ProjectIsUnsaved
        {
            get
            {
                // This checks the project's storage path, which may be empty even when the
                // referenced file has been saved.
                return _element.File == null || string.IsNullOrEmpty(_element.File.ReferencingEnvoy.Project?.StoragePath);
            }
        }

        /// <inheritdoc/>
        public PlatformTarget PlatformTarget
        {
            get
            {
                // TYPECAST/EXPRESSION DOES NOT CURRENTLY TARGET ANYTHING BUT WIN64
                return PlatformTarget.Win64;
            }
        }
    }
}
