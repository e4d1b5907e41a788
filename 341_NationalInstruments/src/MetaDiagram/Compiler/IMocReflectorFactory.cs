using NationalInstruments.Compiler;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MetaDiagram.Compiler
{
	/// <summary>
	/// Interface for <see cref="MocReflector"/> factories.
	/// </summary>
	internal interface IMocReflectorFactory
	{
		/// <summary>
		/// Creates a new <see cref="MocReflector"/> instance.
		/// </summary>
		MocReflector Create(IReflectableModel sourceModel, ReflectionCancellationToken cancellationToken, Envoy buildSpecSource, CompileSpecification compileSpecification);
	}
}
