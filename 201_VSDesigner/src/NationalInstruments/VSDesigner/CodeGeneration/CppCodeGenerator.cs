// Stand-in for the C++ code generator of the integration, which is not in the tree. A CodeDOM generator for C++
// (header and implementation) would outgrow all its callers; this one writes the comment statements that the task
// code generation puts before the code, and reports every other construct as not supported.
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.IO;

namespace NationalInstruments.VSDesigner.CodeGeneration
{
	public class CppCodeGenerator : ICodeGenerator
	{
		/// <summary>
		/// Makes the generator ready for a new piece of code; it keeps no state between calls.
		/// </summary>
		public void ResetState()
		{
		}

		public void GenerateCodeFromStatement(CodeStatement e, TextWriter w, CodeGeneratorOptions o)
		{
			CodeCommentStatement comment = e as CodeCommentStatement;
			if (comment == null)
			{
				throw NotSupported(e);
			}
			string prefix = comment.Comment.DocComment ? "///" : "//";
			foreach (string line in comment.Comment.Text.Split('\n'))
			{
				w.WriteLine(prefix + " " + line.TrimEnd('\r'));
			}
		}

		public void GenerateCodeFromCompileUnit(CodeCompileUnit e, TextWriter w, CodeGeneratorOptions o)
		{
			throw NotSupported(e);
		}

		public void GenerateCodeFromNamespace(CodeNamespace e, TextWriter w, CodeGeneratorOptions o)
		{
			throw NotSupported(e);
		}

		public void GenerateCodeFromType(CodeTypeDeclaration e, TextWriter w, CodeGeneratorOptions o)
		{
			throw NotSupported(e);
		}

		public void GenerateCodeFromExpression(CodeExpression e, TextWriter w, CodeGeneratorOptions o)
		{
			throw NotSupported(e);
		}

		public string GetTypeOutput(CodeTypeReference type)
		{
			throw NotSupported(type);
		}

		public bool IsValidIdentifier(string value)
		{
			return CodeGenerator.IsValidLanguageIndependentIdentifier(value);
		}

		public void ValidateIdentifier(string value)
		{
			if (!IsValidIdentifier(value))
			{
				throw new ArgumentException(value + " is not a valid identifier.", "value");
			}
		}

		public string CreateEscapedIdentifier(string value)
		{
			return value;
		}

		public string CreateValidIdentifier(string value)
		{
			return value;
		}

		public bool Supports(GeneratorSupport supports)
		{
			return false;
		}

		private static NotSupportedException NotSupported(object codeObject)
		{
			return new NotSupportedException("The C++ code generator is not available: " + codeObject.GetType().Name + " cannot be written as C++.");
		}
	}
}
