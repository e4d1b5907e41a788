namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick
{
    /// <summary>PBrick opcode extension methods</summary>
    public static class PBrickOpCodeExtensionMethods
    {
        /// <summary>Method to combine a uiprogram opcode with a value.</summary>
        /// <param name="subcommand">PBrick UI desired opcode</param>
        /// <returns>binary value of a combined 32 bit</returns>
        public static PBrickOpCode MakeOpCode(this UIReadCommand subcommand)
        {
            // The UI read subcommand occupies the low byte under a fixed 0x81 high byte, so
            // subcommand values above 0xFF would corrupt the opcode.
            return (PBrickOpCode)(0x8100 | (int)subcommand);
        }
    }
}
