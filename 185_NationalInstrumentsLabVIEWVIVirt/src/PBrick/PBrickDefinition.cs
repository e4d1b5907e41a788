namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick
{
    /// <summary>Defines Pbrick constraints, such as VM version and runtime name.</summary>
    public static class PBrickDefinition
    {
        /// <summary>VM version</summary>
        public const int VMVersion = 0x39;

        /// <summary>Runtime Name</summary>
        public const string RuntimeName = "PBR";
    }
}
