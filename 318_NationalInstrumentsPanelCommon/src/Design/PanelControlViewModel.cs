using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.DataValues;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using Math = System.Math;
using System.Windows.Media;
using System.Windows.Controls;

namespace NationalInstruments.PanelCommon.Design
{
    /// <remarks>
    /// Adding abstract members would break third-party extensions that inherit from this type.
    /// </remarks>
    [StableApi]
    public abstract partial class PanelControlViewModel : VisualViewModel, IControlEditInitialize, IRunnableUIViewModel
    {
        protected PanelControlViewModel(Element model) : base(model)
        {
        }
        
        #region IViewElementViewModel

        /// <summary>
        /// Set the properties for the view, for example Height and Width.
        /// </summary>
        /// <param name="identifier">The identifier of the property in the view to set.</param>
        /// <param name="value">The value to set the property to.</param>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            var view = (FrameworkElement)ProxiedElement;

            switch (identifier.Name)
            {
                // Applying the palette is started without awaiting, so SetProperty returns before
                // the theme colors are applied.
                case nameof(PanelControlModel.ControlDesignInfo):
                    AsyncHelpers.IgnoreAwait(ControlColorTable.SetThemeColorPaletteAsync((PlatformVisual)view, (ControlDesignPair)value, Model, Host));
                    break;
                case "LeftGuideline":
                case "TopGuideline":
                case "RightGuideline":
                case "BottomGuideline":
                {
                    // Guideline changes move the label together with the control, so the label is
                    // passed along.
                    var visualModel = (VisualModel) Model.ToPanelControl().Label;
                    this.SetControlAndLabelAttachedToGuideline(value, visualModel);
                    break;
                }
                default:
                    base.SetProperty(identifier, value);
                    break;
            }
        }

        public virtual PlatformImage GetContentPlaceholderImage(string name, SMRect bounds)
        {
			return null;
        }

        /// <summary>
        /// Customization is offered whenever the model has at least one control design part.
        /// </summary>
        public virtual bool CanCustomize => !Model.ControlDesignParts.HasExactly(0);

        /// <summary>
        /// For controls that track the font, the minimum height is the font's minimum height plus
        /// BaseMinimumHeight, rounded up; for example 13.2 plus 8 gives 22. Width is unchanged.
        /// </summary>
        public override SMSize ViewMinimumSize
        {
            get
            {
                if (ShouldUpdateHeightWhenFontSizeChanges)
                {
                    // min height is based on font size.
                    double minHeight = Math.Ceiling(FontSettingHelpers.CalculateMinHeight(Model.Font) + BaseMinimumHeight);
                    return new SMSize(base.ViewMinimumSize.Width, minHeight);
                }
                else
                {
                    return base.ViewMinimumSize;
                }
            }
        }

        protected virtual bool ShouldUpdateHeightWhenFontSizeChanges => false;

        /// <summary>
        /// Padding added to the font's minimum height when computing control height.
        /// </summary>
        protected virtual float BaseMinimumHeight => 8.0f;
        
        public void InitializeControlParts(IControlEditInfo controlPartsModel)
        {
            ControlEditInitializeHelpers.InitializeControlPartsHelper(controlPartsModel, ProxiedElement, Model, this);
        }

        #endregion

        public override async Task<bool> DropElementAsync(IPaletteItemViewModel paletteViewModel, UIPosition position)
        {
            await ContextPaletteHelper.ReplaceWithPaletteItemAndSelectAsync(this, paletteViewModel);
            return true;
        }

        public virtual void OnRunFinished(PlatformVisual runtimeVisual)
        {
            // Copies runtime state back into the model once a run has finished: enabled state,
            // tool tip, bounds, visibility and theme brushes.
            Model.Enabled = runtimeVisual.ReadLocalValueOrDefault<bool>(UIElement.IsEnabledProperty);

            var descriptionValue = RunnableUIViewModelHelper.GetValueToRestoreToModelFromVisual(runtimeVisual, Model, UserCreatedDocumentation.UserCreatedInfoTipSymbol,
                                                                   runtimeVisual.AsFrameworkElement.ToolTip,
                                                                   UserCreatedDocumentation.GetInfoTipDescription(Model, false));
            UserCreatedDocumentation.SetInfoTipDescription(Model, descriptionValue as string);
            runtimeVisual.SetRuntimeVisualBoundsToModel(Model, MinimumSize);
            runtimeVisual.ResetRuntimeVisibilityOnView(Model);
            RunnableUIViewModelHelper.UpdateModelThemeBrushesFromView(Model, (FrameworkElement)runtimeVisual);
        }

        public override void AddConfigurationPanelHeaderContent(ICommandPresentationContext context)
        {
            ConfigurationHeaderHelpers.AddConfigurationHeaderContent(context, IconCommand, PanelCommonCommands.HeaderInstanceNameCommand, PanelCommonCommands.HeaderTypeNameCommand);
        }

        protected override PlatformVisual CreateVisualControl(PlatformVisual parent)
        {
            var view = base.CreateVisualControl(parent);
            // Controls with no font setting of their own that take their font from a type
            // definition get it copied onto the view directly.
            if (PanelControlViewModelHelper.IsConnectedToTypeDefinitionAndNoFontSetting(Model))
            {
                // Directly created control that get type definition value from model does not activate the binding between control font
                // and model font.
                SetViewFontFromModel();
            }
            return view;
        }

        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            if (ShouldUpdateHeightWhenFontSizeChanges)
            {
                if (propertyName == nameof(VisualModel.Font) || propertyName == "FontFamily" ||
                    propertyName == "FontSize" || propertyName == "FontStyle")
                {
                    UpdateControlHeightWhenFontChanged(transactionItem);
                }
            }

            // On a type definition change, for undo or transient transactions the old value is
            // what now applies, so it is read instead of the new value.
            if (propertyName == "IsTypeDefinitionTargetChange" && Model.FontSetting == null)
            {
                // Only property transactions carry the old and new values needed here.
                if (!(transactionItem is PropertyTransactionItem item)) return;
                bool hasTypeDef = item.State == TransactionState.RolledBack || item.State == TransactionState.Canceled ? (bool)item.OldValue : (bool)item.NewValue;
                if (hasTypeDef)
                {
                    SetViewFontFromModel();
                }
                else
                {
                    PanelControlViewModelHelper.ClearViewFont(ProxiedElement as Control);
                }
            }
        }
        
        /// <summary>
        /// Called after the parent view model has changed.
        /// </summary>
        protected override void OnParentViewModelChanged()
        {
            base.OnParentViewModelChanged();
            if (ParentViewModel != null)
            {
                // Reselect the parent control so its child control view model get selection 
                // in the case that the child control is from an editor script and not selectable by default.
                Reselect();
            }
        }

        /// <summary>
        /// Prepares the view of an unlinked label to show the control's name as a <see cref="ToolTip" />.
        /// </summary>
        protected override void OnViewChanged(ViewChangedArgs args)
        {
            base.OnViewChanged(args);

            // Nothing is done when the view did not change, which avoids subscribing the handler
            // twice.
            var oldView = args.OldView.AsFrameworkElement;
            var view = args.View.AsFrameworkElement;

            if (oldView == view)
            {
                // Nothing to do.
                return;
            }

            if (oldView != null)
            {
                oldView.ToolTipOpening -= HandleToolTipOpening;

            }

            // A tool tip already set on the view is left alone. The placeholder is a non-null
            // value so that WPF raises ToolTipOpening, where the real text is filled in.
            if (view != null && view.ToolTip == null && PanelControlViewModelHelper.ModelSupportsUnlinkedLabelToolTip(Model))
            {
                // Set an empty string here and replace it with Name (BindableName) on ToolTipOpening.
                view.ToolTip = string.Empty;
                view.ToolTipOpening += HandleToolTipOpening;
            }
        }

        /// <summary>
        /// Handles <see cref="FrameworkElement.ToolTipOpening" />.
        /// </summary>
        private void HandleToolTipOpening(object sender, ToolTipEventArgs e)
        {
            if (!PanelControlViewModelHelper.DisplayUnlinkedLabelToolTipIfNecessary((VisualModel)Element, View.AsFrameworkElement))
            {
                // Empty tooltip will not display.
                e.Handled = true;
            }
        }

        protected SMFont GetOldFontWhenFontChanged(TransactionItem transactionItem)
        {
            return FontSettingHelpers.GetOldFontWhenFontChanged(transactionItem, Model);
        }

        /// <summary>
        /// Update control height manually when the font changes. The control height should always be at least
        /// as tall as the font size. This only applies for controls that are affected by font setting.
        /// </summary>
        protected void UpdateControlHeightWhenFontChanged(TransactionItem transactionItem)
        {
            // Undo and transient changes are skipped so the height set by an earlier transaction
            // is not overwritten. Nothing happens when the font did not actually change.
            if (transactionItem.State == TransactionState.RolledBack ||
                transactionItem.State == TransactionState.Canceled ||
                !(transactionItem is PropertyTransactionItem))
            {
                return;
            }
            if (GetOldFontWhenFontChanged(transactionItem) == Model.Font)
            {
                return;
            }

            // height should always be at least as tall as the font size. 
            float minHeight = (float)Math.Ceiling(FontSettingHelpers.CalculateMinHeight(Model.Font) + BaseMinimumHeight);

            this.Model.TransactionManager.TransactViewControlsSizeBehavior("Change control height", () =>
            {
                Model.Height = minHeight;
            });
        }

        public override void Removed()
        {
            base.Removed();
            (ProxiedElement as NationalInstruments.Controls.ILifetimeManagedControl)?.UninitializeControl();
        }
    }
}
