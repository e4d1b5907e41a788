/*
 * Builds and maintains the designer view for an LED-style Boolean control. It creates a round or
 * square platform LED from the model's Shape and pushes model property changes onto that view. It
 * also keeps the model's minimum size large enough for the larger of its true and false text. Font
 * changes and text edits both measure that text through GetContentMinSize, then add the width and
 * height change to the current minimums, clamped at the model's default minimums. The remaining
 * methods fill the configuration pane with text, colour and shape commands.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.SourceModel;
using System.Globalization;
using NationalInstruments.Controls;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Shell;
using NationalInstruments.PanelCommon.Design;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// This is view model for the Boolean Shape indicator controls.
    /// </summary>
    [Foundation.Preserve(AllMembers = true)]
    public class BooleanLEDViewModel : BooleanContentButtonViewModel
    {
        /// <summary>
        /// Creates a new view model to represent the model element of type <see cref="BooleanLEDViewModel"/>.
        /// </summary>
        /// <param name="model">Model element</param>
        public BooleanLEDViewModel (BooleanLEDModel model)
            : base (model)
        {
        }

        /// <summary>
        /// The constructor only accepts a BooleanLEDModel, so this cast relies on Model still being
        /// the element passed in at construction.
        /// </summary>
        private BooleanLEDModel LEDModel => (BooleanLEDModel)Model;

        /// <inheritdoc/>
        public override object CreateView ()
        {
            var led = CreatePlatformView(LEDModel);
            // The view is hooked up for value changes before it is handed back, so edits made in
            // the view reach the view model from the start.
            RegisterValueChangeFromView (led);
            led.IsReadOnly = false;
            return led;
        }

        /// <inheritdoc/>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // The base handling runs first; the minimum-size adjustment below only adds to it.
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            // If a font setting is changed, then this may affect the calculated min size.
            if ((propertyName == "Font" ||
                         propertyName == "FontFamily" ||
                         propertyName == "FontSize" ||
                         propertyName == "FontStyle")
                        && transactionItem.State != TransactionState.RolledForward
                        && transactionItem.State != TransactionState.RolledBack
                        && transactionItem is PropertyTransactionItem)
            {
                // Undo and redo states are skipped, so only a freshly made property change to a
                // font setting starts the resize transaction below.
                SMFont oldFont = GetOldFontWhenFontChanged(transactionItem);
                // If the font did not actually change, the measured sizes would be equal and
                // nothing is done.
                if (oldFont != Model.Font)
                {
                    // Get the string content display sizes
                    var oldSize = GetContentMinSize(LEDModel.TrueContent, LEDModel.FalseContent, oldFont);
                    // Each size is the larger of the true and false text measurements, so the
                    // control fits whichever value is shown.
                    var currentSize = GetContentMinSize(LEDModel.TrueContent, LEDModel.FalseContent, Model.Font);

                    // Compute the old size delta (positive if bigger content is required, negative if smaller)
                    var widthDelta = (float)(currentSize.Width - oldSize.Width);
                    // Example: the old font measures 40x12 and the new one 55x16, giving deltas of
                    // 15 and 4.
                    var heightDelta = (float)(currentSize.Height - oldSize.Height);

                    // Should we update the min width and height?
                    float newMinWidth = Math.Max(Model.MinWidth + widthDelta, (float)Model.DefaultValue(VisualModel.MinWidthSymbol));
                    // The delta is applied to the existing minimum rather than replacing it, which
                    // keeps any extra room beyond the text. With MinWidth 60 and a delta of 15 the
                    // new minimum is 75. A large shrink is floored at the model's default minimum.
                    float newMinHeight = Math.Max(Model.MinHeight + heightDelta, (float)Model.DefaultValue(VisualModel.MinHeightSymbol));

                    // Transact a Set Min Size and Set size for LED
                    float currentHeight = Model.Height;
                    // The size is captured before the transaction so the lambda compares against
                    // the size as it was before the font edit.
                    float currentWidth = Model.Width;
                    TransactionManager.TransactViewControlsSizeBehavior("Change LED minimum size and size", 
                        () =>
                        {
                            // The size only grows to meet the new minimum; a smaller minimum never
                            // shrinks the control.
                            if (newMinHeight > currentHeight)
                            {
                                Model.Height = newMinHeight;
                            }

                            if (newMinWidth > currentWidth)
                            {
                                Model.Width = newMinWidth;
                            }

                            // Minimums are set after the size has been raised, so the size already
                            // satisfies them when they take effect.
                            Model.MinHeight = newMinHeight;
                            Model.MinWidth = newMinWidth;
                        });
                }
            }
        }

        /// <inheritdoc/>
        protected override SizeWithMinimums CalculateSizeForUpdatedTextContent (string content)
        {
            // Get the resulting content display sizes
            var oldSize = GetContentMinSize (LEDModel.TrueContent, LEDModel.FalseContent, Model.Font);
            // Only the value being edited is replaced by the in-progress text; the other keeps its
            // stored content.
            var modifiedContentTrue = EditingTrueContent ? content : LEDModel.TrueContent;
            var modifiedContentFalse = EditingTrueContent ? LEDModel.FalseContent : content;
            var newSize = GetContentMinSize (modifiedContentTrue, modifiedContentFalse, Model.Font);

            // Compute the old size delta (positive if bigger content is required, negative if smaller)
            var widthDelta = (float)(newSize.Width - oldSize.Width);
            // Both measurements use the current font, so the deltas reflect only the text change.
            var heightDelta = (float)(newSize.Height - oldSize.Height);

            // Get the new min width and height
            float newMinWidth = Math.Max (Model.MinWidth + widthDelta, (float)Model.DefaultValue (VisualModel.MinWidthSymbol));
            float newMinHeight = Math.Max (Model.MinHeight + heightDelta, (float)Model.DefaultValue (VisualModel.MinHeightSymbol));
            // Negative minimums are clamped to zero and rounded up to whole units, so 74.3 becomes
            // 75.
            double newMinWidthRounded = Math.Ceiling (Math.Max (newMinWidth, 0));
            double newMinHeightRounded = Math.Ceiling (Math.Max (newMinHeight, 0));

            // The size grows to the new minimum but is never reduced. For example, width 70 with
            // minimum 75 gives 75, and width 90 stays 90.
            var newWidth = Math.Max (LEDModel.Width, newMinWidthRounded);
            var newHeight = Math.Max (LEDModel.Height, newMinHeightRounded);
            // The result is only calculated here; the method itself sets nothing on the model.
            return new SizeWithMinimums (newWidth, newHeight, newMinWidthRounded, newMinHeightRounded);
        }

        /// <summary>
        /// Measures each text separately and takes the larger width and the larger height
        /// independently. For example, true 30x12 and false 50x10 give 50x12, so the two dimensions
        /// can come from different strings.
        /// </summary>
        private static Size GetContentMinSize (String trueContent, String falseContent, SMFont font)
        {
            var falseSize = FontSettingHelpers.CalculateMinSize (falseContent, font);
            var trueSize = FontSettingHelpers.CalculateMinSize (trueContent, font);
            var maxWidth = System.Math.Max (falseSize.Width, trueSize.Width);
            var maxHeight = System.Math.Max (falseSize.Height, trueSize.Height);
            return new Size (maxWidth, maxHeight);
        }

        /// <inheritdoc/>
        protected override void SetProperty (PropertySymbol identifier, object value)
        {
            // CreatePlatformView only produces RoundLED or SquareLED, both held as
            // BooleanContentButton, which this cast expects.
            var led = ProxiedElement as NationalInstruments.Controls.BooleanContentButton;
            switch (identifier.Name)
            {
                case nameof (BooleanLEDModel.Shape):
                    // A shape change needs a different control class, so the property is not set
                    // on the existing view.
                    OnViewTypeChanged ();
                    break;
                case nameof(BooleanLEDModel.TrueForeground):
                    // The model colour is wrapped in a new solid brush for the view.
                    led.TrueForeground = new System.Windows.Media.SolidColorBrush(((SMColor)value));
                    break;
                case nameof(BooleanLEDModel.FalseForeground):
                    led.FalseForeground= new System.Windows.Media.SolidColorBrush(((SMColor)value));
                    break;
                case nameof(BooleanControlModel.TrueBackground):
                    // Backgrounds go through the theme colour override helper under fixed keys. A
                    // null SMBrush reaches the helper as a null brush.
                    NationalInstruments.Controls.Primitives.ThemeColorOverrideHelper.UpdateLocalThemeColorAndAssociatedBrushes(led, "true_dynamic", ((SMBrush)value)?.AsBrush);
                        break;
                case nameof(BooleanControlModel.FalseBackground):
                    NationalInstruments.Controls.Primitives.ThemeColorOverrideHelper.UpdateLocalThemeColorAndAssociatedBrushes(led, "brush_false", ((SMBrush)value)?.AsBrush);
                        break;
                default:
                    // Any property not handled above is left to the base view model.
                    base.SetProperty (identifier, value);
                    break;
            }
        }

        /// <inheritdoc />
        protected override NationalInstruments.Controls.BooleanButton CreatePlatformView (BooleanControlModel booleanControlModel)
        {
            NationalInstruments.Controls.BooleanContentButton led;
            // Any shape other than Round or Square falls back to a round LED.
            switch (((BooleanLEDModel)booleanControlModel).Shape)
            {
                case LEDShape.Round:
                    led = new NationalInstruments.Controls.RoundLED ();
                    break;
                case LEDShape.Square:
                    led = new NationalInstruments.Controls.SquareLED ();
                    break;
                default:
                    led = new NationalInstruments.Controls.RoundLED ();
                    break;
            }
            led.IsReadOnly = false;
            return led;
        }

        /// <inheritdoc />
        protected override ResourceUri ForegroundUri
        {
            get
            {
                // The resource path is built from the Shape enum name with invariant culture. For
                // example, Round gives "Resources/FrontPanel/NeutralRoundLED".
                return new ResourceUri (typeof(BooleanLEDViewModel), String.Format (CultureInfo.InvariantCulture, "Resources/FrontPanel/Neutral{0}LED", LEDModel.Shape));
            }
        }

        /// <inheritdoc/>
        public override void CreateCommandContent (ICommandPresentationContext context)
        {
            // The base content is added first; the LED appearance commands are then nested inside
            // the configuration pane, the visual style group and the values subgroup, in that
            // order.
            base.CreateCommandContent (context);
            using (context.AddConfigurationPaneContent ())
            using (context.AddGroup (ConfigurationPaneCommands.VisualStyleGroupCommand))
            using (context.AddGroup (NationalInstruments.Controls.Design.BooleanControlCommands.ValuesSubgroupCommand))
            {
                AddLEDAppearanceCommandContent (context);
            }
        }

        /// <inheritdoc/>
        protected override void AddValueCommandContent (ICommandPresentationContext context)
        {
            // Two columns: the content text takes the remaining width and the colour box its
            // natural width. Both groups below share this array.
            var columns = new[]
            {
                new ColumnDefinition() {Width = new GridLength(1, GridUnitType.Star)},
                new ColumnDefinition() {Width = GridLength.Auto}
            };

            using (context.AddGroup (ConfigurationPaneCommands.CreateGenericGroupCommand(), new NColumnLayoutFactory
            {
                ColumnDefinitions = columns
            }))
            {
                context.Add (NationalInstruments.Controls.Design.BooleanControlCommands.TrueContentCommand);
                // The colour box shows only the colour and no label of its own, sitting in the
                // auto column beside the text.
                context.Add (NationalInstruments.Controls.Design.BooleanControlCommands.TrueForegroundCommand, new ColorBoxFactory (){CreateLabel = false, ColorOnly = true});
            }

            using (context.AddGroup (ConfigurationPaneCommands.CreateGenericGroupCommand(), new NColumnLayoutFactory
            {
                ColumnDefinitions = columns
            }))
            {
                context.Add (NationalInstruments.Controls.Design.BooleanControlCommands.FalseContentCommand);
                context.Add (NationalInstruments.Controls.Design.BooleanControlCommands.FalseForegroundCommand, new ColorBoxFactory (){CreateLabel = false, ColorOnly = true});
            }
        }

        private void AddLEDAppearanceCommandContent(ICommandPresentationContext context)
        {
            // Three columns hold the true background box, the false background box and the shape
            // combo box, with the last taking the remaining width.
            var columns = new[]
            {
                new ColumnDefinition() {Width = GridLength.Auto},
                new ColumnDefinition() {Width = GridLength.Auto},
                new ColumnDefinition() {Width = new GridLength(1, GridUnitType.Star)}
            };

            // The group weight of 0.1 is passed as given to the group command.
            using (context.AddGroup (NationalInstruments.Controls.Design.BooleanControlCommands.LEDBackgroundStyleGroupCommand.SetWeight(0.1), new NColumnLayoutFactory
            {
                ColumnDefinitions = columns
            }))
            {
                context.Add (NationalInstruments.Controls.Design.BooleanControlCommands.TrueBackgroundCommand, ColorBoxFactory.ForConfigurationPane);
                context.Add (NationalInstruments.Controls.Design.BooleanControlCommands.LEDFalseBackgroundCommand, ColorBoxFactory.ForConfigurationPane);
                // createLabel is false here, so the shape combo box is added without a label.
                AddLEDShapeCommandContent(context, false);
            }
        }

        /// <summary>
        /// Adds LED shape commands content.
        /// </summary>
        /// <param name="context">Contribution context to which commands will be added.</param>
        /// <param name="createLabel">Indicates if the label should be created.</param>
        protected void AddLEDShapeCommandContent(ICommandPresentationContext context, bool createLabel)
        {
            // The round and square commands become the entries of a single combo box for the shape
            // command.
            using (context.AddGroup(NationalInstruments.Controls.Design.BooleanControlCommands.LEDShapeCommand, new ComboBoxLayoutFactory { CreateLabel = createLabel }))
            {
                context.Add(NationalInstruments.Controls.Design.BooleanControlCommands.LEDShapeRoundCommand);
                context.Add(NationalInstruments.Controls.Design.BooleanControlCommands.LEDShapeSquareCommand);
            }
        }
    }
}
