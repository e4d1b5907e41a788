/*
 * Models a block-diagram node with Int32 and Boolean input terminals and matching output
 * terminals. It declares only the terminals, the icon layout, the XML identity and visitor
 * dispatch, and leaves any computation to visitors. The XML parser builds instances through
 * Create, which runs the private constructor and then the base Initialize. The terminal list is
 * fixed at construction and shared by the position-indexed properties and the icon layout. Its
 * order (value out, carry out, value in, carry in) must stay in step with both.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel;

public class RotateRightWithCarry : Primitive
{
    private const string ElementName = "RotateRightWithCarry";
    /// <summary>
    /// Built once in the constructor and never replaced, so Components and the four terminal
    /// properties always see the same instances.
    /// </summary>
    private readonly IReadOnlyList<NodeTerminal> _terminals;

    private RotateRightWithCarry()
    {
        var valueOut = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.SolvaNia.Int32,
            "value out");

        var carryOut = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.SolvaNia.Boolean,
            "lsb carry out");

        var valueIn = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.SolvaNia.Int32,
            "value in");

        var carryIn = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.SolvaNia.Boolean,
            "carry");

        _terminals = ReadOnlyList.Create(valueOut, carryOut, valueIn, carryIn);

        // Sets the classic geometry immediately, so a freshly constructed node has bounds and
        // hotspots before any view hint arrives.
        SetIconViewGeometry();
    }

    /// <summary>
    /// Index 0 matches the first argument passed to ReadOnlyList.Create above; reordering that call
    /// silently swaps which terminal each property returns.
    /// </summary>
    public NodeTerminal ValueOutTerminal => _terminals[0];

    public NodeTerminal CarryOutTerminal => _terminals[1];

    public NodeTerminal ValueInTerminal => _terminals[2];

    public NodeTerminal CarryInTerminal => _terminals[3];

    public override IEnumerable<Element> Components => _terminals;

    public override System.Xml.Linq.XName XmlElementName => System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

    [NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
    public static RotateRightWithCarry Create(IElementCreateInfo elementCreateInfo)
    {
        var rotateRightWithCarry = new RotateRightWithCarry();
        rotateRightWithCarry.Initialize(elementCreateInfo);
        return rotateRightWithCarry;
    }

    /// <summary>
    /// Double dispatch: VI-aware visitors get the type-specific callback, and any other visitor
    /// falls back to the base handling.
    /// </summary>
    public override void AcceptVisitor(IElementVisitor visitor)
    {
        if (visitor is IVirtualInstrumentVisitor vivisitor)
        {
            vivisitor.VisitRotateRightWithCarry(this);
        }
        else
        {
            base.AcceptVisitor(visitor);
        }
    }

    public override void EnsureView(EnsureViewHints hints)
    {
        // A template hint wins over a bounds hint; with neither hint, nothing is rearranged.
        if (hints.HasTemplateHint())
        {
            if (Template == ViewElementTemplate.Classic)
            {
                SetIconViewGeometry();
            }
            else
            {
                ArrangeListView();
            }
        }
        else if (hints.HasBoundsHint())
        {
            ArrangeListViewOutputs();
        }
    }

    private void SetIconViewGeometry()
    {
        // Keeps the current position and forces a 30 by 30 box, so the outputs at x 30 sit on the
        // right edge and the inputs at x 0 on the left.
        Bounds = new Core.SMRect(Left, Top, 30, 30);

        var classicTerminals = _terminals.OfType<NodeTerminal>().ToArray();
        classicTerminals[0].Hotspot = new Core.SMPoint(30, 20);       // valueOut
        classicTerminals[1].Hotspot = new Core.SMPoint(30, 5);        // carryOut
        classicTerminals[2].Hotspot = new Core.SMPoint(0, 20);        // valueIn
        classicTerminals[3].Hotspot = new Core.SMPoint(0, 5);         // carryIn
    }
}
