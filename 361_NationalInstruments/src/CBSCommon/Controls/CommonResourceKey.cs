using System.Windows;

namespace NationalInstruments.CBSCommon.Controls
{
    /// <summary>
    /// CommonResourceKey is a static class that contains a collection of XAML key objects for resources that 
    /// are commonly referenced across different parts of the application that do not have dependencies.
    /// </summary>
    public static class CommonResourceKey
    { 
        /// <summary>
        /// Keys are created on first access and then reused. Two threads racing here may create two
        /// keys, but ComponentResourceKey compares by type and ID, so either one resolves the same
        /// resource.
        /// </summary>
        private static ComponentResourceKey _closeButtonStyle;
        private static ComponentResourceKey _composableButtonToolTipStyle;

        private static ComponentResourceKey _dialogReadonlyComboBoxStyle;

        /// <summary>
        /// Gets the CloseButtonStyle Key.
        /// </summary>
        public static ComponentResourceKey CloseButtonStyleKey
        {
            // The type and ID must match the ComponentResourceKey used as x:Key in the XAML
            // dictionary, or the style lookup fails.
            get { return _closeButtonStyle ?? (_closeButtonStyle = new ComponentResourceKey(typeof(CommonResourceKey), "CloseButtonStyle")); }
        }

        /// <summary>
        /// Gets the ComposableButtonToolTipStyle key.
        /// </summary>
        public static ComponentResourceKey ComposableButtonToolTipStyleKey
        {
            get { return _composableButtonToolTipStyle ?? (_composableButtonToolTipStyle = new ComponentResourceKey(typeof(CommonResourceKey), "ComposableButtonToolTipStyle")); }
        }

        /// <summary>
        /// Gets the DialogReadonlyComboBoxStyle Key.
        /// </summary>
        public static ComponentResourceKey DialogReadonlyComboBoxStyleKey
        {
            get { return _dialogReadonlyComboBoxStyle ?? (_dialogReadonlyComboBoxStyle = new ComponentResourceKey(typeof(CommonResourceKey), "DialogReadonlyComboBoxStyle")); }
        }
    }
}
