/*
 * Supplies ComponentResourceKey values for styles, each built by BuildKey on first read and cached
 * in a static field. A dictionary that defines one of these styles must key it with this class's
 * type and the same name string, or lookups will not find it.
 */
using System.Windows;
using System.Windows.Markup;

namespace NationalInstruments.Controls.Tables.View
{
    /// <summary>
    /// Keys for resources specific to SCT.
    /// </summary>
    public static class SctResourceKey
    {
        private static ComponentResourceKey _numericTextBoxInDialogPopupStyle;

        /// <summary>
        /// The style for <see cref="NumericTextBoxInDialog"/>.Popup.
        /// </summary>
        public static ComponentResourceKey NumericTextBoxInDialogPopupStyle
        {
            // Builds the key only while the cache is null, then returns the cached key on later
            // reads.
            get { return (_numericTextBoxInDialogPopupStyle) ?? (_numericTextBoxInDialogPopupStyle = BuildKey("NumericTextBoxInDialogPopupStyle")); }
        }

        private static ComponentResourceKey _sctNumericTextBoxStyle;

        public static ComponentResourceKey SctNumericTextBoxStyle
        {
            get { return (_sctNumericTextBoxStyle) ?? (_sctNumericTextBoxStyle = BuildKey("SctNumericTextBoxStyle")); }
        }

        public static ComponentResourceKey SctControlStyle
        {
            get { return (_sctControlStyle) ?? (_sctControlStyle = BuildKey("SctControlStyle")); }
        }

        private static ComponentResourceKey _sctControlStyle;

        /// <summary>
        /// The owner type fixes which assembly WPF searches for the resource.
        /// </summary>
        private static ComponentResourceKey BuildKey(string keyString)
        {
            return new ComponentResourceKey(typeof(SctResourceKey), keyString);
        }
    }
}
