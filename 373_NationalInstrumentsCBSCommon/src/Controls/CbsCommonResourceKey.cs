using System.Windows;

namespace NationalInstruments.CBSCommon.Controls
{
    /// <summary>The resource keys for the CBS common module.</summary>
    public static class CbsCommonResourceKey
    {
        /// <summary>Gets the key for a closing button style.</summary>
        public static ComponentResourceKey CloseButtonStyleKey => _closeButtonStyle ?? (_closeButtonStyle = new ComponentResourceKey(typeof(CbsCommonResourceKey), "CloseButtonStyle"));
        /// <summary>
        /// Created on first access and then reused. ComponentResourceKey compares by type and id,
        /// so XAML lookups with the same pair find it.
        /// </summary>
        private static ComponentResourceKey _closeButtonStyle;

        /// <summary>Gets the key for a composable button's tool tip style.</summary>
        public static ComponentResourceKey ComposableButtonToolTipStyleKey => _composableButtonToolTipStyle ?? (_composableButtonToolTipStyle = new ComponentResourceKey(typeof(CbsCommonResourceKey), "ComposableButtonToolTipStyle"));
        private static ComponentResourceKey _composableButtonToolTipStyle;
    }
}
