namespace NationalInstruments.DAQmx.ComponentModel.Design
{
    /// <summary>
    /// Specifies the type of designer that hosts the Measurement Studio component.
    /// </summary>
    public enum DesignerType
    {
        /// <summary>
        /// Unknown comes last, so WindowsForms is the default value.
        /// </summary>
        WindowsForms,
        Unknown
    }
}
