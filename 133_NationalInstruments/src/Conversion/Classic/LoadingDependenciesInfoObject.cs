namespace NationalInstruments.Conversion.Classic
{
    /// <summary>
    /// This class stores info about the number of files discovered and loaded
    /// </summary>
    public class LoadingDependenciesInfoObject
    {
        #region Public Properties
        /// <summary>
        /// These counts are of distinct file path strings as reported by ConversionProgressHelper,
        /// not of raw events.
        /// </summary>
        public int FilesDiscovered { get; set; }

        public int FilesLoaded { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// This is the constructor of the LoadingDependenciesInfoObject class.
        /// </summary>
        public LoadingDependenciesInfoObject(int filesDiscovered, int filesLoaded)
        {
            FilesDiscovered = filesDiscovered;
            FilesLoaded = filesLoaded;
        }
        #endregion
    }
}
