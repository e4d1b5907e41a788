namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler
{
    /// <summary>
    /// The names under which method calls reach the runtime's compiler-internal variables.
    /// </summary>
    public static class Globals
    {
        /// <summary>
        /// The runtime method that sets a variable by name (BrickPrimitives.PbrCompilerInternalSetVariable).
        /// </summary>
        public const string SetGlobalVariable = "PbrCompilerInternalSetVariable";
    }
}
