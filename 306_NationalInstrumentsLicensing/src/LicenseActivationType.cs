namespace NationalInstruments.Licensing
{
    /// <summary>
    /// Type of license activation
    /// </summary>
    public enum LicenseActivationType
    {
        /// <summary>
        /// Feature license
        /// </summary>
        Feature = 0,
        /// <summary>
        /// Component license
        /// </summary>    
        Component = 1,
        /// <summary>
        /// Family license
        /// </summary>
        Family = 2,
    }
}
