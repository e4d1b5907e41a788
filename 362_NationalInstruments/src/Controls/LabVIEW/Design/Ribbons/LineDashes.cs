/*
 * Enumerates named dash patterns for lines, ending with an Other member for patterns outside the
 * named ones.
 */
using NationalInstruments.Common;
using NationalInstruments.Common.Localization;
using NationalInstruments.Design;
using System.Windows.Controls;
using System.Windows;


namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// Members are numbered from zero in order: Solid is 0 and Other is 7.
    /// </summary>
    public enum LineDashes
    {
        /// <summary>Solid</summary>
        Solid,
        /// <summary>Dash</summary>
        Dash,
        /// <summary>MediumDash</summary>
        MediumDash,
        /// <summary>MediumDashDot</summary>
        MediumDashDot,
        /// <summary>LongDash</summary>
        LongDash,
        /// <summary>LongDashDot</summary>
        LongDashDot,
        /// <summary>LongDashDotDot</summary>
        LongDashDotDot,
        /// <summary>Other</summary>
        Other
    }
}
