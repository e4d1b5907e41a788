namespace NationalInstruments.MeasurementStudio.AssistantFramework.CodeGeneration
{
    /// <summary>
    /// Specifies how a variable parameter is declared.
    /// </summary>
    public enum VariableParameterFormat
    {
        /// <summary>The variable is a plain value.</summary>
        Simple = 0,

        /// <summary>The variable is a pointer.</summary>
        Pointer = 1,

        /// <summary>The variable is a reference.</summary>
        Reference = 2,
    }
}
