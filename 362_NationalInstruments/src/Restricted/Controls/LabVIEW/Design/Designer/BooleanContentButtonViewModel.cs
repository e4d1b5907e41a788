/*
 * Acts as the designer view model for a boolean button that shows separate true and false text,
 * pushing TrueContent, FalseContent and TextAlignment changes onto the proxied button and copying
 * the runtime text back into the model after a run. In-place text editing follows a fixed order of
 * calls. CanEditText accepts a text block. EditText records in EditingTrueContent which of the two
 * texts is under edit. GetText and SetText then read the model and preview on the live element.
 * FinishEdit commits to the model or reverts. EditingTrueContent is the state all these calls
 * share, so EditText or one of the Set…TextContentAndResize methods must run first.
 */
namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
  public abstract class BooleanContentButtonViewModel : 
    BooleanControlViewModel,
     
    NationalInstruments.Design.ITextEditable,
     
    NationalInstruments.Core.IChainedService,
     
    NationalInstruments.Core.IWeightedService
  {
    protected BooleanContentButtonViewModel (NationalInstruments.Controls.SourceModel.BooleanContentButtonModel model)
    : base(model) { }

    /// <summary>
    /// This is a direct cast, so a Model of any other type throws instead of yielding null.
    /// </summary>
    private NationalInstruments.Controls.SourceModel.BooleanContentButtonModel BooleanContentModel
    {
      get { return (NationalInstruments.Controls.SourceModel.BooleanContentButtonModel)Model; }
    }

    /// <summary>
    /// The as-cast yields null when no BooleanContentButton is proxied; EditText and SetText check
    /// for that before using it.
    /// </summary>
    private NationalInstruments.Controls.BooleanContentButton BooleanContentElement
    {
      get { return ProxiedElement as NationalInstruments.Controls.BooleanContentButton; }
    }

    /// <summary>
    /// Every edit starts with the whole text selected.
    /// </summary>
    public virtual NationalInstruments.Design.TextEntryStartPosition HighlightStartPosition
    {
      get { return NationalInstruments.Design.TextEntryStartPosition.SelectAllText; }
    }

    /// <summary>
    /// The flag is set before the shared resize helper runs, and the callback writes the captured
    /// falseContent parameter rather than its own argument.
    /// </summary>
    public void SetFalseTextContentAndResize (string falseContent)
    {
      EditingTrueContent = false;
      SetTextContentAndResize(falseContent, content => { BooleanContentModel.FalseContent = falseContent; });
    }

    public void SetTrueTextContentAndResize (string trueContent)
    {
      EditingTrueContent = true;
      SetTextContentAndResize(trueContent, content => { BooleanContentModel.TrueContent = trueContent; });
    }

    /// <summary>
    /// Property changes are matched by symbol name. The content values are cast straight to string,
    /// and any other name goes to the base view model.
    /// </summary>
    protected override void SetProperty (NationalInstruments.DynamicProperties.PropertySymbol identifier, object value)
    {
      switch (identifier.Name)
      {
        case "TrueContent":
          BooleanContentElement.TrueContent = (string)value;
          return;
        case "FalseContent":
          BooleanContentElement.FalseContent = (string)value;
          return;
        case "TextAlignment":
          // The source-model alignment enum is converted to a WPF TextAlignment and stored as the
          // Block.TextAlignment attached property on the button.
          System.Windows.Documents.Block.SetTextAlignment(
            BooleanContentElement,
            NationalInstruments.RuntimeSerialization.SMTextAlignmentConverter.ToTextAlignment((NationalInstruments.Core.SMTextAlignment)value));
          return;
        default:
          base.SetProperty(identifier, value);
          return;
      }
    }

    /// <summary>
    /// After a run, each text is written back to the model only when the runtime button's content
    /// is a string. Non-string content fails the as-cast and leaves the model untouched. The helper
    /// chooses between the runtime value and the model value.
    /// </summary>
    public override void OnRunFinished (NationalInstruments.Core.PlatformVisual runtimeVisual)
    {
      base.OnRunFinished(runtimeVisual);
      var runtimeButton = (NationalInstruments.Controls.BooleanContentButton)(System.Windows.FrameworkElement)runtimeVisual;
      var model = (NationalInstruments.Controls.SourceModel.BooleanContentButtonModel)Model;
      // Both model values are read before either assignment, so each helper call compares against
      // the pre-run text.
      string modelTrueContent = model.TrueContent;
      string modelFalseContent = model.FalseContent;

      string runtimeTrueContent = runtimeButton.TrueContent as string;
      if (runtimeTrueContent != null)
      {
        model.TrueContent = (string)NationalInstruments.PanelCommon.Design.RunnableUIViewModelHelper.GetValueToRestoreToModelFromVisual(
          runtimeVisual,
          (NationalInstruments.SourceModel.UIModel)Model,
          NationalInstruments.Controls.SourceModel.BooleanContentButtonModel.TrueContentSymbol,
          runtimeTrueContent,
          modelTrueContent);
      }

      string runtimeFalseContent = runtimeButton.FalseContent as string;
      if (runtimeFalseContent != null)
      {
        model.FalseContent = (string)NationalInstruments.PanelCommon.Design.RunnableUIViewModelHelper.GetValueToRestoreToModelFromVisual(
          runtimeVisual,
          (NationalInstruments.SourceModel.UIModel)Model,
          NationalInstruments.Controls.SourceModel.BooleanContentButtonModel.FalseContentSymbol,
          runtimeFalseContent,
          modelFalseContent);
      }
    }

    /// <summary>
    /// Set by EditText and the two Set…TextContentAndResize methods; read by GetText, SetText and
    /// FinishEdit to choose between the true and false text.
    /// </summary>
    protected bool EditingTrueContent { get; private set; }

    /// <summary>
    /// Editing is allowed only when the source is a TextBlock whose text equals the button's
    /// current true or false content. For example, with TrueContent "On", a block showing "On"
    /// qualifies. string.Equals(object) matches only a string with the same characters.
    /// </summary>
    public virtual bool CanEditText (NationalInstruments.Core.PlatformVisual source)
    {
      var button = ProxiedElement as NationalInstruments.Controls.BooleanContentButton;
      var textBlock = source.AsPlatformSpecificView as System.Windows.Controls.TextBlock;
      return button != null
        && textBlock != null
        && (textBlock.Text.Equals(button.TrueContent) || textBlock.Text.Equals(button.FalseContent));
    }

    public virtual NationalInstruments.Core.PlatformVisual EditText (NationalInstruments.Core.PlatformVisual source)
    {
      if (BooleanContentElement != null)
      {
        // The fast template is kept off while editing; FinishEdit turns it back on.
        BooleanContentElement.CanSwitchToFastTemplateNow = false;
        var textBlock = source.AsPlatformSpecificView as System.Windows.Controls.TextBlock;
        if (textBlock != null)
        {
          // The text block's ancestors are searched for the element named by IsEditingTrueContent,
          // with a second predicate matching the BooleanContentButton. A hit means the true text
          // is being edited; no hit means the false text is.
          System.Windows.FrameworkElement trueContentPart = NationalInstruments.Core.VisualTreeWalker.FindAncestorOfType<System.Windows.FrameworkElement>(
            (NationalInstruments.Core.PlatformVisual)textBlock,
            true,
            IsEditingTrueContent,
            visual => visual.AsType<NationalInstruments.Controls.BooleanContentButton>() != null);
          EditingTrueContent = trueContentPart != null;
        }
      }
      return source;
    }

    /// <summary>
    /// The match is an ordinal, case-sensitive comparison of the element's Name with
    /// "PART_ContentTrue".
    /// </summary>
    private static bool IsEditingTrueContent (NationalInstruments.Core.PlatformVisual visual)
    {
      var element = visual.AsType<System.Windows.FrameworkElement>();
      return element != null
        && string.CompareOrdinal(element.Name, NationalInstruments.Core.LocalizationHelpers.NotLocalized("PART_ContentTrue")) == 0;
    }

    public virtual void CustomizeTextBox (NationalInstruments.Core.PlatformVisual box)
    {
      var textBox = box.AsType<NationalInstruments.Controls.Shell.ThinTextBox>();
      if (textBox != null)
      {
        // Accepting Return lets the button text span several lines; other text box types are left
        // unchanged.
        textBox.AcceptsReturn = true;
      }
    }

    /// <summary>
    /// The value comes from the model, not the live element, so during an edit it still holds the
    /// text from before the edit. FinishEdit relies on this to detect a change.
    /// </summary>
    public virtual string GetText (NationalInstruments.Core.PlatformVisual source)
    {
      if (EditingTrueContent)
      {
        return BooleanContentModel.TrueContent;
      }
      return BooleanContentModel.FalseContent;
    }

    /// <summary>
    /// Only the live element is updated as a preview, and the model is left alone. Resizing happens
    /// only when the view has explicit Width and Height; an auto-sized view with NaN dimensions
    /// keeps its layout.
    /// </summary>
    public virtual void SetText (NationalInstruments.Core.PlatformVisual source, string value)
    {
      System.Windows.FrameworkElement view = View.AsFrameworkElement;
      if (view != null && BooleanContentElement != null)
      {
        if (!NationalInstruments.Core.PlatformSupport.IsNaN(view.Width) && !NationalInstruments.Core.PlatformSupport.IsNaN(view.Height))
        {
          NationalInstruments.PanelCommon.Design.SizeWithMinimums size = CalculateSizeForUpdatedTextContent(value);
          BooleanContentElement.MinWidth = size.MinWidth;
          BooleanContentElement.MinHeight = size.MinHeight;
          view.Width = size.Width;
          view.Height = size.Height;
        }
        if (EditingTrueContent)
        {
          BooleanContentElement.TrueContent = value;
          return;
        }
        BooleanContentElement.FalseContent = value;
      }
    }

    /// <summary>
    /// Only next/previous navigation re-enters editing on the same source. Any other navigation
    /// returns NullVisual, which ends the chain.
    /// </summary>
    public virtual NationalInstruments.Core.PlatformVisual EditText (NationalInstruments.Core.PlatformVisual source, NationalInstruments.Design.TextEditorNavigation navigate)
    {
      if (navigate == NationalInstruments.Design.TextEditorNavigation.NextVisual || navigate == NationalInstruments.Design.TextEditorNavigation.PreviousVisual)
      {
        return EditText(source);
      }
      return NationalInstruments.Core.PlatformVisual.NullVisual;
    }

    /// <summary>
    /// Cancel or empty text restores the model's text through SetText, which also resizes. For
    /// example, with TrueContent "On", committing "" reverts to "On" and still returns true.
    /// Changed text is written to the model along with the size and minimums that SetText applied.
    /// The method returns false only on Cancel.
    /// </summary>
    public virtual bool FinishEdit (NationalInstruments.Core.PlatformVisual source, NationalInstruments.Design.TextEntryEditResult result)
    {
      var model = BooleanContentModel;
      // The source must be a TextBlock; anything else throws here.
      string text = ((System.Windows.Controls.TextBlock)(System.Windows.FrameworkElement)source).Text;
      if (result == NationalInstruments.Design.TextEntryEditResult.Cancel || string.IsNullOrEmpty(text))
      {
        SetText(source, EditingTrueContent ? model.TrueContent : model.FalseContent);
      }
      else if (GetText(source) != text && !string.IsNullOrEmpty(text))
      {
        if (EditingTrueContent)
        {
          model.TrueContent = text;
        }
        else
        {
          model.FalseContent = text;
        }
        System.Windows.FrameworkElement view = View.AsFrameworkElement;
        if (view != null
          && BooleanContentElement != null
          && !NationalInstruments.Core.PlatformSupport.IsNaN(view.Width)
          && !NationalInstruments.Core.PlatformSupport.IsNaN(view.Height))
        {
          model.Width = (float)view.Width;
          model.Height = (float)view.Height;
          model.MinWidth = (float)BooleanContentElement.MinWidth;
          model.MinHeight = (float)BooleanContentElement.MinHeight;
        }
      }
      // Re-enabled whatever the outcome, undoing the setting made in EditText.
      BooleanContentElement.CanSwitchToFastTemplateNow = true;
      return result != NationalInstruments.Design.TextEntryEditResult.Cancel;
    }

    public override void CreateCommandContent (NationalInstruments.Core.ICommandPresentationContext context)
    {
      base.CreateCommandContent(context);
      // Switch models get no values subgroup here. For other models the nesting is configuration
      // pane, then visual-style group, then values subgroup, which holds the content-visibility
      // checkbox followed by the value commands.
      if (!(Model is NationalInstruments.Controls.SourceModel.BooleanSwitchModel))
      {
        using (NationalInstruments.Design.ConfigurationPaneExtensions.AddConfigurationPaneContent(context))
        {
          using (context.AddGroup(NationalInstruments.Design.ConfigurationPaneCommands.VisualStyleGroupCommand))
          {
            using (context.AddGroup(NationalInstruments.Controls.Design.BooleanControlCommands.ValuesSubgroupCommand))
            {
              context.Add(NationalInstruments.Controls.Design.BooleanControlCommands.ContentVisibilityCommand, NationalInstruments.Design.CheckBoxFactory.ForConfigurationPane);
              AddValueCommandContent(context);
            }
          }
        }
      }
    }

    /// <summary>
    /// Derived types can override this to change which value commands appear; the default adds the
    /// true command before the false one.
    /// </summary>
    protected virtual void AddValueCommandContent (NationalInstruments.Core.ICommandPresentationContext context)
    {
      context.Add(NationalInstruments.Controls.Design.BooleanControlCommands.TrueContentCommand);
      context.Add(NationalInstruments.Controls.Design.BooleanControlCommands.FalseContentCommand);
    }
  }
}
