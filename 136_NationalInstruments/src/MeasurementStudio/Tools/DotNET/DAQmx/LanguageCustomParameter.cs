namespace NationalInstruments.MeasurementStudio.Tools.DotNET.DAQmx
{
    /// <summary>
    /// Handy constant identifiers that specify the source language used in the current project.
    /// </summary>
    internal static class LanguageCustomParameter
    {
        /// <summary>
        /// C# source language.
        /// </summary>
        public const string CSharp = "CSharp";

        /// <summary>
        /// Visual Basic source language.
        /// </summary>
        public const string VisualBasic = "VisualBasic";
    }
}
