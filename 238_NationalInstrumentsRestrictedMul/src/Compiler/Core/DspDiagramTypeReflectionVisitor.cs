using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.DfirBuilder;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core
{
	/// <summary>
	/// Visitor that goes through the source model and updates all the compacted datatypes
	/// to their unflattned equivalents.
	/// </summary>
	public class DspDiagramTypeReflectionVisitor : VITypeReflectionVisitor
	{
		/// <summary>
		/// The constructor for the <see cref="DspDiagramTypeReflectionVisitor"/> class.
		/// </summary>
		/// <param name="map">DfirVIModelMap.</param>
		public DspDiagramTypeReflectionVisitor(DfirVIModelMap map)
			: base(map)
		{
		}

		/// <summary>
		/// Performs type reflection for all the DSP Diagram nodes. 
		/// "ReflectTerminalsTypesAndUsages" updates all the nodes that use 
		/// compacted datatypes ex: Fxp to their fully qualified type ex: Fxp with l lknown and wl known so they could eventually go in complier.
		/// Overrides the ReflectTerminalsTypesAndUsages method in VITypeReflectionVisitor.
		/// </summary>
		/// <param name="node">Source model node.</param>
		protected override void ReflectTerminalsTypesAndUsages(Connectable node)
		{
			// Multirate ports take their type directly from the mapped DFIR terminal. Every other
			// connectable goes through the base reflection.
			Restricted.MultirateDiagram.SourceModel.PortBase sourceModelPort = node as Restricted.MultirateDiagram.SourceModel.PortBase;
			if (sourceModelPort != null)
			{
				NationalInstruments.Dfir.Terminal dfirTerminal = ModelMap.GetDfirTerminal(sourceModelPort.Terminal);
				// Unsupported DFIR types are not written back, so the port keeps whatever type it
				// already had.
				if (Base.Core.DataTypeHelpers.IsSupportedDataType(dfirTerminal.DataType, false))
				{
					sourceModelPort.DataType = dfirTerminal.DataType;
				}
			}
			else
			{
				base.ReflectTerminalsTypesAndUsages(node);
			}
		}

        /// <summary>
        /// Visits the dspDiagram model.
        /// </summary>
        /// <param name="sourceModel">Source model.</param>
        public void VisitDspDiagramModel(NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core.DspDiagramModel sourceModel)
        {
            // Earlier type-reflection messages are cleared before the walk so errors from a
            // previous compile do not linger.
            sourceModel.MessageScope.AllMessages.ClearByCategory(TypeReflectionErrorsCategory);
            sourceModel.RootDiagram.AcceptVisitor(this);
        }

        /// <summary>
        /// Overrides VisitVirtualInstrument to suppress type reflection as DSP Source Model has bespoke representation.
        /// </summary>
        /// <param name="vi">A VI.</param>
        public override void VisitVirtualInstrument(NationalInstruments.VI.SourceModel.VirtualInstrument vi)
        {
            // DSPD implements it's own type reflection. Source model visit will never be called.
            throw new System.InvalidOperationException("Can't use MRD visitor to visit a VI source model.");
        }

		public override void VisitNode(Node node)
		{
			// Base reflection runs first, so terminal types are already updated when the
			// node-specific hooks below read them.
			base.VisitNode(node);
		    // The branches are exclusive and tested in this order. A node matching more than one
		    // type gets only the first matching update.
		    if (node is Restricted.MultirateDiagram.SourceModel.Delay)
		    {
		        ((Restricted.MultirateDiagram.SourceModel.Delay)node).CoerceInitialTokenValuesForDataType();
		    } 
			else if (node is IDataTypeReflectionNode)
			{
                ((IDataTypeReflectionNode)node).TerminalDataTypesReflected();
			} 
			else if (node is Restricted.MultirateDiagram.SourceModel.BaseMethodCall)
			{
				((Restricted.MultirateDiagram.SourceModel.BaseMethodCall)node).UpdateBaseMethodCallTerminals();
			}
			
		}
	}
}
