/*
 * Models a loop's iteration counter: a 15 by 15 node with a single Int32 output terminal, which
 * the constructor creates and Components yields as the only child. When its view is ensured while
 * it is owned and still at the origin, the loop's iteration node is moved to a default spot near
 * the bottom-left of the nested diagram. The vertical coordinate of that spot is snapped to a
 * multiple of 5. The serialized kind is built from the owner's owner, and the node terminals are
 * exposed as a fixed property for persistence.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
public class LoopIteration : LoopBuiltIn
{
    const string ElementName = "LoopIteration"; // NOT LocalizationHelpers.NotLocalized since this is Xml only stuff
    /// <summary>
    /// This terminal is created once in the constructor and is the only element that Components
    /// yields.
    /// </summary>
    private NodeTerminal _terminal;

    public override XName XmlElementName
    {
        get
        {
            return XName.Get(ElementName, XmlNamespaces.WiringDiagramNamespaceString);
        }
    }
    
    [XmlParserFactoryMethod(ElementName, XmlNamespaces.WiringDiagramNamespaceString)]
    public static LoopIteration Create(IElementCreateInfo elementCreateInfo)
    {
        LoopIteration loopIteration = new LoopIteration();
        loopIteration.Init(elementCreateInfo);
        return loopIteration;
    }
    
    // IDocumentableModel
    public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
    {
        var terminalDoc = new Documentation()
        {
            Name = "loop iteration"
        };
        return terminalDoc;
    }

    // Context free location for the file format
    public override string SpecificKind
    {
        get
        {
            // This assumes both Owner and Owner.Owner are set. For example, domain "D" and element
            // "Loop" give "D:Loop.Iteration".
            return Owner.Owner.DomainName +
                    ":" +
                    Owner.Owner.XmlElementName.LocalName +
                    ".Iteration";
        }
    }

    public LoopIteration()
    {
        this.Width = 15;
        this.Height = 15;

        _terminal = new NodeTerminal(
                        Direction.Output,
                        PFTypes.Int32,
                        "Output",
                        TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Plain, this.Width));
        // Registers the new terminal through the same hook used for any inserted component, so it
        // is wired into the node like a child.
        this.OnComponentInserted(_terminal);
    }

    public override IEnumerable<Element> Components
    {
        get
        {
            yield return _terminal;
        }
    }

    public override void AcceptVisitor(IElementVisitor visitor)
    {
        IVirtualInstrumentVisitor virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
        if (virtualInstrumentVisitor != null)
        {
            if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.ThisMethodCallsBase)
            {
                base.AcceptVisitor(visitor);
            }
            virtualInstrumentVisitor.VisitLoopIteration(this);
            if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.BaseCallsThisMethod)
            {
                base.AcceptVisitor(visitor);
            }
        }
        else
        {
            base.AcceptVisitor(visitor);
        }
    }

    public static NationalInstruments.Core.SMPoint GetDefaultTopLeftLocation(Loop loop)
    {
        // (-1,-1) is returned unchanged when the loop has no iteration node.
        NationalInstruments.Core.SMPoint newTopLeft = new NationalInstruments.Core.SMPoint(-1, -1);
        if (loop.Iteration != null)
        {
            // For example, a nested diagram 100 high with a 15-high iteration node gives 100 - 15
            // - 5 = 80, which is already a multiple of 5, so the node goes at (5, 80).
            float newTop = loop.NestedDiagram.Height - loop.Iteration.Height - 5;
            newTopLeft.Y = newTop.ToNearestMultiple(5);

            newTopLeft.X = 5;
        }
        return newTopLeft;
    }

    public static void MoveToDefaultLocation(Loop loop)
    {
        // Does nothing when the loop has no iteration node, so the (-1,-1) result is never
        // applied.
        if (loop.Iteration != null)
        {
            NationalInstruments.Core.SMPoint newTopLeft = GetDefaultTopLeftLocation(loop);
            loop.Iteration.Top = newTopLeft.Y;
            loop.Iteration.Left = newTopLeft.X;
        }
    }

    public override void EnsureView(EnsureViewHints hints)
    {
        // A top-left of exactly (0,0) is treated as not yet placed. The node is only repositioned
        // once it has an owner.
        if (TopLeft == new SMPoint(0,0) && Owner != null)
        {
            MoveToDefaultLocation(Loop);
        }
        base.EnsureView(hints);
    }

    /// <summary>
    /// Exposes the fixed output terminal for persistence using the connected fixed-reference
    /// serializer.
    /// </summary>
    public readonly static PropertySymbol NodeTerminalsPropertySymbol = Node.ExposeFixedNodeTerminalsProperty<LoopIteration>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
}
}
