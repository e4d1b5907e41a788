using System.Globalization;
using System.Xml.Linq;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.Conversion.SourceMapping;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Conversion.SourceMapping
{
  /// <summary>
  /// Represents a concrete mapping from a primitive id.
  /// </summary>
  public class PrimitiveIdSource : MappingSource
  {
    private const string ElementName = "PrimitiveIdSource";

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
    public static PrimitiveIdSource Create(IElementCreateInfo elementCreateInfo)
    {
      var result = new PrimitiveIdSource();
      result.Initialize(elementCreateInfo);
      return result;
    }

    /// <summary>
    /// Gets or sets the primitive id.
    /// </summary>
    public PrimitiveId PrimitiveId
    {
      // Stored in XML as a short, so the value must fit in 16 bits.
      get;
      set;
    }

    /// <summary>
    /// Gets a string representation of this object.
    /// </summary>
    /// <returns>A <see cref="System.String"/> that represents this instance.</returns>
    public override string ToString()
    {
      return string.Format(CultureInfo.InvariantCulture, "PrimitiveIdSource: {0} -> {1}", PrimitiveId, Target);
    }

    /// <summary>
    /// Gets the simple description of this element.
    /// </summary>
    public override string ShortDescription
    {
      get { return string.Format(CultureInfo.InvariantCulture, "{0}({1})", XmlElementName.LocalName, PrimitiveId); }
    }

    /// <summary>
    /// Allows a <see cref="IMappingSourceVisitor"/> to visit this source.
    /// </summary>
    /// <param name="visitor">The mapping source visitor.</param>
    internal override void AcceptMappingSourceVisitor(IMappingSourceVisitor visitor)
    {
      visitor.VisitPrimitiveIdSource(this);
    }

    /// <summary>
    /// <see cref="PropertySymbol"/> for PrimitiveId
    /// </summary>
    public static readonly PropertySymbol PrimitiveIdSymbol = ExposeStaticProperty<PrimitiveIdSource>("PrimitiveId",
                                                    o => (short)o.PrimitiveId,
                                                    (o, value) => o.PrimitiveId = (PrimitiveId)value,
                                                    PropertySerializers.ShortSerializer,
                                                    defaultValue: 0);
  }

  /// <summary>
  /// Represents a concrete mapping from a refnum event parameter.
  /// </summary>
  public class RefnumEventParameterSource : MappingSource
  {
    private const string ElementName = "RefnumEventParameterSource";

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
    public static RefnumEventParameterSource Create(IElementCreateInfo elementCreateInfo)
    {
      var result = new RefnumEventParameterSource();
      result.Initialize(elementCreateInfo);
      return result;
    }

    /// <summary>
    /// Gets or sets the name of the event parameter.
    /// </summary>
    public string ParameterName { get; set; }

    /// <summary>
    /// Allows a <see cref="IMappingSourceVisitor"/> to visit this source.
    /// </summary>
    /// <param name="visitor">The mapping source visitor.</param>
    internal override void AcceptMappingSourceVisitor(IMappingSourceVisitor visitor)
    {
      visitor.VisitRefnumEventParameterSource(this);
    }

    /// <summary>
    /// <see cref="PropertySymbol"/> for ParameterName
    /// </summary>
    public static readonly PropertySymbol ParameterNameSymbol = ExposeStaticProperty<RefnumEventParameterSource>("ParameterName",
                                                    o => o.ParameterName,
                                                    (o, value) => o.ParameterName = (string)value,
                                                    PropertySerializers.StringSerializer,
                                                    defaultValue: null);
  }
}
