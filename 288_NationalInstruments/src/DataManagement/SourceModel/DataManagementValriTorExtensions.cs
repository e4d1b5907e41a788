using NationalInstruments.DataTypes;

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// Extension methods used to enhance NI types in the context of TDMS.
    /// </summary>
    public static class DataManagementValriTorExtensions
    {
        /// <summary>
        /// An indicator of whether or not a data type can be captured using TDMS.
        /// Note: for now, we can only record types that are not malformed.
        /// </summary>
        /// <param name="dataType">The <see cref="ValriTor"/>the determine the value of.</param>
        /// <returns>true if given ValriTor can be captured using TDMS else false.</returns>
        public static bool SupportsCapture(this ValriTor dataType) => !dataType.IsMalformedType();
    }
}
