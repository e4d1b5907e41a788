using NationalInstruments.X3.Localization;
using System.Collections.Generic;

namespace NationalInstruments.X3.Base
{
    /// <summary>
    /// Binding for File Dialogs and other File Filters
    /// </summary>
    public static class FileFilters
    {
        // Define the various types of extensions that are recognized by different people
        // Use this ToArray everywhere to keep it up to date
        /// <summary>
        /// The recognized image file extensions.
        /// </summary>
        public static List<string> ImageExtensions = new List<string>() { ".jpg", ".jpeg", ".png" };

        /// <summary>
        /// The recognized video file extensions.
        /// </summary>
        public static List<string> VideoExtensions = new List<string>() { ".mp4", ".asf", ".wmv", ".mov" };

        /// <summary>
        /// The recognized sound file extensions.
        /// </summary>
        public static List<string> SoundExtensions = new List<string>() { ".mp3", ".wma" };

        /// <summary>
        /// Gets the ev 3 project.
        /// </summary>
        /// <value>The ev 3 project.</value>
        public static string EV3Project
        {
            // This filter is built with MakeFilenameFilter for one extension, unlike the
            // multi-extension builder used elsewhere.
            get { return StringUtilities.MakeFileNameFilter(GeneralEditor.SingleProjectFilter, ".ev3"); }
        }

        /// <summary>
        /// Gets the image.
        /// </summary>
        /// <value>The image.</value>
        public static string Image
        {
            // The list is copied with ToArray on every read, so changes to ImageExtensions appear
            // in the next filter built. The all-files entry comes second, after the image entry.
            get { return StringUtilities.MakeFileNameFilter(GeneralEditor.ImageFilesFilter, ImageExtensions.ToArray()) + @"|" +
                   StringUtilities.MakeFileNameFilter(GeneralEditor.AllFilesFilter, ".*");  }
        }

        /// <summary>
        /// Gets the video.
        /// </summary>
        /// <value>The video.</value>
        public static string Video
        {
            get
            {
                // Built from VideoExtensions at each read, followed by an all-files entry.
                return StringUtilities.MakeFileNameFilter(GeneralEditor.VideoFilesFilter, VideoExtensions.ToArray()) + @"|" +
                 StringUtilities.MakeFileNameFilter(GeneralEditor.AllFilesFilter, ".*");
            }
        }

        /// <summary>
        /// Gets the sound.
        /// </summary>
        /// <value>The sound.</value>
        public static string Sound
        {
            get
            {
                // Built from SoundExtensions at each read, followed by an all-files entry.
                return StringUtilities.MakeFileNameFilter(GeneralEditor.AudioFilesFilter, SoundExtensions.ToArray()) + @"|" +
                    StringUtilities.MakeFileNameFilter(GeneralEditor.AllFilesFilter, ".*");
            }
        }

        /// <summary>
        /// Gets the data set export.
        /// </summary>
        /// <value>The data set export.</value>
        public static string DataSetExport
        {
            // No all-files entry is added, so the dialog offers only .csv. The same holds for Xml,
            // ExportedBlock, DataLog and the single brick filters.
            get { return StringUtilities.MakeFileNameFilter(GeneralEditor.DataSetExportLogFilesFilter, ".csv"); }
        }

        /// <summary>
        /// Gets the XML file filter.
        /// </summary>
        public static string Xml
        {
            get { return StringUtilities.MakeFileNameFilter(GeneralEditor.XmlFilesFilter, ".xml"); }
        }

        /// <summary>
        /// Gets the exported block file filter.
        /// </summary>
        public static string ExportedBlock
        {
            get { return StringUtilities.MakeFileNameFilter(GeneralEditor.ExportedBlockFilesFilter, ".ev3b"); }
        }

        /// <summary>
        /// Gets the data log.
        /// </summary>
        /// <value>The data log.</value>
        public static string DataLog
        {
            get { return StringUtilities.MakeFileNameFilter(GeneralEditor.DataLogDataFilesFilter, ".rdf"); }
        }
        
        /// <summary>
        /// Gets all brick files.
        /// </summary>
        /// <value>All brick files.</value>
        public static string AllBrickFiles
        {
            get
            {
                // The first entry matches every brick extension at once, and one entry per type
                // follows. Joined with "|", each call adds one description and pattern pair to the
                // dialog filter.
                var combinedFilter =
                    StringUtilities.MakeFileNameFilter(GeneralEditor.AllBrickFilesFilter, new[] { ".rbf", ".rgf", ".rsf", ".rdf", ".rtf" }) + @"|" +
                    StringUtilities.MakeFileNameFilter(GeneralEditor.RXEFilesFilter, ".rbf") + @"|" +
                    StringUtilities.MakeFileNameFilter(GeneralEditor.BrickImageFilesFilter, ".rgf") + @"|" +
                    StringUtilities.MakeFileNameFilter(GeneralEditor.BrickSoundFilesFilter, ".rsf") + @"|" +
                    StringUtilities.MakeFileNameFilter(GeneralEditor.DataLogDataFilesFilter, ".rdf") + @"|" +
                    StringUtilities.MakeFileNameFilter(GeneralEditor.RTFFilesFilter, ".rtf");

                return combinedFilter;
            }
        }

        /// <summary>
        /// Gets the brick sound file filter.
        /// </summary>
        public static string BrickSoundFile
        {
            get { return StringUtilities.MakeFileNameFilter(GeneralEditor.BrickSoundFilesFilter, ".rsf"); }
        }

        /// <summary>
        /// Gets the brick image file filter.
        /// </summary>
        public static string BrickImageFile
        {
            get { return StringUtilities.MakeFileNameFilter(GeneralEditor.BrickImageFilesFilter, ".rgf"); }
        }

        /// <summary>
        /// Gets all NXT files.
        /// </summary>
        /// <value>All NXT files.</value>
        public static string AllNXTFiles
        {
            get
            {
                // Reuses the same labels as AllBrickFiles, but with the NXT extensions.
                var combinedFilter =
                    StringUtilities.MakeFileNameFilter(GeneralEditor.AllBrickFilesFilter, new[] { ".rxe", ".ric", ".rso" }) + @"|" +
                    StringUtilities.MakeFileNameFilter(GeneralEditor.RXEFilesFilter, ".rxe") + @"|" +
                    StringUtilities.MakeFileNameFilter(GeneralEditor.BrickImageFilesFilter, ".ric") + @"|" +
                    StringUtilities.MakeFileNameFilter(GeneralEditor.BrickSoundFilesFilter, ".rso");
                return combinedFilter;
            }
        }

        /// <summary>
        /// Gets the firmware file filter.
        /// </summary>
        public static string Firmware
        {
            get
            {
                // Firmware uses its label from FirmwareUpdater rather than GeneralEditor and ends
                // with an all-files entry.
                const string firmwareFilter = @".bin";
                string combinedFilter = StringUtilities.MakeFileNameFilter(FirmwareUpdater.FirmwareFileFilter,
                        new[] { firmwareFilter }) + @"|" +
                    StringUtilities.MakeFileNameFilter(GeneralEditor.AllFilesFilter, ".*");
                return combinedFilter;
            }
        }

        /// <summary>
        /// Gets the importable files.
        /// </summary>
        /// <value>The importable files.</value>
        public static string ImportableFiles
        {
            get
            {
                // The extensions are passed one by one, so this single entry matches all three
                // types.
                return StringUtilities.MakeFileNameFilter(GeneralEditor.ImportableFilesFilter,
                    ".ev3s", ".rgf", ".rsf");
            }
        }

        /// <summary>
        /// Gets the exportable file.
        /// </summary>
        /// <value>The exportable file.</value>
        public static string ExportableFile
        {
            // Uses the same extension as ImportableFiles but offers it alone.
            get { return StringUtilities.MakeFileNameFilter(GeneralEditor.SingleSharedFilter, ".ev3s"); }
        }

        /// <summary>
        /// Gets the PNG file.
        /// </summary>
        /// <value>The PNG file.</value>
        public static string PNGFile
        {
            // This label comes from MessagesWarningsErrors, not from the GeneralEditor resources
            // used by the other filters.
            get { return StringUtilities.MakeFileNameFilter(MessagesWarningsErrors.GeneralEditor_PNGFilesFilter, ".png"); }
        }
    }
}
