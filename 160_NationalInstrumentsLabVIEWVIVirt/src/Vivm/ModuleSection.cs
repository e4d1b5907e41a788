namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Vivm
{
    /// <summary>
    /// Section headers within a Vivm module file.
    /// </summary>
    public enum ModuleSection : byte
    {
        /// <summary>
        /// Zero means no section, so a zeroed header byte is never taken as FileHeader.
        /// </summary>
        None = 0,

        // Normal sections
        FileHeader,
        /// <summary>
        /// Values run on from FileHeader = 1, so putting a member in the middle renumbers every
        /// section after it.
        /// </summary>
        TopVISection,
        VISection,
        VIReentrantAliase,
        SubClump,
        Occurrence,
        Queue,
        VIImportSection,
        TypeDicionarySection,
        ConstantDataSection,
        SymbolNameSection
    }
}
