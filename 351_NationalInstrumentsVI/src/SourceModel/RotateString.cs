/*
 * Models a diagram node with one String input and one String output, covering terminal setup, icon
 * layout, XML identity and visitor dispatch. Instances come from the Create factory registered for
 * the RotateString XML element, which pairs the private constructor with the base Initialize.
 * OutputTerminal, InputTerminal and the hotspot code all rely on the output-then-input order of
 * the terminal list.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel;

public class RotateString : Primitive
{
    private const string ElementName = "RotateString";
    private readonly IReadOnlyList<NodeTerminal> _terminals;

    private RotateString()
    {
        var firstCharLast = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.SolvaNia.String,
            "first char last");

        var inputString = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.SolvaNia.String,
            "string");

        // Output first: index 0 is OutputTerminal and gets the right-edge hotspot, and index 1 is
        // InputTerminal on the left edge.
        _terminals = ReadOnlyList.Create(firstCharLast, inputString);

        SetIconViewGeometry();
    }

    public NodeTerminal OutputTerminal => _terminals[0];

    public NodeTerminal InputTerminal => _terminals[1];

    public override IEnumerable<Element> Components => _terminals;

    public override System.Xml.Linq.XName XmlElementName => System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

    [NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
    public static RotateString Create(IElementCreateInfo elementCreateInfo)
    {
        var rotateString = new RotateString();
        rotateString.Initialize(elementCreateInfo);
        return rotateString;
    }

    public override void AcceptVisitor(IElementVisitor visitor)
    {
        // VI visitors get VisitRotateString; other visitors fall through to the base element
        // handling.
        if (visitor is IVirtualInstrumentVisitor vivisitor)
        {
            vivisitor.VisitRotateString(this);
        }
        else
        {
            base.AcceptVisitor(visitor);
        }
    }

    public override void EnsureView(EnsureViewHints hints)
    {
        // Template hints take precedence; a bounds-only hint reaches the second branch, and no
        // hint leaves the layout untouched.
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
        // In a 40 by 20 box, the output hotspot at x 40 and the input hotspot at x 0 both sit 5
        // units down, on opposite edges.
        Bounds = new Core.SMRect(Left, Top, 40, 20);

        var classicTerminals = _terminals.OfType<NodeTerminal>().ToArray();
        classicTerminals[0].Hotspot = new Core.SMPoint(40, 5);     // "first char last"
        classicTerminals[1].Hotspot = new Core.SMPoint(0, 5);      // "string"
    }
}
