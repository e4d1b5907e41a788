/*
 * Names a project's source language; WizardUtility maps CSharp and VisualBasic to file extensions.
 */
namespace NationalInstruments.MeasurementStudio.Tools.DotNET.DAQmx
{
    internal enum ProjectLanguage
    {
        /// <summary>
        /// Zero, so an unset ProjectLanguage value defaults to Unknown.
        /// </summary>
        Unknown = 0,
        CSharp = 1,
        VisualBasic = 2,
    }
}
