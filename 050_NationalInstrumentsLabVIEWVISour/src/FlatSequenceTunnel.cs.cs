/*
 * A flat-sequence tunnel that dispatches visitors: an IVirtualInstrumentVisitor gets
 * VisitFlatSequenceTunnel, with the base visit run before or after it as its BaseCalling says, and
 * any other visitor gets only the base visit.
 */
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
	public class FlatSequenceTunnel : NationalInstruments.SourceModel.Modeling.Tunnel
	{
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			var virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
			if (virtualInstrumentVisitor != null)
			{
				if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.BeforeVisit)
				{
					base.AcceptVisitor(visitor);
				}
				virtualInstrumentVisitor.VisitFlatSequenceTunnel(this);
				if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.AfterVisit)
				{
					base.AcceptVisitor(visitor);
				}
			}
			else
			{
				base.AcceptVisitor(visitor);
			}
		}
	}
}
