namespace NationalInstruments.Core
{
    /// <summary>
    /// Helps applications check if they are being run by automation and don't need to show certain dialogs.
    /// </summary>
    public static class AutomationState
    {
        private static bool? _suppressDialogs;

        /// <summary>
        /// Determines whether dialog boxes need to be suppressed for successful automation.
        /// </summary>
        public static bool SuppressDialogs
        {
            get
            {
                // Until a value is explicitly set, this follows the testing state; assigning a
                // value overrides it from then on.
                return _suppressDialogs ?? GlobalTestingState.IsInTestCode;
            }
            set
            {
                _suppressDialogs = value;
            }
        }
    }
}
