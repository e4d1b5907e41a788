using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MetaDiagram.Compiler
{
	/// <summary>
	/// Generates DFIR from a source model.
	/// </summary>
	internal interface IDfirGenerator
	{
		/// <summary>
		/// Takes a SourceModel and generates a Dfir in memory.
		/// </summary>
		void Generate(DfirRoot dfirRoot, ICompilableModel sourceModel, BuildSpec buildSpec, CompileCancellationToken cancellationToken);
	}
}
