/*
 * Holds string names for the Auto, Read and Write network stream interfaces.
 */
namespace NationalInstruments.Restricted.DataComms.VI.Design
{
    internal static class InterfaceNames
    {
        public const string NetworkStreamsAuto = "Auto";
        public const string NetworkStreamsRead = "Read";
        public const string NetworkStreamsWrite = "Write";
    }
}
