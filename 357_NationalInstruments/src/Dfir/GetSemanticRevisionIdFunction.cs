using NationalInstruments.Compiler;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Used to query the semantic revision of compile specification
    /// </summary>
	public delegate SemanticRevisionId GetSemanticRevisionIdFunction(CompileSpecification name);
}
