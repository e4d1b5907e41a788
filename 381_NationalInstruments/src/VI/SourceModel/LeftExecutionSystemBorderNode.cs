using System.Linq;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
/// Class LeftExecutionSystemBorderNode.
/// </summary>
public class LeftExecutionSystemBorderNode : TimedLoopBuiltIn
{
    /// <summary>
    /// Name of this Element in XML.
    /// </summary>
    private const string ElementName = "LeftExecutionSystemBorderNode";

    /// <summary>
    /// Adjusts my position and size when my parent is adjusted.
    /// </summary>
    /// <param name="hints">The EnsureView hints for this element, which are provided by the object responsible for changing it.</param>
    /// <param name="oldBoundsMinusNewBounds"></param>
    public override void EnsureViewDirectional(EnsureViewHints hints, RectDifference oldBoundsMinusNewBounds)
    {
        // The base adjusts this node's own bounds first, so the top that gets matched is the one
        // after the parent's resize.
        base.EnsureViewDirectional(hints, oldBoundsMinusNewBounds);

        // The right-hand execution-system node is kept at the same top as this one, so the two
        // border nodes stay level across the loop.
        SetMatchedTops(TimedLoop.RightExecutionSystemBorderNode);
    }

    /// <summary>
    /// XML element name.
    /// </summary>
    public override XName XmlElementName
    {
        get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
    }

    /// <inheritdoc/>
    public override void AcceptVisitor(IElementVisitor visitor)
    {
        // Visitors that do not know this type still reach it through the base dispatch in the else
        // branch.
        var visitors = visitor as IVirtualInstrumentVisitor;
        if (visitors != null)
        {
            // BaseCalling decides whether the generic base visit runs before or after the
            // type-specific visit, or not at all.
            if (visitors.BaseCalling == ElementVisitorBaseCalling.StartOfMethod)
                base.AcceptVisitor(visitor);

            visitors.VisitLeftExecutionSystemBorderNode(this);

            if (visitors.BaseCalling == ElementVisitorBaseCalling.EndOfMethod)
                base.AcceptVisitor(visitor);
        }
        else
            base.AcceptVisitor(visitor);
    }

    /// <summary>
    /// Parses this element from XML. This method is called by the UI.
    /// </summary>
    /// <param name="elementCreateInfo">Contains information needed to initialize the element.</param>
    /// <returns><see cref="LeftExecutionSystemBorderNode"/>.</returns>
    [XmlParserFactoryMethod("LeftExecutionSystemBorderNode", "http://www.ni.com/LabVIEW.VI")]
    public static LeftExecutionSystemBorderNode Create(IElementCreateInfo elementCreateInfo)
    {
        var newElement = new LeftExecutionSystemBorderNode();
        newElement.Init(elementCreateInfo);
        return newElement;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="LeftExecutionSystemBorderNode" /> class.
    /// </summary>
    protected LeftExecutionSystemBorderNode()
        : base(ExecutionSystemTerminals.LeftBorderNodeTerminalInfo, BorderNodeType.ExecutionSystem)
    {
        // Docking is limited to the left edge of the loop.
        Docking = BorderNodeDocking.Left;
    }
}
}
