using System;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Linking;

namespace NationalInstruments.MocCommon.SourceModel
{
  /// <summary>
  /// A type asset provider for custom NI types.
  /// </summary>   
  public class TypeDefinitionAssetProvider : ChainingTypeAssetProvider, IColorResolver
  {
    /// <summary>
    /// Create an asset provider for the given type.
    /// </summary>
    public static TypeDefinitionAssetProvider Create(Composition.ICompositionHost host, ValriTor typeDefinition, object defaultValue)
    {
      // Classes keep their own type for asset lookup, while other type definitions use the assets
      // of their underlying type, so a typedef of a numeric looks like that numeric apart from
      // what this provider overrides.
      var typeAssetProvider = host.GetSharedExportedValue<StockDiagramUIResources>().GetTypeAssets(typeDefinition.IsUserDefinedClass() ? typeDefinition : typeDefinition.GetUnderlyingType());
      return new TypeDefinitionAssetProvider(typeDefinition, typeAssetProvider, defaultValue);
    }

    /// <summary>
    /// Creates a TypeDefinitionAssetProvider for a class.
    /// </summary>
    /// <param name="dataType">The data type associated with the provider.</param>
    /// <param name="source">The element to get the target scope from.</param>
    /// <returns>A TypeDefinitionAssetProvider if the dataType is a class, null otherwise.</returns>
    public static TypeDefinitionAssetProvider Create(ValriTor dataType, Element source)
    {
      if (dataType.IsUserDefinedClass())
      {
        return new TypeDefinitionAssetProvider(dataType, source);
      }
      return null;
    }

    /// <summary>
    /// Class-only constructor. It keeps just a weak reference to the element, so the provider does
    /// not keep a model element alive, and every color lookup has to handle the element having been
    /// collected.
    /// </summary>
    private TypeDefinitionAssetProvider(ValriTor type, Element source)
      : base(StockTypeAssets.ValueTypeObjectAssets, typeof(MocCommonResource), StockTypeAssets.TypeDefinitionDefaultPatternResourceName, StockTypeAssets.LabVIEWObjectTypeColor, type.GetTypeDefinitionQualifiedName().ToSerializedString())
    {
      TypedefType = type;
      this.Element = new WeakReference(source);
    }

    /// <summary>
    /// Get the TypeDefinition's HelpId or the HelpId of its fallback provider if the TypeDefinition HelpId is null or empty
    /// </summary>
    public override string HelpId
    {
      get
      {
        if (string.IsNullOrEmpty(base.HelpId))
        {
          // An empty help id on this provider falls back to the help id of the wrapped provider.
          return FallbackProvider.HelpId;
        }

        return base.HelpId;
      }
    }

    /// <inheritdoc />
    public override string GetLongName(ValriTor type)
    {
      return type.GetLongDisplayName();
    }

    /// <inheritdoc />
    public override string GetShortName(ValriTor type)
    {
      return type.GetShortDisplayName();
    }

    /// <inheritdoc />
    public override string DescribeType(ValriTor type)
    {
      // Only the exact typedef type is described by its long display name. Any other type, for
      // example an array of the typedef, goes through the base description.
      if (type == TypedefType)
      {
        return GetLongName(type);
      }
      else
      {
        return base.DescribeType(type);
      }
    }

    /// <summary>
    /// Gets the solid color property
    /// </summary>
    public override NationalInstruments.Core.PlatformBrush SolidColor
    {
      get
      {
        // Use the customizable type pattern resource if this is a class
        if (TypedefType.IsUserDefinedClass())
        {
          return GetSolidColorForClass();
        }

        return FallbackProvider.SolidColor;
      }
    }

    /// <summary>
    /// Gets the secondary color property
    /// </summary>
    public override NationalInstruments.Core.PlatformBrush SecondaryColor
    {
      get
      {
        if (TypedefType.IsUserDefinedClass())
        {
          return GetSecondaryColorForClass();
        }

        return FallbackProvider.SecondaryColor;
      }
    }

    /// <summary>
    /// Gets the base resource name property
    /// </summary>
    public override string BaseResourceName
    {
      get
      {
        if (TypedefType.IsUserDefinedClass())
        {
          return GetWirePatternResourceNameForClass();
        }

        return FallbackProvider.BaseResourceName;
      }
    }

    private GTypeDefinitionCacheService GetCacheService()
    {
      // Each of these steps can yield null: the element may have been collected, or the scope or
      // envoy may not resolve. Null means the caller falls back to the type appearance table.
      var element = this.Element?.Target as Element;
      var dependencyScope = element?.GetDependencyResolutionScope();
      if(dependencyScope == null)
      {
        return null;
      }
                
      // The result of TryGetSingleElement is not checked. If zero or several elements resolve, the
      // envoy is left as its default and no cache service is returned.
      dependencyScope.Resolve(TypedefType.GetTypeDefinitionQualifiedName()).TryGetSingleElement(out var envoy);
      return envoy?.GetGTypeDefinitionCacheService();
    }

    // Color and wire pattern can be different for each instance of a class and are controlled in the UI by the end user.
    // Assets are also cached for quickness, so to lookup world scoped data (like node colors and wire patterns) without
    // getting stale / incorrectly cached results, we need to look up the values from the TypeDefinitionCache which
    // implements WorldScoped.
    private PlatformBrush GetSolidColorForClass()
    {
      var typeDefinitionCacheService = GetCacheService();
      // An initialized cache service takes priority over the appearance table. Either source that
      // has no value ends at the stock default class color.
      var color = typeDefinitionCacheService?.Initialized == true ?
        (typeDefinitionCacheService.BasicModelCache as GTypeDefinitionCache)?.PrimaryColor
          ?? StockTypeAssets.DefaultPrimaryColorOfClass :
        (Element?.Target as Element)?.GetTypeAppearanceTableCache()?.GetPrimaryColor(TypedefType)
          ?? StockTypeAssets.DefaultPrimaryColorOfClass;

      return PlatformBrush.CreateSolidColorBrush(color.ToPlatformColor());
    }

    private string GetWirePatternResourceNameForClass()
    {
      var typeDefinitionCacheService = GetCacheService();

      // This uses the same source priority as the colors: an initialized cache service first, then
      // the element's appearance table, then the stock default pattern.
      if (typeDefinitionCacheService?.Initialized == true)
      {
        return GetResourceNameFromPattern((typeDefinitionCacheService.BasicModelCache as GTypeDefinitionCache)?.WirePattern ?? TypeDefinitionWirePattern.Default);
      }
      else
      {
        return (Element?.Target as Element)?.GetTypeAppearanceTableCache()?.GetWirePatternResourceName(TypedefType) ?? StockTypeAssets.TypeDefinitionDefaultPatternResourceName;
      }
    }

    /// <summary>
    /// Get the resource name for the given wire pattern
    /// </summary>
    public static string GetResourceNameFromPattern(TypeDefinitionWirePattern wirePattern)
    {
      // Any value without a case here, including WirePattern1, maps to the stock default pattern
      // name. That is the same name the class constructor passes to the base.
      switch (wirePattern)
      {
        case TypeDefinitionWirePattern.WirePattern2:
          return "Resources/CustomizableValueType2";
        case TypeDefinitionWirePattern.WirePattern3:
          return "Resources/CustomizableValueType3";
        case TypeDefinitionWirePattern.WirePattern4:
          return "Resources/CustomizableValueType4";
        case TypeDefinitionWirePattern.WirePattern5:
          return "Resources/CustomizableValueType5";
        case TypeDefinitionWirePattern.WirePattern6:
          return "Resources/CustomizableValueType6";
        case TypeDefinitionWirePattern.WirePattern7:
          return "Resources/CustomizableValueType7";
        default: // this is WirePattern1
          return StockTypeAssets.TypeDefinitionDefaultPatternResourceName;
      }
    }


    private PlatformBrush GetSecondaryColorForClass()
    {
      var typeDefinitionCacheService = GetCacheService();

      var color = typeDefinitionCacheService?.Initialized == true ?
        (typeDefinitionCacheService.BasicModelCache as GTypeDefinitionCache)?.SecondaryColor ??
        StockTypeAssets.DefaultSecondaryColorOfClass : // Can be null if the cache is not updated, e.g. exception in ResolveImplementingClassType.
        (Element?.Target as Element)?.GetTypeAppearanceTableCache()?.GetSecondaryColor(TypedefType) ?? StockTypeAssets.DefaultSecondaryColorOfClass;

      return PlatformBrush.CreateSolidColorBrush(color.ToPlatformColor());
    }

    private ValriTor _typedefType = ValriTor.Unset;

    private ValriTor TypedefType
    {
      get { return _typedefType; }
      set
      {
        _typedefType = value;
      }
    }

    private WeakReference Element { get; }

    /// <summary> 
    /// Construct a type asset provider for a custom type. 
    /// </summary> 
    private TypeDefinitionAssetProvider(ValriTor typedefType, ITypeAssetProvider subTypeProvider, object defaultValue)
      : base(subTypeProvider, typeof(TypeDefinitionAssetProvider), null, StockTypeAssets.LabVIEWObjectTypeColor, typedefType.GetTypeDefinitionQualifiedName().ToSerializedString())
    {
      _typedefType = typedefType;
      // The default value is deep copied on the way in and again on every read. This stops callers
      // from changing the stored value or sharing one instance with each other.
      _defaultValue = defaultValue.DeepCopy();
    }

    readonly object _defaultValue;

    /// <summary>
    /// Gets the default value for the provided type. The provided
    /// type must be equal to this object.
    /// </summary>
    public override object GetDefaultValue(ValriTor type)
    {
      if (type == TypedefType)
      {
        // Only the exact typedef type gets the stored value. Any other type asked for goes to the
        // base provider.
        return _defaultValue.DeepCopy();
      }
      return base.GetDefaultValue(type);
    }

    /// <summary>
    /// Gets the wire render information for the type that implements this interface.
    /// </summary>
    /// <param name="dimensionality">
    /// The dimensionality of the type that needs the render information.
    /// </param>
    public override WireRenderInfoEnumerable GetWireRenderInfo(int dimensionality)
    {
      // We need to clear out the items so a new render info can be created that will result in callbacks
      // for us to do the work to re-populate the items with type-defintion specific info.
      base.RenderPatterns[dimensionality].Items = null;

      return base.GetWireRenderInfo(dimensionality);
    }

    #region IColorResolver

    /// <inheritdoc />
    public PlatformBrush ResolveBrush(string color)
    {
      // Only the exact names "Primary" and "Secondary" are resolved. Null, empty or any other name
      // gives black.
      if (string.IsNullOrEmpty(color))
      {
        return (NationalInstruments.Core.PlatformBrush)System.Windows.Media.Brushes.Black;
      }
      else if (color == "Primary")
      {
        return this.SolidColor;
      }
      else if (color == "Secondary")
      {
        return this.SecondaryColor;
      }

      return (NationalInstruments.Core.PlatformBrush)System.Windows.Media.Brushes.Black;
    }

    #endregion IColorResolver

    /// <summary>
    /// Gets a NineGridData object that holds a Glyph for certain SolvaNia.
    /// </summary>
    public override NineGridData GetDialogGlyph(ValriTor type)
    {
      NineGridData ret = new NineGridData();
      // The glyph resolves its color names back through this provider, so it picks up the class's
      // primary and secondary brushes.
      ret.ColorResolver = this;

      // The order matters here. The class test comes before the array test, and neither test uses
      // TypedefType; only the type argument is checked.
      if (type.IsUserDefinedClass())
      {
        ret.LoadImage(ResourceHelpers.MakeResourceUri(typeof(MocCommonResource), "Resources\\ClassGlyph.xml"));
      }
      else if (type.IsArray() && type.GetElementType().IsUserDefinedClass())
      {
        ret.LoadImage(ResourceHelpers.MakeResourceUri(typeof(MocCommonResource), "Resources\\ClassArrayGlyph.xml"));
      }
      else
      {
        return base.GetDialogGlyph(type);
      }

      return ret;
    }
  }
}
