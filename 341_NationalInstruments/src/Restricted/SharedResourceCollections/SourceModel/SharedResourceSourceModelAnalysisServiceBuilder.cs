using System.ComponentModel.Composition;
using NationalInstruments.Restricted.SystemDiagram.Compiler;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SharedResourceCollections.SourceModel
{
	/// <summary>
	/// Service registrar for the project module.
	/// </summary>
	[PartCreationPolicy(CreationPolicy.Shared)]
	[ProcessServiceBuilder("http://www.ni.com/SystemDesigner/Common/SystemModel")]
	internal class SharedResourceSourceModelAnalysisServiceBuilder : IProcessServiceBuilder
	{
		/// <summary>
		/// Builds the services for the project module.
		/// </summary>
		/// <param name="helper">The process service builder helper.</param>
		public void Build(IProcessServiceBuilderHelper helper)
		{
			// A source model checker for items that need a target is registered for FIFO kinds.
			helper.RegisterService<ErrorDetector, FifoKind>(new ItemNeedsTargetSourceModelChecker());
		}
	}
}
