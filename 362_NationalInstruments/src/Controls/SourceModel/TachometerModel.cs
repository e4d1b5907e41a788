using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Generic;
using System;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.Controls.SourceModel
{
  /// <summary>
  /// Tachometer model
  /// </summary>
  public class TachometerModel : VehicleNumericControlModel
  {
    #region Constructor.
    /// <summary>
    /// Protected constructor for code generation
    /// </summary>
    protected TachometerModel()
    {
    }
    #endregion

    #region XmlElementName.
    /// <summary>
    /// Overridden XML element name
    /// </summary>
    public override XName XmlElementName
    {
      get { return XName.Get(TachometerName, FrontPanelNamespaceSchema.ParsableNamespaceName); }
    }

    /// <summary>
    /// Factory Methods
    /// </summary>
    /// <param name="info">The info</param>
    /// <returns>The created tachometer model</returns>
    [XmlParserFactoryMethod(TachometerName, FrontPanelNamespaceSchema.ParsableNamespaceName)]
    public static TachometerModel Create(IElementCreateInfo info)
    {
      var model = new TachometerModel();
      // The constructor is protected, so the XML parser builds tachometers through this factory,
      // registered under the Tachometer element name.
      model.Init(info);
      return model;
    }
    #endregion

    #region IExposedCategoryModel implementation
    /// <summary>
    /// Exposed categories and members on the tachometer control.
    /// </summary>
    public override IEnumerable<PartInformation> ControlDesignParts
    {
      get
      {
        // The tachometer exposes no design parts of its own.
        return Enumerable.Empty<PartInformation>();
      }
    }
    #endregion

    #region General : model writing properties       
    /// <summary>
    /// Gets or sets the text for the textblock which appears at the center of Tachometer.
    /// </summary>
    public object TachometerLabel
    {
      // The label is typed as object, so any content can be stored, not only text; its default is
      // the string "RPM".
      get { return ImmediateValueOrDefault<object>(TachometerLabelSymbol); }
      set { SetOrReplaceImmediateValue(TachometerLabelSymbol, value); }
    }

    /// <summary>
    /// Specifies the value at which the warning arc is displayed. 
    /// </summary>
    public double WarningArcThreshold
    {
      get { return ImmediateValueOrDefault<double>(WarningArcThresholdSymbol); }
      set { SetOrReplaceImmediateValue(WarningArcThresholdSymbol, value); }
    }
    #endregion

    #region General : properties read by the model
    /// <summary>
    /// Gets the type of a property for this model.
    /// </summary>
    /// <param name="identifier">Name of property</param>
    /// <returns>The type of the property.</returns>
    public override Type GetPropertyType(PropertySymbol identifier)
    {
      switch (identifier.Name)
      {
        case WarningArcThresholdName:
          return typeof(double);
        case TachometerLabelName:
          // The label type is reported as object to match the getter, so the property system does
          // not limit it to strings.
          return typeof(object);
        default:
          return base.GetPropertyType(identifier);
      }
    }

    /// <summary>
    /// Overrides ControlBaseModel.DefaultValue
    /// </summary>
    /// <param name="identifier">The identifier</param>
    /// <returns>The dafault value</returns>
    public override object DefaultValue(PropertySymbol identifier)
    {
      switch (identifier.Name)
      {
        case WarningArcThresholdName:
          // These defaults must stay equal to the ones given to the symbols below. A threshold of
          // 0.0 is the default point for the warning arc, and "RPM" is the default label text.
          return 0.0;
        case TachometerLabelName:
          return "RPM";
        default:
          return base.DefaultValue(identifier);
      }
    }
    #endregion

    #region XamlGenerationHelper
    /// <summary>
    /// Gets back the xaml generation helper for this model type.
    /// </summary>
    public override XamlGenerationHelper XamlGenerationHelper
    {
      get { return new TachometerXamlHelper(); }
    }

    /// <summary>
    /// Helper class which supports writing out a Tachometer as XAML.  Inherits from
    /// NumericControlXamlHelper and supports the additional properties defined by Tachometer.
    /// </summary>
    public class TachometerXamlHelper : VehicleNumericControlXamlHelper
    {
      /// <summary>
      /// Gets the type of control corresponding to this model.
      /// </summary>
      public override Type ControlType
      {
        get { return typeof(Tachometer); }
      }

      /// <summary>
      /// Gets the name of the property as it should appear as an attribute on the XAML element.
      /// If the property does not have a direct attribute mapping, then returns null.
      /// </summary>
      /// <param name="model">The model used to resolve the attribute name.</param>
      /// <param name="propertyName">The tachometer model property recognized by LabVIEW.Design.</param>
      /// <returns></returns>
      public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
      {
        switch (propertyName.Name)
        {
          case TachometerModel.WarningArcThresholdName:
            // The threshold keeps its model property name as the attribute name.
            return DefaultAttributeName(propertyName);
          case TachometerModel.TachometerLabelName:
            // The label is written to a plain "Label" attribute with an empty namespace rather
            // than under its model property name, so the model name and the XAML attribute name
            // differ.
            return new NameWithNamespace("Label", string.Empty);
          default:
            // All other properties keep the vehicle numeric helper's mapping.
            return base.AttributeName(model, propertyName);
        }
      }
    }
    #endregion

    #region Private constants.    
    private const string TachometerName = "Tachometer";
    #endregion

    #region Property Names
    /// <summary>
    /// Names that identify the persisted properties specific to TachometerModel.
    /// </summary>
    public const string WarningArcThresholdName = "WarningArcThreshold";

    /// <summary>
    /// The tachometer label name.
    /// </summary>
    public const string TachometerLabelName = "TachometerLabel";
    #endregion

    #region Exposed property symbols
    /// <summary>
    /// The tachometer label symbol.
    /// </summary>
    public static readonly PropertySymbol TachometerLabelSymbol = UIModel.ExposePropertySymbol<TachometerModel>(TachometerLabelName, "RPM");

    /// <summary>
    /// Symbols that identify the persisted properties specific to
    /// Tachometer. This model shares use with both MVC and MVP generated implementations.
    /// </summary>
    public static readonly PropertySymbol WarningArcThresholdSymbol = UIModel.ExposePropertySymbol<TachometerModel>(WarningArcThresholdName, 0.0);
    #endregion
  }
}
