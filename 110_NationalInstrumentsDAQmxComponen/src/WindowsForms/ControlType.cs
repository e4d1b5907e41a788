/*
 * Builds full control type names by joining a namespace prefix and a type name. Both parts are
 * const, so each result is itself a compile-time constant with no string work at run time. The
 * first six names use the Windows Forms prefix and the last eight use NationalInstrumentsPrefix.
 */
namespace NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms
{
    internal static class ControlType
    {
        /// <summary>
        /// The trailing dot matters: Button becomes System.Windows.Forms.Button, and without it the
        /// two parts would run together.
        /// </summary>
        private const string WindowsFormsPrefix     = "System.Windows.Forms.";
        /// <summary>
        /// Also ends in a dot, so Led becomes this prefix followed directly by Led.
        /// </summary>
        private const string NationalInstrumentsPrefix       = "NationalInstruments.UI.WindowsForms.";
        // WindowsForms Controls
        public const string Button  = WindowsFormsPrefix + "Button";
        public const string DataGridView   = WindowsFormsPrefix + "DataGridView";
        public const string DataGridViewTextBoxColumn   = WindowsFormsPrefix + "DataGridViewTextBoxColumn";
        public const string DataGridViewRow = WindowsFormsPrefix + "DataGridViewRow";
        public const string DataGridViewTextBoxCell = WindowsFormsPrefix + "DataGridViewTextBoxCell";
        public const string Panel   = WindowsFormsPrefix + "Panel";
        // NationalInstruments.UI Controls
        public const string DigitalWaveformGraph = NationalInstrumentsPrefix + "DigitalWaveformGraph";
        public const string Led                  = NationalInstrumentsPrefix + "Led";
        public const string LedArray             = NationalInstrumentsPrefix + "LedArray";
        public const string NumericEdit          = NationalInstrumentsPrefix + "NumericEdit";
        public const string NumericEditArray     = NationalInstrumentsPrefix + "NumericEditArray";
        public const string Switch               = NationalInstrumentsPrefix + "Switch";
        public const string SwitchArray          = NationalInstrumentsPrefix + "SwitchArray";
        public const string WaveformGraph        = NationalInstrumentsPrefix + "WaveformGraph";
    }
}
