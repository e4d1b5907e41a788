/*
 * Holds identifier strings; all except Control are lower-case, and EventArgument and
 * ExceptionArgument are the short names e and ex.
 */
namespace NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms
{
    internal static class CodeVariableName
    {
        public const string AcquiredData     = "acquiredData";
        public const string Control          = "Control";
        public const string ControlData      = "controlData";
        public const string EventArgument    = "e";
        public const string ExceptionArgument= "ex";
        public const string GeneratedData    = "generatedData";
        public const string Invoker          = "invoker";
        public const string Message          = "message";
    }
}
