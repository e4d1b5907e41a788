namespace NationalInstruments.NativeTarget.VI.SourceModel
{
    /// <summary>
    /// Configuration settings of an application used by a LabVIEW Interop node.
    /// </summary>
    public enum VIInteropApplicationConfiguration
    {
        /// <summary>The Service Name of a LabVIEW App</summary>
        ServiceName,

        /// <summary>The Port Number of a LabVIEW app</summary>
        PortNumber
    }
}
