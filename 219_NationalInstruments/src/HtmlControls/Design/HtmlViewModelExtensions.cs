using NationalInstruments.Controls;
using NationalInstruments.Controls.LabVIEW.Design.Designer;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;
using NationalInstruments.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.VI.SourceModel;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using JsonObject = System.Json.JsonObject;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using NationalInstruments.Shell;


namespace NationalInstruments.HtmlControls.Design
{
    /// <summary>
    ///     Methods for modifying Html view models.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling",
        Justification = "This class had 37 dependents. Only 25 are allowed.")]
    public static class HtmlViewModelExtensions
    {
        /// <summary>
        ///     Called when [set property] for HtmlGaugeViewModels.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <param name="symbol">The symbol.</param>
        /// <param name="value">The value.</param>
        public static void OnSetProperty(this HtmlGaugeViewModel viewModel,
            PropertySymbol symbol,
                                object value, IHtmlConnectionHelper connectionHelper)
        {
            // A change of numeric value type rebuilds the whole HTML view instead of pushing one
            // property; other symbols need nothing here.
            if (ReferenceEquals(symbol, NumericControlModel.ValueTypeSymbol))
            {
                viewModel.ReplaceHtmlView();
            }
        }

        /// <summary>
        ///     Called when [set property] for HtmlSliderViewModels.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <param name="symbol">The symbol.</param>
        /// <param name="value">The value.</param>
        public static void OnSetProperty(this HtmlSliderViewModel viewModel,
            PropertySymbol symbol,
                                object value, IHtmlConnectionHelper connectionHelper)
        {
            // This follows the same rule as the gauge: only a value type change rebuilds the HTML
            // view.
            if (ReferenceEquals(symbol, NumericControlModel.ValueTypeSymbol))
            {
                viewModel.ReplaceHtmlView();
            }
        }

        /// <summary>
        ///     Called when [set property] for HtmlNumericTextBoxViewModels.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <param name="symbol">The symbol.</param>
        /// <param name="value">The value.</param>
        public static void OnSetProperty(this HtmlNumericTextBoxViewModel viewModel,
            PropertySymbol symbol,
                                object value, IHtmlConnectionHelper connectionHelper)
        {
            // This follows the same rule as the gauge: only a value type change rebuilds the HTML
            // view.
            if (ReferenceEquals(symbol, NumericControlModel.ValueTypeSymbol))
            {
                viewModel.ReplaceHtmlView();
            }
        }

         /// <summary>
        ///     Called when [set property] for HtmlTankViewModels.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <param name="symbol">The symbol.</param>
        /// <param name="value">The value.</param>
        public static void OnSetProperty(this HtmlTankViewModel viewModel,
            PropertySymbol symbol,
                                object value, IHtmlConnectionHelper connectionHelper)
        {
            // This follows the same rule as the gauge: only a value type change rebuilds the HTML
            // view.
            if (ReferenceEquals(symbol, NumericControlModel.ValueTypeSymbol))
            {
                viewModel.ReplaceHtmlView();
            }
        }

        /// <summary>
        ///     Called when [set property] for HtmlRingSelectorViewModels.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <param name="symbol">The symbol.</param>
        /// <param name="value">The value.</param>
        public static void OnSetProperty(this HtmlRingSelectorViewModel viewModel,
            PropertySymbol symbol,
                                object value, IHtmlConnectionHelper connectionHelper)
        {
            // For selectors the trigger is LVSelectorModel's value type, not
            // NumericControlModel's.
            if (ReferenceEquals(symbol, LVSelectorModel.ValueTypeSymbol))
            {
                viewModel.ReplaceHtmlView();
            }
        }

        /// <summary>
        ///     Called when [set property] for HtmlEnumSelectorViewModels.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <param name="symbol">The symbol.</param>
        /// <param name="value">The value.</param>
        public static void OnSetProperty(this HtmlEnumSelectorViewModel viewModel,
            PropertySymbol symbol,
                                object value, IHtmlConnectionHelper connectionHelper)
        {
            // For selectors the trigger is LVSelectorModel's value type, not
            // NumericControlModel's.
            if (ReferenceEquals(symbol, LVSelectorModel.ValueTypeSymbol))
            {
                viewModel.ReplaceHtmlView();
            }
        }

        /// <summary>
        ///     Called when [set property].
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <param name="symbol">The symbol.</param>
        /// <param name="value">The value.</param>
        public static void OnSetProperty(this LayoutControlViewModel viewModel,
            PropertySymbol symbol,
            object value, IHtmlConnectionHelper connectionHelper)
        {
            // Any symbol not listed here is ignored.
            switch (symbol.Name)
            {
                case "Width":
                    // value is unboxed straight to float, so a boxed double or int throws
                    // InvalidCastException.
                    ((FrameworkElement)viewModel.ProxiedElement).Width = (float)value;
                    break;
                case "Height":
                    ((FrameworkElement)viewModel.ProxiedElement).Height = (float)value;
                    break;
                case "Left":
                case "Top":
                    // The parent lays out position changes, and a view model with no parent is
                    // left alone. The cast throws if the parent is not a LayoutControlViewModel.
                    if (viewModel.ParentViewModel != null)
                    {
                        ((LayoutControlViewModel)viewModel.ParentViewModel).UpdateChildViewPosition(viewModel);
                    }
                    break;
            }
        }

        /// <summary>
        /// Called when [set property].
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <param name="symbol">The symbol.</param>
        /// <param name="value">The value.</param>
        public static void OnSetProperty(this ArrayViewerViewModel viewModel,
            PropertySymbol symbol,
            object value, IHtmlConnectionHelper connectionHelper)
        {
            //Nothing to do
        }

        /// <summary>
        ///     Called when [set property] for HtmlRadioButtonGroupViewModels.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <param name="symbol">The symbol.</param>
        /// <param name="value">The value.</param>
        public static void OnSetProperty(this HtmlRadioButtonGroupViewModel viewModel,
            PropertySymbol symbol,
             object value, IHtmlConnectionHelper connectionHelper)
        {
            // The symbol name and raw value are passed on, so the group decides which names resize
            // its view.
            viewModel.UpdateViewSizeFromModel(symbol.Name, value);
        }

        /// <summary>
        /// Regenerates the selector's items JSON from the model and pushes it to the HTML view.
        /// </summary>
        public static void UpdateSelectorItems(this LVSelectorViewModel viewModel)
        {
            var model = (LVSelectorModel)viewModel.Model;
            JsonObject jsonObject;
            var context = new HtmlGenerationContext(HtmlGenerationHints.HtmlDead);
            // The return value is ignored; a null jsonObject is the only failure case checked, and
            // it sends nothing.
            HtmlGenerator.TryGeneratePropertyJson(model, "items", null, context, out jsonObject);
            if (jsonObject != null)
            {
                ((IHtmlComponentViewModel)viewModel).ConnectionHelper.UpdateProperty(jsonObject);
            }
        }

        /// <summary>
        /// Adding a SelectorInfoModel child resends the items and starts observing that child, so
        /// its later edits reach this view model. A null component view model is ignored.
        /// </summary>
        public static void AddComponentHelper(this LVSelectorViewModel viewModel, IUIViewModel componentViewModel)
        {
            if (componentViewModel != null && componentViewModel.Model is SelectorInfoModel)
            {
                UpdateSelectorItems(viewModel);
                viewModel.NotificationManager.AddObserver((SelectorInfoModel)((IViewModel)componentViewModel).Model, viewModel);
            }
        }

        /// <summary>
        /// Unlike the add helper, this needs a non-null componentViewModel.
        /// </summary>
        public static void RemoveComponentHelper(this LVSelectorViewModel viewModel, IUIViewModel componentViewModel)
        {
            if (componentViewModel.Model is SelectorInfoModel)
            {
                UpdateSelectorItems(viewModel);
                // Stops observing the removed child so it no longer notifies this view model.
                viewModel.NotificationManager.RemoveObserver((SelectorInfoModel)((IViewModel)componentViewModel).Model, viewModel);
            }
        }

        /// <summary>
        ///     Called when [set property].
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <param name="symbol">The symbol.</param>
        /// <param name="value">The value.</param>
        /// <remarks>
        ///     This event handler has no side affects. Some controls will update their model here in order for code executing
        ///     after this handler to use the appropriate values.
        /// </remarks>
        public static void OnSetProperty(this ElementViewModel viewModel, 
            PropertySymbol symbol, 
            object value, IHtmlConnectionHelper connectionHelper)
        {
        }

        /// <summary>
        /// The width of one digit is the spare room reserved for the next typed character.
        /// </summary>
        private static readonly string ExtraSpaceText =  LocalizationHelpers.NotLocalized("0");

        /// <summary>
        /// Pads the text view so that there is room for one extra character and sets its minimum width to that space.
        /// </summary>
        /// <param name="textView">The text box or text block to update.</param>
        public static void UpdateTextViewPadding(FrameworkElement textView)
        {
            // A null view is left unchanged, and so is a view that is neither a TextBox nor a
            // TextBlock.
            if (textView != null)
            {
                // Measuring at the view's own DPI keeps the reserved width in step with how it
                // renders.
                var pixelsPerDip = VisualTreeHelper.GetDpi(textView).PixelsPerDip;
                var textBox = textView as TextBox;
                var textBlock = textView as TextBlock;
                FormattedText extraSpaceText = null;
                if (textBox != null)
                {
                    // The view's own font settings are used, so the reserved space is one "0" in
                    // that exact font.
                    extraSpaceText = new FormattedText(ExtraSpaceText, System.Globalization.CultureInfo.CurrentUICulture,
                        textBox.FlowDirection,
                        new Typeface(textBox.FontFamily, textBox.FontStyle, textBox.FontWeight, textBox.FontStretch), textBox.FontSize,
                        textBox.Foreground, null, TextOptions.GetTextFormattingMode(textBox), pixelsPerDip);

                    textBox.Padding = CalculatePaddingAndSetMinWidth(textBox, extraSpaceText, textBox.TextAlignment);
                }
                else if (textBlock != null)
                {
                    extraSpaceText = new FormattedText(ExtraSpaceText, System.Globalization.CultureInfo.CurrentUICulture,
                        textBlock.FlowDirection,
                        new Typeface(textBlock.FontFamily, textBlock.FontStyle, textBlock.FontWeight, textBlock.FontStretch), textBlock.FontSize,
                        textBlock.Foreground, null, TextOptions.GetTextFormattingMode(textBlock), pixelsPerDip);
                    textBlock.Padding = CalculatePaddingAndSetMinWidth(textBlock, extraSpaceText, textBlock.TextAlignment);
                }
            }
        }

        /// <summary>
        /// Puts the spare width on the side(s) the text grows toward and makes that width the
        /// view's minimum. Example: a 7-pixel width, centred, gives Left = ceil(3.5) = 4 and Right
        /// = 3.
        /// </summary>
        private static Thickness CalculatePaddingAndSetMinWidth(FrameworkElement textView, FormattedText extraSpaceText, TextAlignment textAlignment)
        {
            var padding = new Thickness();

            switch (textAlignment)
            {
                case TextAlignment.Center:
                    padding.Left = Math.Ceiling(extraSpaceText.Width / 2);
                    // Right takes the remainder, so Left + Right always equals the full width.
                    padding.Right = extraSpaceText.Width - padding.Left;
                    break;
                case TextAlignment.Right:
                    padding.Left = extraSpaceText.Width;
                    break;
                // Left, Justify and any other alignment reserve the space on the right.
                default:
                    padding.Right = extraSpaceText.Width;
                    break;
            }
            // MinWidth is set here as a side effect, even though only the padding is returned.
            textView.MinWidth = extraSpaceText.Width;
            return padding;
        }
    }
}
