/*
 * Serves as the base view model for controls in a panel layout: it wraps the editing visual in a
 * GridContentPresenter and sends guideline properties to a helper that moves the control and its
 * label together. After a run it copies the runtime visual's enabled state, info tip, bounds,
 * visibility and theme brushes back into the model. It keeps the view's font in step with the
 * model when the control is tied to a type definition and has no font setting of its own. It also
 * attaches a tooltip hook so labels that are not linked can show a tooltip.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
namespace NationalInstruments.PanelCommon.Design
{
  public abstract partial class PanelLayoutControlViewModel : LayoutControlViewModel, IControlEditInitialize, IRunnableUIViewModel
  {
    /// <summary>Constructs a PanelLayoutControlViewModel instance.</summary>
    /// <param name="model">Element model for this view model.</param>
    protected PanelLayoutControlViewModel(Element model)
      : base(model)
    {
    }
    protected override PlatformVisual CreateEditingPresenter(
      PlatformVisual proxiedElement)
    {
      return (PlatformVisual) new GridContentPresenter((FrameworkElement) proxiedElement);
    }
    protected override void SetProperty(PropertySymbol identifier, object value)
    {
      switch (identifier.Name)
      {
        case "RightGuideline":
        case "LeftGuideline":
        case "BottomGuideline":
        case "TopGuideline":
          // All four guideline properties are applied to the control and to its label, so the
          // label stays attached to the same guideline.
          VisualModel visualModel = (VisualModel) this.Model.ToPanelControl().Label;
          LayoutViewExtensions.SetControlAndLabelAttachedToGuideline((IViewElementViewModel) this, value, (IViewElement) visualModel);
          break;
        default:
          // Every other property is handled by the base class.
          base.SetProperty(identifier, value);
          break;
      }
    }
    public void InitializeControlParts(IControlEditInfo controlPartsModel)
    {
      ControlEditInitializeHelpers.InitializeControlPartsHelper(controlPartsModel, (object) this.ProxiedElement, this.Model, this);
    }
    public virtual bool CanCustomize
    {
      get
      {
        // True when the model has at least one control design part; an empty parts collection
        // turns customization off.
        return !this.Model.ControlDesignParts.HasExactly<PartInformation>(0);
      }
    }
    public virtual PlatformImage GetContentPlaceholderImage(
      string name,
      SMRect bounds)
    {
      // By default there is no placeholder image; derived view models may override this to return
      // one.
      return (PlatformImage) (ImageSource) null;
    }
    /// <summary>
    /// Executes after the run of the panel as been completed and the runtime visual finalized.
    /// </summary>
    /// <param name="runtimeVisual">FrameworkElement created for the run.</param>
    public virtual void OnRunFinished(PlatformVisual runtimeVisual)
    {
      VisualModel model = this.Model as VisualModel;
      // Enabled becomes the runtime visual's local IsEnabled value, or the default when no local
      // value is set.
      model.Enabled = runtimeVisual.ReadLocalValueOrDefault<bool>(UIElement.IsEnabledProperty);
      // The helper compares the runtime tooltip with the model's current info tip description to
      // choose the value to store back into the model.
      object valueToRestoreToModelFromVisual = RunnableUIViewModelHelper.GetValueToRestoreToModelFromVisual((PlatformVisual) runtimeVisual, this.Model, UserCreatedDocumentation.UserCreatedInfoTipSymbol, (object) runtimeVisual.AsFrameworkElement.ToolTip, UserCreatedDocumentation.GetInfoTipDescription((Element) this.Model, false));
      UserCreatedDocumentation.SetInfoTipDescription((Element) this.Model, valueToRestoreToModelFromVisual as string);
      // The runtime bounds are written back to the model, with MinimumSize passed to the helper.
      RunnableUIViewModelHelper.SetRuntimeVisualBoundsToModel(runtimeVisual, model, this.MinimumSize);
      RunnableUIViewModelHelper.ResetRuntimeVisibilityOnView((PlatformVisual) runtimeVisual, model);
      RunnableUIViewModelHelper.UpdateModelThemeBrushesFromView((Element) this.Model, runtimeVisual.AsFrameworkElement);
    }
    public override void AddConfigurationPanelHeaderContent(
      ICommandPresentationContext context)
    {
      ConfigurationHeaderHelpers.AddConfigurationHeaderContent(context, ElementViewModel.IconCommand, PanelCommonCommands.HeaderInstanceNameCommand, PanelCommonCommands.HeaderTypeNameCommand);
    }
    public override async Task<bool> DropElementAsync(
      IPaletteItemViewModel paletteViewModel,
      UIPosition position)
    {
      // This element is replaced by the dropped palette item, which is then selected; the drop is
      // always reported as handled.
      await ContextPaletteHelper.ReplaceWithPaletteItemAndSelectAsync((ElementViewModel) this, paletteViewModel);
      return true;
    }
    public override ContextPaletteType PaletteType
    {
      get => ContextPaletteType.VisibleChildrenPalette;
    }
    protected override PlatformVisual CreateVisualControl(PlatformVisual parent)
    {
      PlatformVisual control = base.CreateVisualControl(parent);
      // The model font is copied onto a new view only when the control is tied to a type
      // definition and has no font setting of its own.
      if (PanelControlViewModelHelper.IsConnectedToTypeDefinitionAndNoFontSetting(this.Model))
        this.SetViewFontFromModel();
      return control;
    }
    /// <summary>
    /// Called when a property or element has been added or removed to the model.
    /// </summary>
    /// <remarks>This method is not called while undoing or redoing a transaction</remarks>
    /// <param name="modelElement">Model that has changed</param>
    /// <param name="propertyName">Property of the model that has changed or null if properties on the model tree have been replaced with new versions</param>
    /// <param name="transactionItem">Transaction that caused the change or null if called for another reason</param>
    public override void ModelPropertyChanged(
      Element modelElement,
      string propertyName,
      TransactionItem transactionItem)
    {
      base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
      // Only a change of IsTypeDefinitionTargetChange on a VisualModel without its own FontSetting
      // is handled, and only when it comes from a property transaction.
      if (!(propertyName == "IsTypeDefinitionTargetChange") || !(this.Model is VisualModel) || ((VisualModel) this.Model).FontSetting != null)
        return;
      PropertyTransactionItem transactionItem1 = transactionItem as PropertyTransactionItem;
      if (transactionItem1 == null)
        return;
      // For a committed or rolled-back item the old value decides; for any other state the new
      // value decides. Example: an item that is neither committed nor rolled back, with NewValue
      // true, sets the font. A false value in either branch falls through and clears the view
      // font.
      if (transactionItem1.State == TransactionState.Committed || transactionItem1.State == TransactionState.RolledBack)
      {
        if ((bool) transactionItem1.OldValue)
        {
          this.SetViewFontFromModel();
          return;
        }
      }
      else if ((bool) transactionItem1.NewValue)
      {
        this.SetViewFontFromModel();
        return;
      }
      PanelControlViewModelHelper.ClearViewFont(this.ProxiedElement as Control);
    }
    protected override void OnParentViewModelChanged()
    {
      base.OnParentViewModelChanged();
      if (this.ParentViewModel == null)
        return;
      // Selection is applied again once the element has a parent view model; losing the parent
      // does nothing.
      this.Reselect();
    }
    protected override void OnViewChanged(ViewChangedArgs args)
    {
      base.OnViewChanged(args);
      FrameworkElement frameworkElement1 = args.OldView.AsFrameworkElement;
      // The handler is removed from the old view so only the current view raises it.
      if (frameworkElement1 != null)
        frameworkElement1.ToolTipOpening -= new ToolTipEventHandler(this.HandleToolTipOpening);
      FrameworkElement frameworkElement2 = args.View.AsFrameworkElement;
      if (frameworkElement2 == null || frameworkElement2.ToolTip != null || !PanelControlViewModelHelper.ModelSupportsUnlinkedLabelToolTip(this.Model))
        return;
      // An empty-string tooltip is a placeholder: WPF needs a non-null ToolTip before it raises
      // ToolTipOpening, and the real content is chosen in HandleToolTipOpening. An existing
      // tooltip is never replaced.
      frameworkElement2.ToolTip = (object) string.Empty;
      frameworkElement2.ToolTipOpening += new ToolTipEventHandler(this.HandleToolTipOpening);
    }
    private void HandleToolTipOpening(object sender, ToolTipEventArgs e)
    {
      // Marking the event handled stops the placeholder tooltip from opening when the helper shows
      // nothing.
      if (PanelControlViewModelHelper.DisplayUnlinkedLabelToolTipIfNecessary((VisualModel) this.Element, this.View.AsFrameworkElement))
        return;
      e.Handled = true;
    }
  }
}
