using System.Diagnostics.CodeAnalysis;
using NationalInstruments;
using NationalInstruments.LabVIEW;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;
using QualifiedName = NationalInstruments.SourceModel.Naming.QualifiedName;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <include file='XmlReferences\Primitive.xml' path='doc/member[@name="Primitive"]/*' />
	public partial class Primitive : Node 
	{
        private PrimitiveKind _kind;
        private QualifiedName _signatureName;

        /// <summary>
        /// Initializes a new instance of the <see cref="Primitive"/> class.
        /// </summary>
        public Primitive() { }

        /// <summary>
        /// Gets or sets the kind enum.
        /// </summary>
        public PrimitiveKind Kind
        {
            get { return _kind; }
            set 
            {
                // ChangeKind runs before the field is updated, so while it executes _kind still
                // holds the previous kind and the new one is only available as its argument.
                ChangeKind(value);
                _kind = value; 
            }
        }

        /// <summary>
        /// Gets or sets the signature name.
        /// </summary>
        public QualifiedName SignatureName
        {
            get { return _signatureName; }
            // No validation is done here, and changing the signature name does not touch Kind.
            set { _signatureName = value; }
        }

        /// <summary>
        /// Visits the object.
        /// </summary>
        /// <param name="visitor">The visitor</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var vivisit = visitor as IVirtualInstrumentVisitor;
            if (vivisit != null)
            {
                // A visitor that is not an IVirtualInstrumentVisitor never reaches VisitPrimitive
                // and gets only the base traversal.
                if (vivisit.BaseCalling == ElementVisitorBaseCalling.BaseFirst)
                {
                    // Call the base implementation to traverse the graph.
                    base.AcceptVisitor(visitor);
                }

                // Invoke the node visit method
                vivisit.VisitPrimitive(this);

                // With a BaseCalling value other than BaseFirst or BaseSecond, the base traversal
                // is skipped for this node, so VisitPrimitive is the only call made.
                if (vivisit.BaseCalling == ElementVisitorBaseCalling.BaseSecond)
                {
                    // Call the base implementation to traverse the graph.
                    base.AcceptVisitor(visitor);
                }
            }
            else base.AcceptVisitor(visitor);
        }

        // Creates a new Documentation object for this Primitive 
        // instance.
        /// <inheritdoc />
        protected override Documentation CreateDocumentation()
        {
            // Each call creates a new documentation object bound to this node.
            return new PrimitiveDocumentation(this);
        }
    }
}
