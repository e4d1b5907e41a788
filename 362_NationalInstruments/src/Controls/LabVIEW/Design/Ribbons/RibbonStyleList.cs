using System;
using System.Windows;
using System.Windows.Markup;
using NationalInstruments.Common;
using NationalInstruments.Common.Localization;
using NationalInstruments.Composition.Utilities;
using NationalInstruments.Controls;
using NationalInstruments.Controls.LabVIEW;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DiagnosticInformation;
using NationalInstruments.Layers;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// Different ways a button can work
    /// </summary>
    public enum ButtonMechanicalAction
    {
        /// <summary>SwitchWhenPressed</summary>
        SwitchWhenPressed,
        /// <summary>SwitchWhenReleased</summary>
        SwitchWhenReleased,
        /// <summary>SwitchUntilReleased</summary>
        SwitchUntilReleased,
        /// <summary>LatchWhenPressed</summary>
        LatchWhenPressed,
        /// <summary>LatchWhenReleased</summary>
        LatchWhenReleased
    }

    #region Delegates

    /// <summary>
    /// Get a boolean value from an object
    /// </summary>
    /// <param name="obj">FrameworkElement from which to get the value</param>
    /// <returns>A Boolean value for the FrameworkElement</returns>
    public delegate bool GetBooleanFromFrameworkElement(FrameworkElement obj);

    #endregion
}
