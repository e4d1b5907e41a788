using System;

namespace NationalInstruments.ShellControls.Ribbon
{
    /// <summary>
    /// Enum that determines the size of a RibbonRadioItem
    /// </summary>
    public enum RibbonItemSize
    {
        /// <summary>
        /// Sets the size of the RibbonRadioItem to small.
        /// </summary>
        Small,

        /// <summary>
        /// Sets the size of the RibbonRadioItem to medium.
        /// </summary>
        Medium,

        /// <summary>
        /// Sets the size of the RibbonRadioItem to large.
        /// </summary>
        Large
    }
}
