/*
 * Copies model properties onto a SelectorInfo view element. SetProperty sends Value,
 * DisplayValueOverride, DisplayValue and IsEnabled to the view and passes any other property to
 * the base class. ModelPropertyChanged applies a new Value again whenever the entry allows updates
 * to the value property. Both paths use UpdateValue, which converts the value to the runtime type
 * that PFTypes maps from the model's ValueType.
 */
using System;
using System.Globalization;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Controls;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
  /// <summary>
  /// The base view model for selector info elements.
  /// </summary>
  public abstract class SelectorInfoViewModel : NonVisualUIViewModel
  {
    /// <summary>
    /// Initializes a new instance of the SelectorInfoViewModel class
    /// </summary>
    /// <param name="model">The ElementModel for this ViewModel.</param>
    protected SelectorInfoViewModel(Element model)
      : base(model)
    {
    }

    /// <inheritdoc />
    protected override void SetProperty(PropertySymbol identifier, object value)
    {
      var presentation = (SelectorInfo)ProxiedElement;
      var model = (SelectorInfoModel)Model;
      var property = identifier.Name;

      switch (property)
      {
        case "Value":
          // Value is converted before it is assigned, so the view holds the model's declared type
          // rather than whatever type the caller passed.
          UpdateValue(presentation, model, value);
          return;
        case "DisplayValueOverride":
          presentation.DisplayValueOverride = (string)value;
          return;
        case "DisplayValue":
          presentation.DisplayValue = (string)value;
          return;
        case "IsEnabled":
          presentation.IsEnabled = (bool)value;
          return;
        default:
          base.SetProperty(identifier, value);
          return;
      }
    }

    /// <inheritdoc />
    public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
    {
      base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

      // canUpdate is a nullable bool that is null when Entry is null, so the == true test below
      // also skips the update in that case.
      var canUpdate = Entry?.CanUpdateViewProperty(SelectorInfoModel.ValueSymbol);

      if (canUpdate == true)
      {
        var model = modelElement as SelectorInfoModel;
        // The permission check always uses ValueSymbol, and only a Value change on a
        // SelectorInfoModel is applied here.
        if (model != null && propertyName == "Value")
        {
          UpdateValue((SelectorInfo)ProxiedElement, model, model.Value);
        }
      }
    }

    /// <summary>
    /// Updates the value.
    /// </summary>
    /// <param name="selectorInfo">The selector info view element</param>
    /// <param name="selectorInfoModel">The selector info model</param>
    /// <param name="value">The new value</param>
    private void UpdateValue(SelectorInfo selectorInfo, SelectorInfoModel selectorInfoModel, object value)
    {
      var valueType = PFTypes.ValriTorToRuntimeType(selectorInfoModel.ValueType);
      if (value != null)
      {
        // Using the invariant culture makes string parsing independent of the current culture; for
        // example, "3" becomes 3 for an Int32 type. A value that cannot be converted throws.
        var convertedValue = Convert.ChangeType(value, valueType, CultureInfo.InvariantCulture);
        selectorInfo.Value = convertedValue;
      }
      else
      {
        // Null is replaced by zero converted to the value type, so a Double type gets 0.0.
        selectorInfo.Value = Convert.ChangeType(0, valueType, CultureInfo.InvariantCulture);
      }
    }

    /// <inheritdoc />
    public override object CreateView()
    {
      // The initial value is assigned as the model stores it, without the conversion that
      // UpdateValue applies.
      return new SelectorInfo() { Value = ((SelectorInfoModel)Model).Value };
    }
  }
}
