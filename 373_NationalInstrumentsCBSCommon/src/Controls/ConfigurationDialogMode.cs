namespace NationalInstruments.CBSCommon.Controls
{
    /// <summary>
    /// The modes in which a configuration dialog can be shown.
    /// </summary>
    public enum ConfigurationDialogMode
    {
        /// <summary>
        /// A dialog with one button that commits changes immediately.
        /// </summary>
        OneButtonImmediate = 0,

        /// <summary>
        /// A dialog with two buttons that commits changes immediately.
        /// </summary>
        TwoButtonImmediate = 1,

        /// <summary>
        /// A dialog with one button that commits changes when closed.
        /// </summary>
        OneButtonDelayed = 2,

        /// <summary>
        /// A dialog with two buttons that commits changes when closed.
        /// </summary>
        TwoButtonDelayed = 3,

        /// <summary>
        /// A dialog shown as an adorner.
        /// </summary>
        Adorner = 4
    }
}
