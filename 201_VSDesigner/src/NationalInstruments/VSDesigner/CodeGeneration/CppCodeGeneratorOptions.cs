/*
 * Extends the standard CodeDOM generator options with a C++ kind, a header file name and a second
 * output for the implementation file. The implementation output is held wrapped in an
 * IndentedTextWriter, because both the constructor and the setter wrap the writer they receive.
 * The two getters return either the raw writer or the wrapper.
 */
using System.CodeDom.Compiler;
using System.IO;

namespace NationalInstruments.VSDesigner.CodeGeneration
{
	/// <summary>
	/// Generator options for C++ output, with a separate writer for the implementation file.
	/// </summary>
	public class CppCodeGeneratorOptions : CodeGeneratorOptions
	{
		private CppCodeGeneratorOptions.CppKind kind;
		private IndentedTextWriter implementationWriter;
		private string headerFileName;

		public TextWriter ImplementationWriter
		{
			get
			{
				return implementationWriter.InnerWriter;
			}
			set
			{
				// Each assignment creates a new wrapper, so indentation built up on the previous
				// wrapper does not carry over.
				implementationWriter = new IndentedTextWriter(value);
			}
		}

		public TextWriter IndentedImplementationWriter
		{
			get
			{
				return implementationWriter;
			}
		}

		public CppCodeGeneratorOptions.CppKind CodeKind
		{
			get
			{
				return kind;
			}
		}

		public string HeaderFileName
		{
			get
			{
				return headerFileName;
			}
			set
			{
				headerFileName = value;
			}
		}

		public CppCodeGeneratorOptions(CppCodeGeneratorOptions.CppKind kind, TextWriter implementationWriter, string headerFileName)
		{
			this.kind = kind;
			this.implementationWriter = new IndentedTextWriter(implementationWriter);
			this.headerFileName = headerFileName;
		}

		public enum CppKind
		{
			Iso = 0,
			kManaged = 1,
		}
	}
}
