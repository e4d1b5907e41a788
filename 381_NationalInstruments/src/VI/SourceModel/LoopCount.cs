/*
 * Models the fixed Int32 border node that a loop structure carries. It has an input outer terminal
 * and an output inner terminal, and it is pinned at (1,1) with outward docking whenever its view
 * is ensured. The XML parser factory builds it with the constructor, then Init, which finishes
 * with a directional EnsureView. It follows its owning structure, refuses deletion, and validates
 * that it keeps exactly two terminals in a follower, single-multiplicity arrangement. Its
 * serialized kind is the structure's kind with its own element name appended.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.LabVIEW.VI.Resources;
using PropertySerializers = NationalInstruments.SourceModel.Persistence.PropertySerializers;


namespace NationalInstruments.VI.SourceModel
{
public class LoopCount : SimpleTunnel, IFollowerModel
{
    const float DefaultWidth = 15f;
    const float DefaultHeight = 15f;
    const string ElementName = "LoopCount"; // NOT LocalizationHelpers.NotLocalized since this is Xml only stuff

    public override XName XmlElementName
    {
        get
        {
            return XName.Get(ElementName, XmlNamespaces.WiringDiagramNamespaceString);
        }
    }
    
    [XmlParserFactoryMethod(ElementName, XmlNamespaces.WiringDiagramNamespaceString)]
    public static LoopCount Create(IElementCreateInfo elementCreateInfo)
    {
        LoopCount loopCount = new LoopCount();
        // Init also runs EnsureView with the Directional hint, so a parsed node is placed at (1,1)
        // with outward docking before it is returned.
        loopCount.Init(elementCreateInfo);
        return loopCount;
    }
    
    protected override void Init(IElementCreateInfo info)
    {
        base.Init(info);
        this.EnsureView(EnsureViewHints.Directional);
    }

    public LoopCount()
    {
        this.Docking = BorderNodeDocking.Out;
        PrimaryOuterTerminal.Direction = Direction.Input;
        PrimaryOuterTerminal.DataType = NationalInstruments.DataTypes.PFTypes.Factory.Int32;
        // The outer hotspot is the standard first-input hotspot shifted one unit down.
        PrimaryOuterTerminal.Hotspot = TerminalHotspots.Input1.Offseted(0,1);

        InnerTerminal.Direction = Direction.Output;
        InnerTerminal.DataType = NationalInstruments.DataTypes.PFTypes.Factory.Int32;
        // The inner hotspot sits at X equal to the Width at this point, and one unit below the
        // vertical offset for a plain terminal.
        InnerTerminal.Hotspot =
                        new SMPoint(
                            Width,
                            TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.Plain) + 1);

        Height = LoopCount.DefaultHeight;
        Width = LoopCount.DefaultWidth;
    }
    /// <summary>
    /// As a follower model, it names its owning structure as its leader, so it is tied to that
    /// structure rather than placed independently.
    /// </summary>
    public Element Leader
    {
        get
        {
            return Structure;
        }
    }
    
    // IDocumentableModel
    public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
    {
        var terminalDoc = new Documentation()
        {
            Name = LocalizedStrings.LoopCount_LoopCountTerminalDocumentationName
        };
        return terminalDoc;
    }
    
    public override SMSize DefaultSize
    { 
        get
        {
            return new SMSize(DefaultWidth, DefaultHeight);
        }
    }

    public override bool CanDelete
    {
        // Hard-core LoopCount does not ever get deleted.
        get { return false; }
    }

    /// <summary>
    /// Each assert records a failure in the context when its condition is false. The value returned
    /// comes only from the base check.
    /// </summary>
    public override bool CheckModel(ValidationContext context)
    {
        context.Assert(Relationship == BorderNodeRelationship.Follower && Multiplicity == BorderNodeMultiplicity.One, "invalid relationship");
        context.Assert(Enumerable.Count(Terminals) == 2, "invalid terminal count");
        context.Assert(PrimaryOuterTerminal != null && Enumerable.Count(PrimaryInnerTerminals) == 1, "invalid inner or outer terminals");
        context.Assert(PrimaryOuterTerminal.Direction == Direction.Input, "invalid outer terminal direction");
        context.Assert(InnerTerminal.Direction == Direction.Output, "invalid inner terminal direction");
        
        return base.CheckModel(context);
    }
    
    public override void EnsureView(EnsureViewHints hints)
    {
        // Both view entry points go through EnsureViewWork, which ignores the hints and the bounds
        // difference, so a zero difference is passed here.
        EnsureViewWork(hints, new RectDifference(0, 0, 0, 0));
    }

    public override void EnsureViewDirectional(EnsureViewHints hints, RectDifference oldBoundsMinusNewBounds)
    {
        EnsureViewWork(hints, oldBoundsMinusNewBounds);
    }

    public override void AcceptVisitor(IElementVisitor visitor)
    {
        // For a VI visitor, BaseCalling decides whether the base visit runs before or after
        // VisitLoopCount. Any other visitor gets only the base visit.
        IVirtualInstrumentVisitor virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
        if (virtualInstrumentVisitor != null)
        {
            if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.ThisMethodCallsBase)
            {
                base.AcceptVisitor(visitor);
            }
            virtualInstrumentVisitor.VisitLoopCount(this);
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

    private void EnsureViewWork(EnsureViewHints hints, RectDifference rectDifference)
    {
        // Position and docking are reset on every call, whatever the hints, so the node can never
        // drift from the structure's corner.
        this.Left = 1;
        this.Top = 1;
        this.Docking = BorderNodeDocking.Out;
    }

    // Context free location for the file format
    public override string SpecificKind
    {
        get
        {
            // For example, a structure of kind K gives "K.LoopCount". Without a structure, the
            // base kind is used.
            if (Structure != null)
            {
                return ((Element)Structure).SpecificKind + "." + XmlElementName.LocalName;
            }
            return base.SpecificKind;
        } 
    }
}
}
