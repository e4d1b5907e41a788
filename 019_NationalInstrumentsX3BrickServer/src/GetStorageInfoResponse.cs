namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// Response class to the GetStorageInfoRequest
    /// </summary>
    public class GetStorageInfoResponse : BrickServerResponse
    {
        /// <summary>
        /// Gets or set free Brick Storage.
        /// </summary>
        public int FlashFreeKB	{ get; set; }
        /// <summary>
        /// Gets or set total Brick Storage.
        /// </summary>		
        public int FlashTotalKB	{ get; set; }
        /// <summary>
        /// Gets or set free SD Card Storage.
        /// </summary>
        public int SDCardFreeKB	{ get; set; }
        /// <summary>
        /// Gets or set total SD Card Storage.
        /// </summary>
        public int SDCardTotalKB { get; set; }
    }
}
