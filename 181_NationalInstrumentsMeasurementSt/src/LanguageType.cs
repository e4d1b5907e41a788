namespace NationalInstruments.MeasurementStudio.AssistantFramework.CodeGeneration
{
    /// <summary>
    /// Specifies the language of the generated code.
    /// </summary>
    public enum LanguageType
    {
        /// <summary>C# code.</summary>
        CSharp = 0,

        /// <summary>Visual Basic code.</summary>
        VB = 1,

        /// <summary>C++ code.</summary>
        Cpp = 2,
    }
}
