using System.Runtime.CompilerServices;
using NationalInstruments.Controls.LabVIEW;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Xml.Linq;

namespace NationalInstruments.Controls.SourceModel
{
  /// <summary>
  /// Combo box selector info whose value and display value are treated as strings.
  /// </summary>
  public class ComboBoxSelectorInfoModel : SelectorInfoModel, IComboBoxSelectorInfoModel
  {
    /// <summary>
    /// The name of the ComboBoxSelectorInfo element in the XML.
    /// </summary>
    private const string ComboboxSelectorInfoName = "ComboboxSelectorInfo";

    /// <summary>
    /// This is a protected constructor to ensure users use the real factory method.
    /// </summary>
    protected ComboBoxSelectorInfoModel()
    {
    }

    /// <inheritdoc/>
    public override XName XmlElementName
    {
      get { return XName.Get(ComboboxSelectorInfoName, FrontPanelNamespaceSchema.ParsableNamespaceName); }
    }

    /// <summary>
    /// Factory method for <see cref="ComboBoxSelectorInfoModel"/>.
    /// </summary>
    /// <param name="info">Information about how to create the ComboBoxSelectorInfoModel.
    /// Usually backed by a XamlElement and ElementCreateInfo.</param>
    /// <returns>A new instance of this element.</returns>
    [XmlParserFactoryMethod(ComboboxSelectorInfoName, FrontPanelNamespaceSchema.ParsableNamespaceName)]
    public static ComboBoxSelectorInfoModel Create(IElementCreateInfo info)
    {
      ComboBoxSelectorInfoModel createdModel = new ComboBoxSelectorInfoModel();
      createdModel.Init(info);
      return createdModel;
    }

    /// <summary>
    /// Both value properties default to an empty string rather than null.
    /// </summary>
    public override object DefaultValue(PropertySymbol identifier)
    {
      var name = identifier.Name;
      if (name == DisplayValueName || name == ValueName)
      {
        //Set the default value to an empty string instead of null.
        return string.Empty;
      }
      return base.DefaultValue(identifier);
    }

    /// <summary>
    /// Must agree with DefaultValue: both value properties are typed as string.
    /// </summary>
    public override Type GetPropertyType(PropertySymbol identifier)
    {
      var name = identifier.Name;
      if (name == DisplayValueName || name == ValueName)
      {
        return typeof(string);
      }
      return base.GetPropertyType(identifier);
    }
  }
}
