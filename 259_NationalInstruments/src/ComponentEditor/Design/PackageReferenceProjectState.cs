namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Represents whether a package reference project is enabled for building/packing or not.
    /// </summary>
    internal enum PackageReferenceProjectState
    {
        /// <summary>
        /// The project is enabled and will be included as part of the component's build/pack.
        /// </summary>
        Enabled,

        /// <summary>
        /// The project is disabled and will NOT be included as part of the component's build/pack.
        /// </summary>
        Disabled
    }
}
