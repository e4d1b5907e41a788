/*
 * Holds ProcessDataInvoker's full type name, namespace included, as one string.
 */
namespace NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms
{
    internal static class CodeTypeName
    {
        public const string ProcessDataInvoker = "NationalInstruments.DAQmx.ComponentModel.ProcessDataInvoker";
    }
}
