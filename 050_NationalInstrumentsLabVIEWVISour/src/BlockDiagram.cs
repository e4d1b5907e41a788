/*
 * Block diagram model: a root diagram whose parent is cast to VirtualInstrument. It sends VI
 * visitors to a dedicated visit method and passes merges straight to the root-diagram base.
 */
using System.Collections.Generic;
using NationalInstruments.LabVIEW.VI;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    public class BlockDiagram : RootDiagram, IMergeTarget
    {
        public BlockDiagram()
        {
            Identifier = "bd";
        }

        /// <summary>
        /// A direct cast rather than 'as', so a parent of another type throws InvalidCastException
        /// instead of yielding null.
        /// </summary>
        public VirtualInstrument ParentVirtualInstrument { get { return (VirtualInstrument)Parent; } }

        public override void AcceptVisitor(IElementVisitor visitor)
        {
            IVirtualInstrumentVisitor vsm;
            if ((vsm = visitor as IVirtualInstrumentVisitor) != null)
            {
                if (vsm.BaseCalling == ElementVisitorBaseCalling.BeforeVisitorMethod)
                    base.AcceptVisitor(visitor);
                vsm.VisitBlockDiagram(this);
                if (vsm.BaseCalling == ElementVisitorBaseCalling.AfterVisitorMethod)
                    base.AcceptVisitor(visitor);
            }
            else base.AcceptVisitor(visitor);
        }

        public override MergeResult Merge(MergeScriptResolver resolver, IEnumerable<Element> toMerge)
        {
            return base.Merge(resolver, toMerge);
        }
    }
}
