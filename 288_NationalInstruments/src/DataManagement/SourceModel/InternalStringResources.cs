/*
 * Holds shared string constants for the data management code: relative paths of 16 and 32 pixel
 * command images, a marker appended after names, and the extension, prefix, timestamp format and
 * index suffix named for TDMS data files.
 */
namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// Internal string resources.
    /// </summary>
    internal static class InternalStringResources
    {
        #region Images

        public static readonly string DeleteCommandImage32 = "ProjectExplorer/Images/Delete_32x32.png";

        public static readonly string DeleteCommandImage16 = "ProjectExplorer/Images/Delete_16x16.png";

        public static readonly string DeleteAllCommandImage16 = "Resources/DeleteAll_16x16.png";

        /// <summary>
        /// The leading space keeps the asterisk apart from the text it follows when appended.
        /// </summary>
        public static readonly string DirtyDot = " *";

        public static readonly string TDMSExtension = ".tdms";

        public static readonly string TDMSDataFilePrefix = "Data-";

        /// <summary>
        /// The time part has no colons, only a space between hours-minutes-seconds and
        /// milliseconds.
        /// </summary>
        public static readonly string TDMSDataFileTimestampFormatString = "yyyy-MM-dd HHmmss fff";

        public static readonly string SortCommandImage16 = "ProjectExplorer/Images/Sort_16x16.png";

        public static readonly string GroupSourceImage16 = "Resources/GroupSource_16x16.png";

        public static readonly string TDMSIndexSuffix = ".tdms_index";

        #endregion Images

        /// <summary>The XML namespace of the data management's elements (the data index, the TDMS items).</summary>
        public const string DataXmlNamespace = "http://www.ni.com/Data";
    }
}
