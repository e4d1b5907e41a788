using System.Windows;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Start block node; it cannot be moved to another parent and cannot be deleted while on the
    /// graphical programming diagram.
    /// </summary>
    public class StartBlock : ConfigurableWaitFor
    {
        /// <summary>
        /// Accept visitor, and call specialized call for the interface
        /// </summary>
        /// <param name="visitor">visitor</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Try to cast to VI visitor for specialized VI traversal
            var virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
            // VI visitors get VisitStartBlock, with the base traversal before or after it as
            // BaseCalling asks; other visitors get only the base traversal.
            if (virtualInstrumentVisitor != null)
            {
                // Should we go before or after specialized code?
                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.BeforeSpecializedCall)
                {
                    base.AcceptVisitor(visitor);
                }

                // Specialized code
                virtualInstrumentVisitor.VisitStartBlock(this);

                // Should we go before or after specialized code?
                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.AfterSpecializedCall)
                {
                    base.AcceptVisitor(visitor);
                }
                // Returning here keeps the base traversal from running twice for VI visitors.
                return;
            }

            // Call base
            base.AcceptVisitor(visitor);
        }

        /// <summary>
        /// Are we on the graphical programming diagram
        /// </summary>
        public bool OnGraphProgrammingDiagram { get; set; }

        public override bool CanDelete
        {
            get
            {
                // Deletion is blocked only while the block is on the graphical programming
                // diagram.
                return !OnGraphProgrammingDiagram;
            }
        }

        public override bool Reparentable
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Creates a new instance of the <see cref="T:NationalInstruments.LabVIEW.VI.SourceModel.StartBlock" /> class.
        /// </summary>
        public StartBlock()
        {
            // Every new start block targets the same qualified name under the global target
            // namespace.
            this.Target = new QualifiedName(new[] { GlobalTargetNamespace, "StartBlockTest" });
        }
    }
}
