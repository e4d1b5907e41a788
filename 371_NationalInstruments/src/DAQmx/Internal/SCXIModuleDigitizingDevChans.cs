namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the device channels that digitize an SCXI module.
    /// </summary>
    internal enum SCXIModuleDigitizingDevChans
    {
        /// <summary>
        /// The codes do not follow channel order: 16To23 is 13604 and 32To39 is 13603. A mapping
        /// from a channel range to a code must look up each member instead of computing it.
        /// </summary>
        SCXIModuleDigitizingDevChans0To7 = 13602,
        SCXIModuleDigitizingDevChans16To23 = 13604,
        SCXIModuleDigitizingDevChans32To39 = 13603,
        SCXIModuleDigitizingDevChans48To55 = 13605
    }
}
