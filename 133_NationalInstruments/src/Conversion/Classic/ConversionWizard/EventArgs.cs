using System;

namespace NationalInstruments.Conversion.Classic.ConversionWizard
{
    /// <summary>
    /// Holds the wizard stage to show.
    /// </summary>
    public class ChangeWizardViewEventArgs : EventArgs
    {
        /// <summary>
        /// The wizard stage the listener should switch to.
        /// </summary>
        public WizardStage ViewStage { get; set; }
    }

    /// <summary>
    /// Holds the input view stage to show.
    /// </summary>
    public class ChangeInputViewEventArgs : EventArgs
    {
        /// <summary>
        /// The input view stage the listener should switch to.
        /// </summary>
        public InputViewStage ViewStage { get; set; }
    }
}
