namespace NationalInstruments.Licensing
{
    /// <summary>
    /// The type of license request.
    /// </summary>
    public enum LicenseRequestType
    {
        /// <summary>
        /// A component license request. Used when the request is for a component type package.
        /// </summary>
        Component = 0,

        /// <summary>
        /// A package license request. This is the default value when using single platform license packages.
        /// </summary>
        Package = 1,

        /// <summary>
        /// A family license request. Used when the request is for a group of packages.
        /// </summary>
        Family = 2,
    }
}
