/*
 * Extends the gauge model with three immediate properties (analog display type, digital display
 * visibility and digital display position) and an Extras dictionary of unparsed HTML attributes.
 * The nested generator turns those three properties into HTML attributes with hyphenated names and
 * into JSON fields with camel-case names, and passes every other property to the base gauge
 * generator. GetPropertyType answers Extras directly, then clears the shared _propertyType field
 * and calls GetPropertyTypeEx, which fills it in. If that lookup leaves the field null, the base
 * class decides the type. DefaultValue repeats the defaults given to the symbols, so the two
 * places must change together.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.HtmlControls.SourceModel;
using NationalInstruments.HtmlVI.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
  [DebuggerDisplay("\\{InstanceName: {InstanceName}, FullParentName: {FullParentName}\\}")]
  public class HtmlGaugeModel : GaugeModel, IHtmlGeneratorProvider, IUpdateFromHtml
  {
    public const string ExtrasName = "Extras";
    /// <summary>
    /// Defaults to null and has no generator services, so symbol-driven generation emits nothing
    /// for it.
    /// </summary>
    public static readonly PropertySymbol ExtrasSymbol = UIModel.ExposePropertySymbol<HtmlGaugeModel>(HtmlGaugeModel.ExtrasName, null);
    /// <summary>
    /// Scratch field written by GetPropertyTypeEx and read straight after by GetPropertyType; it
    /// only holds the result of the latest lookup and carries no meaning between calls.
    /// </summary>
    private System.Type _propertyType;

    /// <summary>
    /// The analog display type name.
    /// </summary>
    public const string AnalogDisplayTypeName = "AnalogDisplayType";

    /// <summary>
    /// The digital display visible name.
    /// </summary>
    public const string DigitalDisplayVisibleName = "DigitalDisplayVisible";

    /// <summary>
    /// The digital display position name.
    /// </summary>
    public const string DigitalDisplayPositionName = "DigitalDisplayPosition";

    /// <summary>
    /// The analog display type property
    /// </summary>
    public static readonly PropertySymbol AnalogDisplayTypeSymbol =
      UIModel.ExposePropertySymbol<HtmlGaugeModel>(AnalogDisplayTypeName, AnalogDisplayType.Needle);

    /// <summary>
    /// The visible symbol
    /// </summary>
    public static readonly PropertySymbol DigitalDisplayVisibleSymbol =
      UIModel.ExposePropertySymbol<HtmlGaugeModel>(DigitalDisplayVisibleName, false);

    /// <summary>
    /// The digital display position property
    /// </summary>
    public static readonly PropertySymbol DigitalDisplayPositionSymbol =
      UIModel.ExposePropertySymbol<HtmlGaugeModel>(DigitalDisplayPositionName, DigitalDisplayPosition.Bottom);

    /// <summary>
    /// Used both by XmlElementName and by the factory attribute, so saved HtmlGauge elements are
    /// parsed back into this type.
    /// </summary>
    private const string ModelName = "HtmlGauge";

    public override XName XmlElementName => XName.Get(ModelName, NationalInstruments.Controls.SourceModel.FrontPanelNamespaceSchema.ParsableNamespaceName);

    /// <summary>
    /// The parser calls this for matching elements, and Init must run on the new model before it is
    /// returned.
    /// </summary>
    [XmlParserFactoryMethod(ModelName, NationalInstruments.Controls.SourceModel.FrontPanelNamespaceSchema.ParsableNamespaceName)]
    public new static HtmlGaugeModel Create(IElementCreateInfo info)
    {
      var model = new HtmlGaugeModel();
      model.Init(info);
      return model;
    }

    /// <summary>
    /// Handles the three gauge display properties itself; each one it handles returns true, so the
    /// base generator is not consulted for it.
    /// </summary>
    protected class HtmlGaugeHtmlGenerator : GaugeHtmlGenerator
    {
      /// <summary>
      /// Each handled name sets both AttributeName and AttributeValue. CurrentValue is cast
      /// directly to the enum or bool type, so a value of any other type throws
      /// InvalidCastException.
      /// </summary>
      protected override bool TryGenerateHtmlProperty(string propertyName, PropertyExpression propertyExpression, HtmlPropertyGenerationContext context)
      {
        var controlModel = (HtmlGaugeModel)context.ControlModel;
        switch (propertyName)
        {
          case AnalogDisplayTypeName:
            context.AttributeName = "analog-display-type";
            context.AttributeValue = HtmlControlsJsonModelDataTypeSerializer.SerializeAnalogDisplayType((AnalogDisplayType)propertyExpression.CurrentValue);
            return true;
          case DigitalDisplayPositionName:
            context.AttributeName = "digital-display-position";
            context.AttributeValue = HtmlControlsJsonModelDataTypeSerializer.SerializeDigitalDisplayPosition((DigitalDisplayPosition)propertyExpression.CurrentValue);
            return true;
          // The HTML attribute is named digital-display, while the JSON field below is
          // digitalDisplayVisible, so the two outputs do not share one naming pattern.
          case DigitalDisplayVisibleName:
            context.AttributeName = "digital-display";
            context.AttributeValue = PanelCommon.SourceModel.JsonModelDataTypeSerializer.SerializeBoolean((bool)propertyExpression.CurrentValue);
            return true;
        }

        // Names not matched above, including Extras, fall through to the base gauge generator.
        return base.TryGenerateHtmlProperty(propertyName, propertyExpression, context);
      }

      /// <summary>
      /// JSON counterpart of the HTML method. It uses the same serializers with camel-case field
      /// names, so both outputs carry the same values.
      /// </summary>
      protected override bool TryGenerateJsonProperty(string propertyName, PropertyExpression propertyExpression, JsonPropertyGenerationContext context)
      {
        var controlModel = (HtmlGaugeModel)context.ControlModel;
        switch (propertyName)
        {
          case AnalogDisplayTypeName:
            context.AttributeName = "analogDisplayType";
            context.AttributeValue = HtmlControlsJsonModelDataTypeSerializer.SerializeAnalogDisplayType((AnalogDisplayType)propertyExpression.CurrentValue);
            return true;
          case DigitalDisplayPositionName:
            context.AttributeName = "digitalDisplayPosition";
            context.AttributeValue = HtmlControlsJsonModelDataTypeSerializer.SerializeDigitalDisplayPosition((DigitalDisplayPosition)propertyExpression.CurrentValue);
            return true;
          case DigitalDisplayVisibleName:
            context.AttributeName = "digitalDisplayVisible";
            context.AttributeValue = PanelCommon.SourceModel.JsonModelDataTypeSerializer.SerializeBoolean((bool)propertyExpression.CurrentValue);
            return true;
        }

        return base.TryGenerateJsonProperty(propertyName, propertyExpression, context);
      }
    }

    /// <summary>
    /// A fresh generator is created on every access.
    /// </summary>
    HtmlGenerator IHtmlGeneratorProvider.HtmlGenerator => new HtmlGaugeHtmlGenerator();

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
    /// Maps each of the three display property names to its value type. Any other name sets null,
    /// which tells GetPropertyType to ask the base class.
    /// </summary>
    private void GetPropertyTypeEx(PropertySymbol identifier)
    {
      switch (identifier.Name)
      {
        case AnalogDisplayTypeName:
          _propertyType = typeof(AnalogDisplayType);
          break;
        case DigitalDisplayVisibleName:
          _propertyType = typeof(bool);
          break;
        case DigitalDisplayPositionName:
          _propertyType = typeof(DigitalDisplayPosition);
          break;
        default:
          _propertyType = null;
          break;
      }
    }

    /// <summary>
    /// Extras reports string instead of the dictionary type. For example, DigitalDisplayVisible
    /// resolves to bool through GetPropertyTypeEx, while a base gauge property resolves to null
    /// there and then goes to base.GetPropertyType.
    /// </summary>
    public override System.Type GetPropertyType(PropertySymbol identifier)
    {
      var propertyName = identifier.Name;
      if (propertyName == ExtrasName)
      {
        return typeof(string);
      }

      // Clearing the field first and calling GetPropertyTypeEx second means the following check
      // only sees the result for this identifier.
      _propertyType = null;
      GetPropertyTypeEx(identifier);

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
      // Forwards the attribute to the shared gauge update logic.
      this.GaugeModelUpdateFromHtmlAttribute(name, value);
    }

    /// <summary>
    /// The different possible display types for analog indicators.
    /// </summary>
    public AnalogDisplayType AnalogDisplayType
    {
      get { return ImmediateValueOrDefault<AnalogDisplayType>(AnalogDisplayTypeSymbol); }
      set { SetOrReplaceImmediateValue(AnalogDisplayTypeSymbol, value); }
    }

    /// <summary>
    /// Determines if the digital display shows.
    /// </summary>
    public bool DigitalDisplayVisible
    {
      get { return ImmediateValueOrDefault<bool>(DigitalDisplayVisibleSymbol); }
      set { SetOrReplaceImmediateValue(DigitalDisplayVisibleSymbol, value); }
    }

    /// <summary>
    /// The various positions of the digital display
    /// </summary>
    public DigitalDisplayPosition DigitalDisplayPosition
    {
      get { return ImmediateValueOrDefault<DigitalDisplayPosition>(DigitalDisplayPositionSymbol); }
      set { SetOrReplaceImmediateValue(DigitalDisplayPositionSymbol, value); }
    }

    /// <summary>
    /// Get default property value
    /// </summary>
    /// <param name="identifier">property symbol</param>
    /// <returns>default value</returns>
    public override object DefaultValue(PropertySymbol identifier)
    {
      // Returns Needle, false and Bottom, the same defaults registered on the symbols; every other
      // name defers to the base class.
      switch (identifier.Name)
      {
        case AnalogDisplayTypeName:
          return VI.SourceModel.AnalogDisplayType.Needle;
        case DigitalDisplayVisibleName:
          return false;
        case DigitalDisplayPositionName:
          return DigitalDisplayPosition.Bottom;
        default:
          return base.DefaultValue(identifier);
      }
    }

    public override bool SupportsFixedPoint => false;

    public override bool CanShowRadix => true;

    /// <summary>
    /// Builds the proxy kind by appending the string form of RepresentationType to the gauge
    /// prefix, so the kind changes with the numeric representation.
    /// </summary>
    public override string ControlProxyKind => string.Format("NationalInstruments.Controls.Gauge{0}", RepresentationType);

    protected override string DefaultFormat => "LV:G2";
  }
}
