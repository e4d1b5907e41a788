using System;
using System.Diagnostics;
using System.Globalization;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Conversion.SourceMapping
{
  /// <summary>
  /// Represents a concrete node name target. 
  /// </summary>
  public class NodeNameTarget : MappingTarget
  {
    private const string ElementName = "NodeNameTarget";

    /// <summary>
    /// Gets the XML element name.
    /// </summary>
    public override XName XmlElementName
    {
      get { return XName.Get(ElementName, MappingNamespaceSchema.ParsableNamespaceName); }
    }

    /// <summary>
    /// Creates the specified element create information.
    /// </summary>
    /// <param name="elementCreateInfo">The element create information.</param>
    /// <returns>A new instance based on the information provided.</returns>
    [XmlParserFactoryMethod(ElementName, MappingNamespaceSchema.ParsableNamespaceName)]
    public static NodeNameTarget Create(IElementCreateInfo elementCreateInfo)
    {
      var result = new NodeNameTarget();
      result.Initialize(elementCreateInfo);
      return result;
    }

    #region faciliate serialization of XName
    /// <summary>
    /// XName.ToString gives the expanded form with the namespace in braces, which XName.Get parses
    /// back.
    /// </summary>
    private static string GenerateXName(XName xName)
    {
      return xName.ToString();
    }

    private static bool TryParseXName(string value, out XName xName)
    {
      try
      {
        // XName.Get throws on invalid names; the catch turns that into a failed parse instead of a
        // crash.
        xName = XName.Get(value);
        return true;
      }
      catch (Exception ex) when (ex.ShouldExceptionBeCaught())
      {
        xName = null;
        return false;
      }
    }
    #endregion

    /// <summary>
    /// The Xml name of the block diagram and connector pane node.
    /// </summary>
    public XName NodeName { get; set; }

    /// <summary>
    /// Gets the simple description of this element.
    /// </summary>
    public override string ShortDescription
    {
      get
      {
        return string.Format(CultureInfo.InvariantCulture, "{0}({1})", XmlElementName.LocalName, NodeName);
      }
    }
    /// <summary>
    /// <see cref="PropertySymbol"/> for NodeName
    /// </summary>
    public static readonly PropertySymbol NodeNameSymbol = ExposeStaticProperty<NodeNameTarget>("NodeName",
                                                    o => o.NodeName,
                                                    (o, value) => o.NodeName = (XName)value,
                                                    PropertySerializerHelpers.CreateSerializerForImmutableType<XName>(GenerateXName, TryParseXName),
                                                    defaultValue: null);
  }

  /// <summary>
  /// Represents a concrete target for the 'subitems' abstraction.
  /// </summary>
  [DebuggerDisplay("{FilterName} SubItems")]
  public class PropertyFilterSubitemsTerminalTarget : PropertyMappingTarget
  {
    private const string ElementName = "PropertyFilterSubitemsTerminalTarget";

    /// <summary>
    /// Gets the XML element name.
    /// </summary>
    public override XName XmlElementName
    {
      get { return XName.Get(ElementName, MappingNamespaceSchema.ParsableNamespaceName); }
    }

    /// <summary>
    /// Creates the specified element create information.
    /// </summary>
    /// <param name="elementCreateInfo">The element create information.</param>
    /// <returns>A new instance based on the information provided.</returns>
    [XmlParserFactoryMethod(ElementName, MappingNamespaceSchema.ParsableNamespaceName)]
    public static PropertyFilterSubitemsTerminalTarget Create(IElementCreateInfo elementCreateInfo)
    {
      var result = new PropertyFilterSubitemsTerminalTarget();
      result.Initialize(elementCreateInfo);
      return result;
    }
  }

  /// <summary>
  /// Represents a concrete property name target.
  /// </summary>
  [DebuggerDisplay("{" + nameof(ShortDescription) + "}")]
  public class PropertyNameTarget : PropertyMappingTarget
  {
    private const string ElementName = "PropertyNameTarget";

    /// <summary>
    /// Gets the XML element name.
    /// </summary>
    public override XName XmlElementName
    {
      get { return XName.Get(ElementName, MappingNamespaceSchema.ParsableNamespaceName); }
    }

    /// <summary>
    /// Creates the specified element create information.
    /// </summary>
    /// <param name="elementCreateInfo">The element create information.</param>
    /// <returns>A new instance based on the information provided.</returns>
    [XmlParserFactoryMethod(ElementName, MappingNamespaceSchema.ParsableNamespaceName)]
    public static PropertyNameTarget Create(IElementCreateInfo elementCreateInfo)
    {
      var result = new PropertyNameTarget();
      result.Initialize(elementCreateInfo);
      return result;
    }

    /// <summary>
    /// Gets or sets the name of the Property.
    /// </summary>
    public string PropertyName { get; set; }

    /// <summary>
    /// Gets or sets whether this is a strict property reference.
    /// </summary>
    public bool IsStrictReferenceOnly { get; set; }

    /// <summary>
    /// Gets the simple description of this element.
    /// </summary>
    public override string ShortDescription
    {
      get { return string.Format(CultureInfo.InvariantCulture, "{0}({1})", XmlElementName.LocalName, PropertyName); }
    }

    /// <summary>
    /// <see cref="PropertySymbol"/> for PropertyName
    /// </summary>
    public static readonly PropertySymbol PropertyNameSymbol = ExposeStaticProperty<PropertyNameTarget>("PropertyName",
                                                    o => o.PropertyName,
                                                    (o, value) => o.PropertyName = (string)value,
                                                    PropertySerializers.StringSerializer,
                                                    defaultValue: null);

    /// <summary>
    /// <see cref="PropertySymbol"/> for IsStrictReferenceOnly
    /// </summary>
    public static readonly PropertySymbol StrictReferenceOnly = ExposeStaticProperty<PropertyNameTarget>("StrictReferenceOnly",
                                                    o => o.IsStrictReferenceOnly,
                                                    (o, value) => o.IsStrictReferenceOnly = (bool)value,
                                                    PropertySerializers.BooleanSerializer,
                                                    defaultValue: null);
  }
}
