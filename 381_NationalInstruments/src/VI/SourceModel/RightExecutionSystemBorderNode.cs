/*
 * Represents the right-docked execution-system border node of a timed loop, built from the
 * right-border terminal info. After each directional layout it aligns its top with the loop's left
 * execution-system border node. It also routes virtual-instrument visitors to a dedicated visit
 * method.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.ComponentModel.Composition;

namespace NationalInstruments.VI.SourceModel
{
	[PartMetadata("CodeReadiness", CodeReadiness.Fcpp)]
	public class RightExecutionSystemBorderNode : TimedLoopBuiltIn
	{
		private const string ElementName = "RightExecutionSystemBorderNode";

		public override void EnsureViewDirectional(EnsureViewHints hints, RectDifference oldBoundsMinusNewBounds)
		{
			// The base layout runs first, so the final top comes from the left counterpart and
			// both border nodes stay level.
			base.EnsureViewDirectional(hints, oldBoundsMinusNewBounds);
			SetMatchedTops(TimedLoop.LeftExecutionSystemBorderNode);
		}

		public override System.Xml.Linq.XName XmlElementName
		{
			get
			{
				return System.Xml.Linq.XName.Get(ElementName, VisualInstrument.Namespace);
			}
		}

		public override void AcceptVisitor(IElementVisitor visitor)
		{
			// Virtual-instrument visitors get the specific visit call, with the base visit before
			// or after it as BaseCalling requests; all other visitors get only the base visit.
			IVirtualInstrumentVisitor virtInstVisitor = visitor as IVirtualInstrumentVisitor;
			if (virtInstVisitor != null)
			{
				if (virtInstVisitor.BaseCalling == ElementVisitorBaseCalling.Before)
				{
					base.AcceptVisitor(visitor);
				}
				virtInstVisitor.VisitRightExecutionSystemBorderNode(this);
				if (virtInstVisitor.BaseCalling == ElementVisitorBaseCalling.After)
				{
					base.AcceptVisitor(visitor);
				}
			}
			else
			{
				base.AcceptVisitor(visitor);
			}
		}

		[XmlParserFactoryMethod(ElementName, VisualInstrument.Namespace)]
		public static RightExecutionSystemBorderNode Create(IElementCreateInfo elementCreateInfo)
		{
			// The XML parser uses this factory, and Init applies the creation info after
			// construction.
			var nodeEditor = new RightExecutionSystemBorderNode();
			nodeEditor.Init(elementCreateInfo);
			return nodeEditor;
		}

		protected RightExecutionSystemBorderNode() : base(ExecutionSystemTerminals.RightBorderNodeTerminalInfo, BorderNodeType.ExecutionSystem)
		{
			Docking = BorderNodeDocking.Right;
		}
	}
}
