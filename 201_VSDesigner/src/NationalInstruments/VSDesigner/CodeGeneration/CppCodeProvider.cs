using System.CodeDom.Compiler;

namespace NationalInstruments.VSDesigner.CodeGeneration
{
	/// <summary>
	/// Code provider that produces C++ source; it offers no compiler.
	/// </summary>
	public class CppCodeProvider : CodeDomProvider
	{
		public CppCodeProvider()
		{
		}

		public override ICodeCompiler CreateCompiler()
		{
			return null;
		}

		public override ICodeGenerator CreateGenerator()
		{
			return new CppCodeGenerator();
		}
	}
}
