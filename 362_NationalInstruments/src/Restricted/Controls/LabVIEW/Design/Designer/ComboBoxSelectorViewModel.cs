/*
 * Designer view model for a combo box selector. It always builds a ComboBoxSelector view. When
 * exactly one item is selected, it adds item-editing commands to the configuration pane. It draws
 * its placeholder image from the model's current value. After a run whose items were refreshed, it
 * rebuilds the model's item list from the runtime control.
 */
namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
  public class ComboBoxSelectorViewModel : LVSelectorViewModel
  {
    public ComboBoxSelectorViewModel (NationalInstruments.Controls.SourceModel.ComboBoxSelectorModel model)
    : base(model) { }

    protected override NationalInstruments.SourceModel.ResourceUri ForegroundUri
    {
      get { return new NationalInstruments.SourceModel.ResourceUri(typeof(ComboBoxSelectorViewModel), "Resources/FrontPanel/NeutralComboBox"); }
    }

    protected override System.Windows.FrameworkElement CreateViewForType (System.Type selectorType)
    {
      var comboBox = new NationalInstruments.Controls.ComboBoxSelector();
      SetupNewView(comboBox);
      return comboBox;
    }

    public override void CreateCommandContent (NationalInstruments.Core.ICommandPresentationContext context)
    {
      base.CreateCommandContent(context);
      // The items group appears only when the selection holds exactly one view model.
      if (NationalInstruments.EnumerableHelper.HasExactly<NationalInstruments.Core.IViewModel>(context.Selection, 1))
      {
        using (NationalInstruments.Design.ConfigurationPaneExtensions.AddConfigurationPaneContent(context))
        {
          using (context.AddGroup(NationalInstruments.Design.ConfigurationPaneCommands.ItemsGroupCommand))
          {
            context.Add(
              NationalInstruments.PanelCommon.Design.EditItemsCommands.EditSelectorItemsCommand,
              new NationalInstruments.PanelCommon.Design.SelectorItemsEditorVisualFactory { ValueIsString = true });
            context.Add(NationalInstruments.Controls.Design.LVSelectorCommands.AllowUndefinedValuesCommand, NationalInstruments.Design.CheckBoxFactory.ForConfigurationPane);
          }
        }
      }
    }

    public override NationalInstruments.Core.PlatformImage GetContentPlaceholderImage (string name, NationalInstruments.Core.SMRect bounds)
    {
      // The image shows the model's Value as text in the model's font and foreground colour. Value
      // is cast directly to string.
      return NationalInstruments.PanelCommon.SourceModel.ControlEditInitializeHelpers.CreateImageFromContent(
        Model,
        bounds,
        (string)((NationalInstruments.Controls.SourceModel.LVSelectorModel)Model).Value,
        Model.Font,
        new NationalInstruments.Core.SMSolidColorBrush(Model.Foreground));
    }

    public override void OnRunFinished (NationalInstruments.Core.PlatformVisual runtimeVisual)
    {
      base.OnRunFinished(runtimeVisual);
      var selector = (NationalInstruments.Controls.LVSelector)(System.Windows.FrameworkElement)runtimeVisual;
      // The model is rebuilt only when the runtime attached flag says the items and values were
      // refreshed during the run.
      if (NationalInstruments.Controls.Runtime.RuntimeAttachedProperties.GetLVSelectorsItemsAndValuesRefresh(selector))
      {
        // Clearing first means the runtime items replace the model's items rather than being
        // appended to them.
        SelectorModel.ClearSelectorInfos();
        bool valuesMatchDisplayValues = true;
        foreach (NationalInstruments.Controls.SelectorInfo selectorInfo in selector.SelectorInfoItemsSource)
        {
          var infoModel = NationalInstruments.Controls.SourceModel.ComboBoxSelectorInfoModel.Create(NationalInstruments.SourceModel.ElementCreateInfo.ForNew);
          infoModel.Value = selectorInfo.Value;
          infoModel.DisplayValue = selectorInfo.DisplayValue;
          infoModel.ValueType = NationalInstruments.DataTypes.PFTypes.String;
          infoModel.IsEnabled = selectorInfo.IsEnabled;
          SelectorModel.AddSelectorInfo(infoModel);
          // Comparison stops at the first mismatch. For example, the items ("a","a") and ("b","B")
          // leave the flag false, which sets AllowDifferentText to true.
          if (valuesMatchDisplayValues)
          {
            valuesMatchDisplayValues = selectorInfo.Value.Equals(selectorInfo.DisplayValue);
          }
        }
        (SelectorModel as NationalInstruments.Controls.SourceModel.ComboBoxSelectorModel).AllowDifferentText = !valuesMatchDisplayValues;
      }
    }
  }
}
