using System.IO;
using NationalInstruments.GuidedHelpFramework.Interfaces;
using NationalInstruments.GuidedHelpFramework.Model.Interfaces;
using System.Windows;
using System.ComponentModel.Composition;

namespace NationalInstruments.GuidedHelpFramework.Model
{
    /// <summary>
    /// Represents either a disk path (file path) that must be dynamically pulled, or an embedded media data item
    /// </summary>
    public class DiskPathOrMediaDictionaryData
    {
        /// <summary>
        /// Gets whether this entry is a disk path or is a media data entry
        /// </summary>
        public bool IsDiskPath
        {
            get
            {
                // An entry counts as a disk path only when FilePath is non-null. An entry built
                // with the byte[] constructor has a null FilePath, so it always counts as embedded
                // data, even when that data is null.
                return FilePath != null;
            }
        }

        /// <summary>
        /// Gets or sets the media dictionary key
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// Gets or sets the file path to the disk path (only valid if the entry is a disk path)
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// Gets or sets the embedded data for the file (only valid if the entry is a media data entry)
        /// </summary>
        public byte[] Data { get; set; }

        /// <summary>
        /// Creates a new <see cref="DiskPathOrMediaDictionaryData"/> that references a disk path
        /// </summary>
        /// <param name="filePath">File path that the data item referes to</param>
        public DiskPathOrMediaDictionaryData(string filePath)
        {
            // Passing a null path makes this entry report IsDiskPath false, even though it has no
            // Data.
            FilePath = filePath;
        }

        /// <summary>
        /// Creates a new <see cref="DiskPathOrMediaDictionaryData"/> that references embedded media data
        /// </summary>
        /// <param name="data">The embedded data</param>
        public DiskPathOrMediaDictionaryData(byte[] data)
        {
            Data = data;
        }
    }

    /// <summary>
    /// Helper class for calculating the size of project media, including media dictionary media,
    /// project thumbnails, project overlay images, and project videos
    /// </summary>
    [Export(typeof(ProjectMediaSizeHelper))]
    public class ProjectMediaSizeHelper
    {
        /// <summary>
        /// Defines the max project size
        /// </summary>
        public const long ProjectSizeLimit = 31457280; // 30 MB

        /// <summary>
        /// Defines how large the media dictionary is
        /// </summary>
        public long MediaDictionarySize
        {
            // The value comes straight from the model's MediaDictionary. When no model has been
            // assigned yet, the size is 0.
            get
            {
                if (GuidedHelpModel == null)
                {
                    return 0;
                }

                // This is recomputed on every read by walking all slides, so it is not cached.
                return GuidedHelpModel.MediaDictionary.MediaDictionarySize;
            }
        }

        /// <summary>
        /// Defines how large the project properties media is (thumbnail, image, video, video overlay image)
        /// </summary>
        public long ProjectPropertiesMediaSize
        {
            // This sum is added to MediaDictionarySize in AddFile's limit check. Each term either
            // uses an override that has been set or reads the file from the project.
            get
            {
                return ProjectThumbnailSizeBytes
                    + ProjectImageSizeBytes
                    + ProjectVideoSizeBytes
                    + ProjectVideoOverlaySizeBytes;
            }
        }

        /// <summary>
        /// Gets or sets the project thumbnail image size in bytes
        /// </summary>
        public long ProjectThumbnailSizeBytes
        {
            get
            {
                // -1 means no override has been set, so the size is looked up from the project
                // file on each read. Setting the value back to -1 restores that lookup.
                if (_projectThumbnailSizeBytes != -1)
                {
                    return _projectThumbnailSizeBytes;
                }

                if (ArbitraryFileHelper.DoesFileExistInProject(ProjectThumbnailImageFileName))
                {
                    return ArbitraryFileHelper.GetFileSize(ProjectThumbnailImageFileName);
                }
                
                return 0;
            }
            set
            {
                _projectThumbnailSizeBytes = value;
            }
        }
        /// <summary>
        /// This name is passed to ArbitraryFileHelper to look the file up in the project, so it
        /// must match the name the file is stored under.
        /// </summary>
        private const string ProjectThumbnailImageFileName = "___ProjectThumbnail"; // File name in the project shell root
        private long _projectThumbnailSizeBytes = -1;

        /// <summary>
        /// Gets or sets the project image size in bytes
        /// </summary>
        public long ProjectImageSizeBytes
        {
            get
            {
                if (_projectImageSizeBytes != -1)
                {
                    return _projectImageSizeBytes;
                }

                if (ArbitraryFileHelper.DoesFileExistInProject(ProjectImageFileName))
                {
                    return ArbitraryFileHelper.GetFileSize(ProjectImageFileName);
                }

                return 0;
            }
            set
            {
                _projectImageSizeBytes = value;
            }
        }
        private const string ProjectImageFileName = "___ProjectImage"; // File name in the project shell root
        private long _projectImageSizeBytes = -1;

        /// <summary>
        /// Gets or sets the project video file size in bytes
        /// </summary>
        public long ProjectVideoSizeBytes
        {
            get
            {
                if (_projectVideoSizeBytes != -1)
                {
                    return _projectVideoSizeBytes;
                }

                if (ArbitraryFileHelper.DoesFileExistInProject(ProjectVideoFileName))
                {
                    return ArbitraryFileHelper.GetFileSize(ProjectVideoFileName);
                }

                return 0;
            }
            set
            {
                _projectVideoSizeBytes = value;
            }
        }
        /// <summary>
        /// Like the other project-property names, this must match the stored file name, or the
        /// video size is read as 0.
        /// </summary>
        private const string ProjectVideoFileName = "___ProjectVideo"; // File name in the project shell root
        private long _projectVideoSizeBytes = -1;

        /// <summary>
        /// Gets or sets the project video overlay image size in bytes
        /// </summary>
        public long ProjectVideoOverlaySizeBytes
        {
            get
            {
                if (_projectVideoOverlaySizeBytes != -1)
                {
                    return _projectVideoOverlaySizeBytes;
                }

                if (ArbitraryFileHelper.DoesFileExistInProject(ProjectVideoOverlayImageFileName))
                {
                    return ArbitraryFileHelper.GetFileSize(ProjectVideoOverlayImageFileName);
                }

                return 0;
            }
            set
            {
                _projectVideoOverlaySizeBytes = value;
            }
        }
        private const string ProjectVideoOverlayImageFileName = "___ProjectVideoOverlayImage"; // File name in the project shell root
        private long _projectVideoOverlaySizeBytes = -1;

        /// <summary>
        /// Gets or sets the arbitrary file helper
        /// </summary>
        [Import]
        public ArbitraryFileHelper ArbitraryFileHelper { get; set; }

        /// <summary>
        /// Gets or sets the active <see cref="GuidedHelpModel"/>
        /// </summary>
        public GuidedHelpModel GuidedHelpModel { get; set; }
    }
}
