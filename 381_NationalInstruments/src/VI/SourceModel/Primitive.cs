/*
 * Serves as the base for primitive nodes, whose identity is the abstract Kind. The name of Kind
 * becomes the XML element name in the wiring diagram namespace and the key for static
 * documentation lookup. Terminal documentation is keyed by Kind and the terminal identifier.
 * Visitors for the VI model receive VisitPrimitive, ordered around the base visit by their
 * BaseCalling setting.
 */
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
public abstract class Primitive : Node
{
    public abstract PrimitiveKind Kind
    {
        get;
    }
    public override XName XmlElementName
    {
        get
        {
            return XName.Get(this.Kind.ToString(), XmlNamespaces.WiringDiagramNamespaceString);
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
            virtualInstrumentVisitor.VisitPrimitive(this);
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
    
    protected override IDocumentation CreateDocumentation()
    {
        return StaticDocumentation.Retrieve(this, this.Kind.ToString());
    }
    
    public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
    {                    
        // For example, Kind Add and terminal identifier "x" give the key "Add_x".
        return StaticDocumentation.RetrieveForTerminal(this, this.Kind + "_" + terminal.TerminalIdentifier);
    }
    
    /// <summary>
    /// Protected, so only subclasses that supply a Kind can be created.
    /// </summary>
    protected Primitive()
    {

    }
    /// <summary>
    /// Exposes the node's fixed terminals for persistence through the connected fixed-reference
    /// serializer.
    /// </summary>
    public readonly static PropertySymbol NodeTerminalsPropertySymbol = Node.ExposeFixedNodeTerminalsProperty<Primitive>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
}
}
