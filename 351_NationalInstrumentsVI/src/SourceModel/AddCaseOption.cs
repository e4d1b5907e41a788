using NationalInstruments.Linking;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Add case option is used to determine whether a case should be added when dropping a front panel
    /// control to create an enum case or add available item control.
    /// </summary>
    public enum AddCaseOption
    {
        /// <summary>Add case if no available data.</summary>
        AddCaseIfNoAvailableData,

        /// <summary>Don't add case if no available data.</summary>
        DoNotAddCaseIfNoAvailableData
    }
}
