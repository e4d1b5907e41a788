using System.Linq;
using System.ComponentModel.Composition;
using NationalInstruments.DynamicProperties;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
/// Class TimedLoopDiagram.
/// </summary>
public class TimedLoopDiagram : NestedDiagram
{
    /// <summary>
    /// Name of this Element in XML.
    /// </summary>
    private const string ElementName = "TimedLoopDiagram";

    /// <summary>
    /// XML element name.
    /// </summary>
    public override XName XmlElementName
    {
        get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
    }

    /// <summary>
    /// Parses this element from XML. This method is called by the UI.
    /// </summary>
    /// <param name="elementCreateInfo">Contains information needed to initialize the element.</param>
    /// <returns><see cref="TimedLoopDiagram"/>.</returns>
    [XmlParserFactoryMethod("TimedLoopDiagram", "http://www.ni.com/LabVIEW.VI")]
    public static TimedLoopDiagram Create(IElementCreateInfo elementCreateInfo)
    {
        var newElement = new TimedLoopDiagram();
        newElement.Init(elementCreateInfo);
        return newElement;
    }

    /// <summary>
    /// Same as <see cref="Element.QueryService"/>, but type-safe, null-free, and able to return more than one
    /// registered instance of a given type.
    /// </summary>
    /// <typeparam name="T">The service type to query.</typeparam>
    /// <returns>Returns a <see cref="QueryResult{T}"/> representing any registered object that
    /// has implemented a given interface.</returns>
    public override QueryResult<T> QueryService<T>()
    {
        // Only the first entry is tested. This is enough while the array holds only the one
        // arrange behavior, but if another behavior type is added, a check on element 0 alone
        // would miss it.
        if (_behaviors[0] is T)
            return base.QueryService<T>().AppendedWith(new QueryResult<T>(_behaviors.OfType<T>()));
        return base.QueryService<T>();
    }

    /// <summary>
    /// A single static instance is shared by every timed loop diagram, so it must not keep
    /// per-diagram state.
    /// </summary>
    private static readonly TimedLoopArrangeBehavior _arrangeBehavior = new TimedLoopArrangeBehavior();
    /// <summary>
    /// The results are appended to the base query, not put in its place, so services registered
    /// elsewhere are still returned.
    /// </summary>
    private readonly DiagramArrangeBehavior[] _behaviors = new DiagramArrangeBehavior[] { _arrangeBehavior };

    /// <summary>
    /// Initializes a new instance of the <see cref="TimedLoopDiagram" /> class.
    /// </summary>
    public TimedLoopDiagram()
    {
    }
}
}
