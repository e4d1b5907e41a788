namespace NationalInstruments.SystemApi
{
    // Helper enum for mapping the Discovery attribute identifiers
    public enum DiscoveryAttribute
    {
        /// <summary>
        /// Each value is sent as-is as the requested property identifier, so changing a number
        /// changes what is requested.
        /// </summary>
        Path = 220213248, 
        Status = 220217344, 
        Processor = 220229632, 
        Experts = 220237824, 
        Version = 220241920, 
        ImagePath = 220250112, 
        WIFPort = 220254208,
    }
}
