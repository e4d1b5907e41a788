using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;

namespace NationalInstruments.MetaDiagram.Compiler
{
	/// <summary>
	/// Interface for <see cref="MocTransformManager"/> factories.
	/// </summary>
	internal interface IMocTransformManagerFactory
	{
		/// <summary>
		/// Creates a new <see cref="MocTransformManager"/> instance.
		/// </summary>
		MocTransformManager Create(CompileSpecification compileSpecification, DfirRoot sourceDfir, ISemanticAnalysisTargetInfo semanticAnalysisTargetInfo);
	}
}
