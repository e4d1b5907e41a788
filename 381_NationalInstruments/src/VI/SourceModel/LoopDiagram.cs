using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
  /// <summary>
  /// LoopDiagram overrides the base QueryService method so that the loop specific
  /// arrange behavior is provided as a service.
  /// </summary>
  public class LoopDiagram : NestedDiagram
  {
    // XML element name string constant
    private const string ElementName = "LoopDiagram";

    /// <summary>
    /// The static behavior is initialised before any instance exists, so this array never holds
    /// null, whatever the declaration order. All LoopDiagram instances share one behavior object.
    /// </summary>
    private readonly DiagramArrangeBehavior[] _behaviors = new[] { _arrangeBehavior };
    private static readonly LoopArrangeBehavior _arrangeBehavior = new LoopArrangeBehavior();

    /// <inheritdoc />
    public override XName XmlElementName
    {
      get { return XName.Get(ElementName, XmlSourceDefinition.XmlElementNamespace); }
    }

    /// <summary>
    /// XML parser factory method for the Loop
    /// </summary>
    /// <param name="elementCreateInfo"> See <see cref="IElementCreateInfo"/>.</param>
    [XmlParserFactoryMethod(ElementName, XmlSourceDefinition.XmlElementNamespace)]
    public static LoopDiagram Create(IElementCreateInfo elementCreateInfo)
    {
      var result = new LoopDiagram();
      result.Init(elementCreateInfo);
      return result;
    }

    /// <inheritdoc/>
    public override QueryResult<T> QueryService<T>()
    {
      // The loop behavior is appended only when the requested service type matches it. The base
      // results come first and are otherwise left unchanged.
      if (_behaviors[0] is T)
      {
        return base.QueryService<T>().AppendedWith(new QueryResult<T>(_behaviors));
      }

      return base.QueryService<T>();
    }
  }
}
