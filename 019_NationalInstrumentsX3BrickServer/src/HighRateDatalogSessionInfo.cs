/// <summary>
/// This class represents the datalog session series condition.
/// </summary>
namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// Describes the outcome of setting up a datalog session.
    /// </summary>
    public class HighRateDatalogSessionInfo
    {
        #region public members
        /// <summary>
        /// True if the datalogram can't be setup.
        /// </summary>
        public bool Error { get; set; }
        /// <summary>
        /// The location where the log is stored.
        /// </summary>
        public FileStorageLocation StorageLocation { get; set; }
        /// <summary>
        /// Full path of the new data save folder.
        /// </summary>
        public string ResolvedLogFilePath { get; set; }
        #endregion

        #region constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="HighRateDatalogSessionInfo"/> class.
        /// </summary>
        public HighRateDatalogSessionInfo()
        {
            // A new session info means no error until set otherwise.
            Error = false;
            // Brick is the default location whenever the service does not set one.
            StorageLocation = FileStorageLocation.Brick;
            // Empty rather than null, so readers can use the path without a null check.
            ResolvedLogFilePath = string.Empty;
        }
        #endregion
    }
}
