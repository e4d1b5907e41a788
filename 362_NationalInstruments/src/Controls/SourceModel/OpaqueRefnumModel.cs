using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Controls.LabVIEW;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using IProvidePropertyBindingBehavior = NationalInstruments.PanelCommon.SourceModel.IProvidePropertyBindingBehavior;

namespace NationalInstruments.Controls.SourceModel
{
  /// <summary>
  /// View Model for the OpaqueRefnum control
  /// </summary>
  public class OpaqueRefnumModel : PanelControlModel, IDataTypeReferenceOwner, IProvidePropertyBindingBehavior, IAdaptToType, IConfigurationPaneControl
  {
    /// <summary>
    /// Symbol for the RefnumType property.
    /// </summary>
    public static readonly PropertySymbol RefnumTypeSymbol =
      ExposePropertySymbol<OpaqueRefnumModel>(RefnumTypeName, PFTypes.Void).WithService(new OpaqueRefnumModelTypeProvider(), typeof(OpaqueRefnumModel));

    /// <summary>
    /// Symbol for the Value property.
    /// </summary>
    public static readonly PropertySymbol ValueSymbol =
      ExposePropertySymbol<OpaqueRefnumModel>(ValueName, null);

    /// <summary>
    /// Name of the <see cref="RefnumTypeSymbol"/>.
    /// </summary>
    public const string RefnumTypeName = "RefnumType";

    /// <summary>
    /// Name of the <see cref="ValueSymbol"/>.
    /// </summary>
    public const string ValueName = "Value";

    /// <summary>
    /// The name of the model element in XML.
    /// </summary>
    private const string OpaqueRefnumName = "OpaqueRefnum";

    /// <summary>
    /// Protected constructor (so the user must use the real factory method).
    /// </summary>
    protected OpaqueRefnumModel() { }

    /// <summary>
    /// Runs once per type, so every opaque refnum instance is excluded from captures.
    /// </summary>
    static OpaqueRefnumModel()
    {
      // Do not include this control in captures.
      VisualModel.IncludeInCaptureSymbol.OverrideMetadata(
        new SerializablePropertySymbolMetadata(false), typeof(OpaqueRefnumModel));
    }

    /// <inheritdoc/>
    public override XName XmlElementName
    {
      get { return XName.Get(OpaqueRefnumName, FrontPanelNamespaceSchema.ParsableNamespaceName); }
    }

    /// <inheritdoc/>
    public override IEnumerable<PartInformation> ControlDesignParts
    {
      get
      {
        return new PartInformation[]
        {
          new PartInformation(CommonRenderProperties.BackgroundImageProperty,
                              LocalizedStrings.CommonRenderProperties_BackgroundImageName),
        };
      }
    }

    /// <summary>
    /// Factory method for OpaqueRefnumModel
    /// </summary>
    /// <param name="info">Information about how to create the OpaqueRefnumModel.
    /// Usually backed by a XamlElement and ElementCreateInfo.</param>
    /// <returns>A new instance of this element.</returns>
    [XmlParserFactoryMethod(OpaqueRefnumName, FrontPanelNamespaceSchema.ParsableNamespaceName)]
    public static OpaqueRefnumModel Create(IElementCreateInfo info)
    {
      var createdModel = new OpaqueRefnumModel();
      createdModel.Init(info);
      return createdModel;
    }

    /// <summary>
    /// The data type of the opaque refnum
    /// </summary>
    public ValriTor RefnumType
    {
      get { return ImmediateValueOrDefault<ValriTor>(RefnumTypeSymbol); }
      set
      {
        // Setting an equal type does nothing: no binding update and no TypeChanged event.
        var oldType = RefnumType;
        if (oldType != value)
        {
          // The stored value is set first, then the binding type of Value, then the event, so
          // handlers see the new type in both places.
          SetOrReplaceImmediateValue(RefnumTypeSymbol, value);
          this.ToBindable().UpdateDataTypeOfProperty(ValueSymbol, value);
          OnTypeChanged(oldType, value);
        }
      }
    }

    /// <summary>
    /// The value on the control.
    /// </summary>
    public object Value
    {
      get
      {
        return ImmediateValueOrDefault<object>(ValueSymbol);
      }
      set
      {
        SetOrReplaceImmediateValue(ValueSymbol, value);
      }
    }

    /// <inheritdoc/>
    public override QueryResult<T> QueryService<T>()
    {
      if (typeof(T) == typeof(IControlModelTypeProvider))
      {
        // A fresh provider is returned on each query; it reads RefnumType from the model it is
        // given.
        return new QueryResult<T>(new OpaqueRefnumModelTypeProvider() as T);
      }
      else if (typeof(T) == typeof(ISearchable))
      {
        // The base searchable service is reused when present, otherwise a default one is made;
        // either way its element type is overwritten.
        var searchService = base.QueryService<ISearchable>().FirstOrDefault();
        if (searchService == null)
          searchService = new DefaultSearchableService(this);
        searchService.ElementType = SpecificKind + "Control";
        return new QueryResult<T>(searchService as T);
      }
      else
      {
        return base.QueryService<T>();
      }
    }

    /// <inheritdoc/>
    public override Type GetPropertyType(PropertySymbol identifier)
    {
      switch (identifier.Name)
      {
        case RefnumTypeName:
          return typeof(ValriTor);
        case ValueName:
          // The runtime type of Value follows RefnumType, so it changes whenever RefnumType
          // changes.
          return RefnumType.ValriTorToRuntimeType();
        default:
          return base.GetPropertyType(identifier);
      }
    }

    /// <inheritdoc/>
    public override object DefaultValue(PropertySymbol identifier)
    {
      switch (identifier.Name)
      {
        case RefnumTypeName:
          // Matches the Void default given to RefnumTypeSymbol.
          return PFTypes.Void;
        case ValueName:
          return null;
        default:
          return base.DefaultValue(identifier);
      }
    }

    /// <inheritdoc/>
    public override XamlGenerationHelper XamlGenerationHelper
    {
      get { return OpaqueRefnumXamlGenerationHelper.Singleton; }
    }

    /// <summary>
    /// Gets a sequence of properties of this element and their values that should be generated
    /// The incoming 'options' dictale, through their properties, what properties are to be generated.
    /// <br/><b>This method is called during code generation. </b>
    /// </summary>
    /// <param name="options">options used for generating the properties</param>
    /// <returns> sequence of properties to be generated
    /// </returns>
    public override IEnumerable<KeyValuePair<PropertySymbol,object>> PropertiesForGenerate(ElementGenerationOptions options)
    {
      var properties = base.PropertiesForGenerate(options);

      // The mere presence of checksum options triggers this; their contents are not read.
      if (options.QueryService<ControlDefinitionChecksumGenerationOptions>().FirstOrDefault() != null)
      {
        // Remove the RefnumType property if generating the code for a checksum
        // This is required to get a consistent checksum if changing the
        // RefnumType.
        properties = properties.Where(kvp => kvp.Key != RefnumTypeSymbol);
      }

      return properties;
    }

    #region IDataTypeReferenceOwner Members / Implementation of IAdaptToType

    /// <inheritdoc/>
    public void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
    {
      // The symbol argument is ignored; the single owned type is always RefnumType.
      this.RefnumType = dataType;
    }

    /// <inheritdoc/>
    public ValriTor GetOwnedDataType(PropertySymbol symbol)
    {
      return this.RefnumType;
    }

    #endregion

    #region IProvidePropertyBindingBehavior implementation

    /// <inheritdoc/>
    public PropertyTypeModerator CreateModerator()
    {
      // The binding behavior is built from RefnumType at the time of the call; later type changes
      // need a new moderator.
      return new OpaqueRefnumPropertyTypeModerator(
        this, OpaqueRefnumModel.ValueName, new PropertyBindingBehavior(RefnumType));
    }
    #endregion

    #region IAdaptToType Members

    /// <summary>
    /// The type of the control.
    /// </summary>
    public ValriTor RepresentationType
    {
      get { return this.RefnumType; }
      set { this.RefnumType = value; }
    }

    /// <summary>
    /// Fires when RefnumType is changed.
    /// </summary>
    public event TypeChangeEventHandler TypeChanged;

    /// <summary>
    /// Invokes the TypeChanged event.
    /// </summary>
    /// <param name="oldType">The old type.</param>
    /// <param name="newType">The new type.</param>
    protected virtual void OnTypeChanged(ValriTor oldType, ValriTor newType)
    {
      // Copying to a local keeps the null check and the call on the same delegate if a handler
      // unsubscribes in between.
      var handler = TypeChanged;
      if (handler != null)
      {
        handler(this, new TypeChangeEventArgs(oldType, newType));
      }
    }

    #endregion

    /// <inheritdoc/>
    protected override IList<IDiagramEvent> SetupDiagramEvents()
    {
      var events = base.SetupDiagramEvents();
      // Adds a value-changed event to the diagram events the base class provides.
      events.Add(new ValueChangedDiagramEvent(this));
      return events;
    }

    /// <summary>
    /// Helper type for generating XAML for OpaqueRefnum controls.
    /// </summary>
    private class OpaqueRefnumXamlGenerationHelper : PanelControlXamlGenerationHelper
    {
      /// <inheritdoc/>
      public override Type ControlType
      {
        get { return typeof(OpaqueRefnum); }
      }

      /// <summary>
      /// Singleton instance.
      /// </summary>
      public static readonly OpaqueRefnumXamlGenerationHelper Singleton = new OpaqueRefnumXamlGenerationHelper();

      /// <inheritdoc/>
      public override void VisitProperty(UIModel model, PropertySymbol propertySymbol, PropertyExpression propertyValue, TypelessXamlElement uiElement, XamlGenerationContext context)
      {
        base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
      }
    }

    /// <summary>
    /// Custom property type moderator.
    /// </summary>
    private class OpaqueRefnumPropertyTypeModerator : SimpleControlPropertyTypeModerator
    {
      /// <summary>
      /// Constructor.
      /// </summary>
      /// <param name="opaqueRefnumModel">Opaque Refnum model.</param>
      /// <param name="defaultProperty">Default bindable property.</param>
      /// <param name="defaultBehavior">defaultBehavior.</param>
      public OpaqueRefnumPropertyTypeModerator(OpaqueRefnumModel opaqueRefnumModel, string defaultProperty, PropertyBindingBehavior defaultBehavior)
        : base(opaqueRefnumModel, defaultProperty, defaultBehavior)
      {
      }

      /// <inheritdoc/>
      protected override PropertyTypeCompatibilityResult IsCompatibleBehaviorCore(string propertyName, PropertyBindingBehavior newBehavior)
      {
        if (propertyName == DefaultProperty)
        {
          // Any reference type binds to Value; other types are left to the base moderator.
          if (newBehavior.DataType.IsReferenceType())
          {
            return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.Compatible);
          }
        }
        return base.IsCompatibleBehaviorCore(propertyName, newBehavior);
      }
    }

    /// <summary>
    /// Custom IControlModelTypeProvider.
    /// </summary>
    private class OpaqueRefnumModelTypeProvider : IControlModelTypeProvider
    {
      /// <inheritdoc/>
      public ValriTor GetControlType(NationalInstruments.SourceModel.UIModel controlModel)
      {
        // Throws InvalidCastException when given a model that is not an OpaqueRefnumModel.
        return ((OpaqueRefnumModel)controlModel).RefnumType;
      }
    }
  }
}
