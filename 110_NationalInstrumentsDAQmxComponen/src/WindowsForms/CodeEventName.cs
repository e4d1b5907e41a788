/*
 * Holds seven event names whose values equal their constant names; Error also appears with the
 * same text in CodePropertyName.
 */
namespace NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms
{
    internal static class CodeEventName
    {
        public const string Click        = "Click";
        public const string DataReady    = "DataReady";
        public const string Error        = "Error";
        public const string GenerateData = "GenerateData";

        public const string ReadCompleted  = "ReadCompleted";
        public const string StateChanged   = "StateChanged";
        public const string WriteCompleted = "WriteCompleted";
    }
}
