using Newtonsoft.Json;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessages
{
    /// <summary>
    /// This class represents the body contents of AssetPerformanceManagementQueryAssetsForFileIngestionResponse
    /// </summary>
    public class AssetPerformanceManagementQueryAssetsForFileIngestionResponseBody
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets: FileId
        /// </summary>
        [JsonProperty("fileId")]
        public string FileId { get; set; }
        #endregion
        #region Public Constructors

        /// <summary>
        /// Constructor for deserialization
        /// </summary>
        public AssetPerformanceManagementQueryAssetsForFileIngestionResponseBody()
        {
        }
        #endregion
    }
}
