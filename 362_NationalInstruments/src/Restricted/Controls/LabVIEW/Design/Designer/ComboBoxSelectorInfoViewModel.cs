/*
 * Forwards Value and DisplayValue changes from the source model onto the proxied SelectorInfo,
 * casting them to string, and defers every other property to the base view model.
 */
namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
  public class ComboBoxSelectorInfoViewModel : SelectorInfoViewModel
  {
    public ComboBoxSelectorInfoViewModel (NationalInstruments.SourceModel.Element model)
    : base(model) { }

    protected override void SetProperty (NationalInstruments.DynamicProperties.PropertySymbol identifier, object value)
    {
      // The as-cast gives null for other element types.
      var selectorInfo = ProxiedElement as NationalInstruments.Controls.SelectorInfo;
      switch (identifier.Name)
      {
        case "Value":
          selectorInfo.Value = (string)value;
          return;
        case "DisplayValue":
          selectorInfo.DisplayValue = (string)value;
          return;
        default:
          base.SetProperty(identifier, value);
          return;
      }
    }
  }
}
