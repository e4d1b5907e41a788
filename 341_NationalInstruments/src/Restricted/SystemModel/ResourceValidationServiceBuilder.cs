using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemModel
{
	/// <summary>
	/// This class is used to build the validation services for the resources model.
	/// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/Common/SystemModel")] 
	internal class ResourceValidationServiceBuilder : IProcessServiceBuilder
	{
		/// <summary>
		/// Registers validation services for resource symbols
		/// </summary>
		public void Build(IProcessServiceBuilderHelper helper)
		{
			// IO ports must carry a default alias name.
			helper.RegisterService<ValidationService, IOPortKind>
				(new SymbolContractValidationService(Symbols.DefaultAliasName));
			// FIFOs must carry both a data type and a depth.
			helper.RegisterService<ValidationService, FifoKind>
				(new SymbolContractValidationService(Symbols.DataType, ResourceSymbols.FifoDepth));
		}
	}
}
