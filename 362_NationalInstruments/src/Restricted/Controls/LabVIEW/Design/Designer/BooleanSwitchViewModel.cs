/*
 * Defines the designer view model for boolean switch controls, which shows one of three platform
 * controls depending on the model's Shape. The Shape value is read in several places: the
 * foreground resource, the control class that is built, resize and aspect rules, the resize
 * adorner helper and the configuration pane commands. Because of this, a Shape change rebuilds the
 * view instead of patching it. Orientation and false-content visibility are pushed straight onto
 * an existing Switch element. Font and content-visibility edits on the model are passed to
 * BooleanResizeHelper so the switch size follows its text.
 */
using System;
using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.LabVIEW.Design;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using CommandHelpers = NationalInstruments.Core.CommandHelpers;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.PanelRuntime;
using NationalInstruments.SourceModel;
using NationalInstruments.FeatureToggles;


namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// View model for the boolean switch control.
    /// </summary>
    [Foundation.Preserve(AllMembers = true)]
    public class BooleanSwitchViewModel : BooleanContentButtonViewModel
    {
        /// <summary>
        /// Construct a new instance
        /// </summary>
        /// <param name="model">The source model element to use</param>
        public BooleanSwitchViewModel(BooleanSwitchModel model)
            : base(model)
        {
        }

        /// <inheritdoc />
        protected override ResourceUri ForegroundUri
        {
            get
            {
                // Both the Round and Power shapes use a fixed image. Slider and any unknown shape
                // fall through to default, which picks a horizontal or vertical slider image from
                // the model's Orientation.
                var booleanSwitchModel = Model as BooleanSwitchModel;
                switch (booleanSwitchModel.Shape)
                {
                    case SwitchShape.Round:
                        return new ResourceUri(typeof(BooleanSwitchViewModel), "Resources/FrontPanel/NeutralRoundSwitch");
                    case SwitchShape.Power:
                        return new ResourceUri(typeof(BooleanSwitchViewModel), "Resources/FrontPanel/NeutralPowerButton");
                    case SwitchShape.Slider:
                    default:
                        var resourceUri = booleanSwitchModel.Orientation == SMOrientation.Horizontal
                            ? "Resources/FrontPanel/NeutralHorizontalSliderSwitch"
                            : "Resources/FrontPanel/NeutralSliderSwitch";
                        return new ResourceUri(typeof(BooleanSwitchViewModel), resourceUri);
                }
            }
        }

        /// <summary>
        /// This cast throws if Model is not a BooleanSwitchModel, whereas the `as` casts elsewhere
        /// give null.
        /// </summary>
        private BooleanSwitchModel SwitchModel => (BooleanSwitchModel)Model;

        /// <summary>
        /// This is null when no view exists yet or when the proxied element is not a Switch, so
        /// every caller checks it or passes it on.
        /// </summary>
        private Switch SwitchElement => ProxiedElement as Switch;

        /// <inheritdoc />
        public override ResizeDirections ResizeDirections
        {
            get
            {
                // Round and Power switches can be resized in both directions, and
                // AspectRatioBehavior keeps their proportions. The Slider shape keeps the base
                // class rules.
                if (SwitchModel.Shape == SwitchShape.Power || SwitchModel.Shape == SwitchShape.Round)
                {
                    return ResizeDirections.Horizontal | ResizeDirections.Vertical;
                }

                return base.ResizeDirections;
            }
        }

        /// <inheritdoc />
        public override AspectRatioBehavior AspectRatioBehavior
        {
            get
            {
                if (SwitchModel.Shape == SwitchShape.Power || SwitchModel.Shape == SwitchShape.Round)
                {
                    return AspectRatioBehavior.Preserve;
                }

                return base.AspectRatioBehavior;
            }
        }

        /// <inheritdoc />
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            // Only three property names are handled here. Every other property goes to the base
            // class.
            switch (identifier.Name)
            {
                case "Shape":
                    // CreatePlatformView builds a different control class for each shape, so the
                    // existing element cannot simply be updated.
                    OnViewTypeChanged();
                    break;
                case "Orientation":
                    if (SwitchElement != null)
                    {
                        // This converts the source-model orientation enum to the platform
                        // Orientation.
                        SwitchElement.Orientation = NationalInstruments.Controls.Runtime.SMOrientationConverter.ToOrientation((SMOrientation) value);
                    }
                    break;
                case "FalseContentVisibility":
                    if (SwitchElement != null)
                    {
                        SwitchElement.FalseContentVisibility = (Visibility) value;
                    }
                    break;
                default:
                    base.SetProperty(identifier, value);
                    break;
            }
        }

        /// <summary>
        /// Creates a platform control for the provided boolean control model.
        /// </summary>
        /// <param name="booleanControlModel">The boolean control model.</param>
        /// <returns></returns>
        protected override BooleanButton CreatePlatformView(BooleanControlModel booleanControlModel)
        {
            BooleanContentButton booleanButton;
            // The cast assumes the caller passes a BooleanSwitchModel. Unknown shapes get a
            // SliderSwitch, which matches the default branch in ForegroundUri.
            switch (((BooleanSwitchModel) booleanControlModel).Shape)
            {
                case SwitchShape.Round:
                    booleanButton = new RoundSwitch();
                    break;
                case SwitchShape.Power:
                    booleanButton = new PowerButton();
                    break;
                case SwitchShape.Slider:
                default:
                    booleanButton = new SliderSwitch();
                    break;
            }

            return booleanButton;
        }

        /// <inheritdoc />
        public override object CreateView()
        {
            var booleanButton = CreatePlatformView(SwitchModel);
            // The view's value changes are registered before the view is returned. IsReadOnly is
            // then cleared so the control stays interactive on the design surface.
            RegisterValueChangeFromView(booleanButton);
            booleanButton.IsReadOnly = false;
            return booleanButton;
        }

        /// <summary>
        /// OnPropertyChanged
        /// </summary>
        /// <param name="modelElement"></param>
        /// <param name="propertyName"></param>
        /// <param name="transactionItem"></param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName,
            TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // A font edit may arrive as the whole Font or as one of its parts, so all four names
            // are checked.
            if (propertyName == nameof(Model.Font) || propertyName == "FontFamily" ||
                propertyName == "FontSize" || propertyName == "FontStyle")
            {
                // Undo and redo (rolled back or forward) and transactions that are not
                // PropertyTransactionItem are ignored. Only a direct property edit triggers the
                // resize.
                if (transactionItem.State == TransactionState.RolledBack ||
                    transactionItem.State == TransactionState.RolledForward ||
                    !(transactionItem is PropertyTransactionItem))
                {
                    return;
                }

                var oldFont = GetOldFontWhenFontChanged(transactionItem);
                // If the old font equals the current one, nothing visible changed and no resize is
                // done.
                if (oldFont == Model.Font)
                {
                    return;
                }

                BooleanResizeHelper.UpdateSwitchSizeWithFontChanges(SwitchModel, oldFont);
            }
            // Showing or hiding the true or false content changes how much room the switch needs.
            // The isReverting flag tells the helper whether this change is an undo.
            if (propertyName == nameof(SwitchModel.ContentVisibility) ||
                propertyName == nameof(SwitchModel.FalseContentVisibility))
            {
                var isReverting = transactionItem.State == TransactionState.RolledBack;
                BooleanResizeHelper.UpdateSwitchSizeWhenTogglingContentVisibility(SwitchModel, SwitchElement, isReverting);
            }
        }

        /// <summary>
        /// Changes a slider switch's orientation and swaps its size to match. The new size is
        /// computed first, from the model and element as they are before the change, and then the
        /// orientation, size and minimum size are written to the model in one pass.
        /// </summary>
        internal void SetOrientationAndResize(SMOrientation updatedOrientation)
        {
            var updatedSize = BooleanResizeHelper.GetUpdatedSliderSwitchSizeForOrientationChange(SwitchModel,
                SwitchElement, updatedOrientation);
            SwitchModel.Orientation = updatedOrientation;
            SwitchModel.Width = (float)updatedSize.Width;
            SwitchModel.Height = (float)updatedSize.Height;
            SwitchModel.MinWidth = (float)updatedSize.MinWidth;
            SwitchModel.MinHeight = (float)updatedSize.MinHeight;
        }

        /// <inheritdoc />
        protected override SizeWithMinimums CalculateSizeForUpdatedTextContent(string content)
        {
            // The helper returns the raw size for the new content text. EditingTrueContent tells
            // it whether the true or the false text is being edited.
            double newWidth, height, minWidth, minHeight;
            BooleanResizeHelper.CalculateNewSizeForSwitchWhenContentUpdated((BooleanSwitchModel)Model, SwitchElement,
                content, EditingTrueContent, out newWidth, out height, out minWidth, out minHeight);
            
            // Negative minimums are clamped to zero. Then width and height are raised to at least
            // their minimums. For example, a width of 30 with a minimum width of 40 becomes 40.
            minWidth = Math.Max(minWidth, 0);
            minHeight = Math.Max(minHeight, 0);

            newWidth = Math.Max(newWidth, minWidth);
            height = Math.Max(height, minHeight);

            return new SizeWithMinimums(newWidth, height, minWidth, minHeight);
        }

        /// <inheritdoc />
        public override ResizeAdornerOptions GetResizeAdornerOptions(bool softSelect)
        {
            var options = base.GetResizeAdornerOptions(softSelect);
            var switchModel = Model as BooleanSwitchModel;

            // Only the Round shape swaps in its own resize adorner helper. The other shapes keep
            // the base options.
            if (switchModel != null && switchModel.Shape == SwitchShape.Round)
            {
                options.ResizeAdornerHelper = new RoundSwitchResizeAdornerHelper(EditControl, this);
            }

            return options;
        }

        /// <inheritdoc />
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            var switchModel = Model as BooleanSwitchModel;
            // The Power shape adds nothing beyond the base command content. Round and Slider get
            // an orientation combo box, checkboxes and text fields for the true and false content,
            // and, when the theme-color toggle is on, a foreground color box.
            if (switchModel != null && switchModel.Shape != SwitchShape.Power)
            {
                using (context.AddConfigurationPaneContent())
                {
                    using (context.AddGroup(ConfigurationPaneCommands.LayoutGroupCommand))
                    using (context.AddGroup(BooleanControlCommands.SwitchOrientationCommand,
                        ComboBoxLayoutFactory.ForConfigurationPane))
                    {
                        context.Add(BooleanControlCommands.SwitchOrientationHorizontalCommand);
                        context.Add(BooleanControlCommands.SwitchOrientationVerticalCommand);
                    }

                    using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand))
                    {
                        using (context.AddGroup(BooleanControlCommands.ValuesSubgroupCommand))
                        {
                            context.Add(BooleanControlCommands.TrueContentVisibilityCommand,
                                CheckBoxFactory.ForConfigurationPane);
                            context.Add(BooleanControlCommands.TrueContentCommand);

                            context.Add(BooleanControlCommands.FalseContentVisibilityCommand,
                                CheckBoxFactory.ForConfigurationPane);
                            context.Add(BooleanControlCommands.FalseContentCommand);
                        }

                        if (ControlsDesignFeatureToggles.AreUserConfigurableThemeColorsEnabled)
                        {
                            using (context.AddGroup(ContentFontSettingCommand.ContentFontSubgroupCommand))
                            {
                                // The separator is added just before the foreground color box
                                // inside the content font subgroup.
                                context.Add(CommandHelpers.CreateAdjacentSeparator(VisualModelCommands.ForegroundCommand,
                                    false));
                                context.Add(VisualModelCommands.ForegroundCommand,
                                    ColorBoxFactory.ForColorOnlyConfigurationPane);
                            }
                        }
                    }
                }
            }
        }
    }
}
