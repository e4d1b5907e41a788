using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents an element that can be used to create programatically in a LabVIEW block diagram, and provides an interface to some of its specific properties and methods.
    /// </summary>
    public abstract class Primitive: Node
    {
        /// <summary>
        /// Overridden to support visiting vi element.
        /// </summary>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Every Primitive subclass that does not override this is dispatched to the generic
            // VisitPrimitive.
            IVirtualInstrumentVisitor vivisitor = visitor as IVirtualInstrumentVisitor;
            if (null != vivisitor)
            {
                vivisitor.VisitPrimitive(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }
        /// <summary>
        /// Gets the Documentation for the owning Primitive.
        /// </summary>
        /// <returns>An instance of <see cref="IDocumentation"/> if the Primitive has a <see cref="ResourceBasedDocumentation"/>.
        /// Returns null if a ResourceBasedDocumentation can not be created.</returns>
        protected override IDocumentation CreateDocumentation()
        {
            // Documentation is looked up by the XML local name, so renaming ElementName in a
            // subclass changes which resource is found.
            return ResourceBasedDocumentation.Retrieve(Host, this, XmlElementName.LocalName);
        }
        /// <summary>
        /// Creates Documentation For the terminal.
        /// </summary>
        /// <param name="terminal">The terminal to create documentaion for.</param>
        /// <returns>An instance of <see cref="IDocumentation"/> if the terminal has a <see cref="ResourceBasedDocumentation" />.
        /// Returns NULL if a ResourceBasedDocumentation can not be created.</returns>
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            // Terminal documentation keys are built as "<element name>_<terminal identifier>", for
            // example "PowerOfX_x" when TerminalIdentifier is "x".
            return ResourceBasedDocumentation.RetrieveForTerminal(Host, this, XmlElementName.LocalName + "_" + terminal.TerminalIdentifier);
        }

        /// <summary>
        /// For constructors of derived elements only.
        /// </summary>
        protected Primitive()
        {
        }

        /// <summary>
        ///  Gets the fixed NodeTerminals..
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<Primitive>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

    }
}
