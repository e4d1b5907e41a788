namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// The kinds of components.
    /// </summary>
    public enum ComponentType
    {
        /// <summary>
        /// A library component.
        /// </summary>
        Library = 0,

        /// <summary>
        /// An application component.
        /// </summary>
        Application = 1,

        // The kinds 390's callers also test for (no component subtype of this tree is of them): no kind yet, a G library,
        // a library file of the older format, a component that is not of the older format, a global-level component.
        None = 2,
        G_Library = 3,
        Lvlib = 4,
        NonViLvComp = 5,
        Global = 6,

        // The kind of an FPGA IP component (162's cache names it in the metadata of the FPGA IP component subtype).
        FpgaIp = 7
    }
}
