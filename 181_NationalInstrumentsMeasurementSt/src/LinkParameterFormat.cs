namespace NationalInstruments.MeasurementStudio.AssistantFramework.CodeGeneration
{
    /// <summary>
    /// Specifies how a link parameter is passed.
    /// </summary>
    public enum LinkParameterFormat
    {
        /// <summary>The parameter is passed by value.</summary>
        Simple = 0,

        /// <summary>The parameter is passed by reference.</summary>
        ByReference = 1,
    }
}
