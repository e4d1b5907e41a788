namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Rxe
{
    /// <summary>
    /// Constant definitions for the RXE runtime.
    /// </summary>
    /// <threadsafety static="true"/>
    public static class RxeDefinition
    {
        /// <summary>
        /// RXE runtime name
        /// </summary>
        public const string RuntimeName = "NXT";
    }
}
