namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// What a merge script is created for.
    /// </summary>
    internal enum MergeScriptPurpose
    {
        /// <summary>A constant</summary>
        Constant,
        /// <summary>A control</summary>
        Control
    }
}
