using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Linq;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.HtmlControls.SourceModel;
using NationalInstruments.HtmlVI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
  /// <summary>
  /// A representation of a hyperlink control.
  /// </summary>
  [DebuggerDisplay("\\{InstanceName: {InstanceName}, FullParentName: {FullParentName}\\}")]
  public class HtmlHyperlinkControlModel : HyperlinkControlModel, IUpdateFromHtml
  {
    public const string ExtrasName = "Extras";
    /// <summary>
    /// Extras has a null default and no generator service. Its getter returns null until a
    /// dictionary is stored.
    /// </summary>
    public static readonly PropertySymbol ExtrasSymbol = UIModel.ExposePropertySymbol<HtmlHyperlinkControlModel>(HtmlHyperlinkControlModel.ExtrasName, null);
    private System.Type _propertyType;

    private const string ModelName = "HtmlHyperlinkControl";

    public override XName XmlElementName => XName.Get(ModelName, NationalInstruments.Controls.SourceModel.FrontPanelNamespaceSchema.ParsableNamespaceName);

    [XmlParserFactoryMethod(ModelName, NationalInstruments.Controls.SourceModel.FrontPanelNamespaceSchema.ParsableNamespaceName)]
    public new static HtmlHyperlinkControlModel Create(IElementCreateInfo info)
    {
      var model = new HtmlHyperlinkControlModel();
      model.Init(info);
      return model;
    }

    /// <summary>
    /// Gets or sets an IDictionary containing unparsed HTML attriutes that should be transferred directly
    /// to the Higher-level Object Representation on the UI Dispatcher
    /// </summary>
    public IDictionary<string, string> Extras
    {
      get
      {
        return ImmediateValueOrDefault<IDictionary<string, string>>(ExtrasSymbol);
      }

      set
      {
        SetOrReplaceImmediateValue(ExtrasSymbol, value);
      }
    }

    /// <summary>
    /// Only Extras is given its own type here, reported as string. Every other name is resolved by
    /// the base hyperlink model.
    /// </summary>
    public override System.Type GetPropertyType(PropertySymbol identifier)
    {
      var propertyName = identifier.Name;
      if (propertyName == ExtrasName)
      {
        return typeof(string);
      }

      _propertyType = null;

      if (_propertyType != null)
      {
        return _propertyType;
      }

      return base.GetPropertyType(identifier);
    }

    /// <summary>
    /// Gets the XAML generation helper.
    /// </summary>
    /// <returns>an XAML generation helper</returns>
    public override XamlGenerationHelper XamlGenerationHelper => new HtmlXamlHelper();

    /// <summary>
    /// Handles updating from attributes that are found on the HTML element, with values that are formatted according to
    /// the LabVIEW behavior expected for those attributes.
    /// </summary>
    /// <param name="name">The attribute name.</param>
    /// <param name="value">The attribute value.</param>
    public void UpdateFromHtmlAttribute(string name, string value)
    {
      // Attribute parsing is handed to the shared hyperlink helper.
      this.HyperlinkControlModelUpdateFromHtmlAttribute(name, value);
    }

    /// <summary>
    /// Checks whether a property is set. Overrriden to always return true for properties which must be shared between the html and json models.
    /// </summary>
    /// <param name="symbol">The property symbol.</param>
    /// <returns>Returns true if the property symbol is set, otherwise false</returns>
    public override bool IsSet(PropertySymbol symbol)
    {
      //Some properties may not have html equivalents, but must still be shared. IsSet for these properties shall always return true.
      if (symbol.Name == "Width" || symbol.Name == "Height")
      {
        // The names are matched as literal strings, so they must equal the base symbol names
        // exactly. A renamed symbol would silently lose this behavior.
        return true;
      }
      // Every other symbol, Extras included, uses the base set-state check.
      return base.IsSet(symbol);
    }

    /// <summary>
    /// Fixed proxy kind for every hyperlink instance.
    /// </summary>
    public override string ControlProxyKind { get; } = "NationalInstruments.Controls.LVHyperlinkControl";
  }
}
