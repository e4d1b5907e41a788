using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.IO;
using System.Reflection;
using System.Text;
using Microsoft.CSharp;
using Microsoft.VisualBasic;
using NationalInstruments.VSDesigner.ErrorHandling;
using NationalInstruments.VSDesigner.VS;

namespace NationalInstruments.VSDesigner.CodeGeneration
{
	/// <summary>
	/// Produces source code for a recipe in the language of the given project type.
	/// </summary>
	[CLSCompliant(false)]
	public class SourceCodeGenerator
	{
		protected const string DefaultRunMethodName = "Run";

		private int languageId;
		private ICodeGenerator generator = null;
		private CodeGeneratorOptions generatorOptions = null;

		/// <summary>
		/// Language ids are 0 for C#, 1 for Visual Basic and 2 for C++, matching the chosen
		/// generator; any other project type throws, so a constructed instance always has a
		/// generator.
		/// </summary>
		public SourceCodeGenerator(VsProject.ProjectType type, CodeGeneratorOptions generatorOptions)
		{
			this.generatorOptions = generatorOptions;
			switch (type)
			{
				case VsProject.ProjectType.CSharp:
					generator = ((CodeDomProvider)new CSharpCodeProvider()).CreateGenerator();
					languageId = 0;
					return;
				case VsProject.ProjectType.VisualBasic:
					generator = ((CodeDomProvider)new VBCodeProvider()).CreateGenerator();
					languageId = 1;
					return;
				case VsProject.ProjectType.CPP:
					generator = new CppCodeProvider().CreateGenerator();
					languageId = 2;
					return;
				default:
					throw new MStudioException(Resources2.RootKeys.NineteenthGroupKeys.Text01);
			}
		}

		public virtual string RunMethodName
		{
			get
			{
				return StringDecoder.Decode("\u0008/4");
			}
		}

		/// <summary>
		/// Passed to the builder as its sixth argument; subclasses can override it to supply a
		/// different formatter type.
		/// </summary>
		protected virtual Type EnumReplacerType
		{
			get
			{
				return typeof(SourceCodeGenerator.EnumReplacer);
			}
		}

		internal ICodeGenerator GetCodeGenerator()
		{
			return generator;
		}

		public CodeCompileUnit GetCodeCompileUnit(IntPtr recipe, string className, string namespaceName)
		{
			CodeCompileUnit compileUnit = null;
			try
			{
				Assembly assistantAssembly = Assembly.LoadFrom(Config.MaxAssistantDir + StringDecoder.Decode(""));
				Type builderType = assistantAssembly.GetType(StringDecoder.Decode(""));
				if (builderType == null)
				{
					throw new MStudioException(Resources2.RootKeys.NineteenthGroupKeys.Text02);
				}
				// A null member name with CreateInstance runs the type's parameterless
				// constructor, whether public or not.
				object builder = builderType.InvokeMember(null,
					BindingFlags.CreateInstance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly,
					null, null, null);
				object[] arguments = new object[6];
				arguments[0] = recipe;
				arguments[1] = languageId;
				arguments[2] = namespaceName;
				arguments[3] = className;
				arguments[4] = RunMethodName;
				arguments[5] = EnumReplacerType;
				compileUnit = builderType.InvokeMember(StringDecoder.Decode("\n(59?))\u0008?93*?"),
					BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly,
					null, builder, arguments) as CodeCompileUnit;
			}
			catch (TargetInvocationException ex)
			{
				Exception inner = ex.InnerException;
				// Reflection can nest wrappers, so every TargetInvocationException layer is
				// stripped to surface the builder's own error and message.
				while (inner is TargetInvocationException)
				{
					inner = inner.InnerException;
				}
				throw new MStudioException(inner.Message, inner);
			}
			// Runs after every successful call, including when the builder returned null.
			return ProcessCodeCompileUnit(compileUnit, className);
		}

		public string GeneratateSourceCode(IntPtr recipe, string className, string namespaceName)
		{
			CodeCompileUnit compileUnit = GetCodeCompileUnit(recipe, className, namespaceName);
			// A null unit yields null text rather than an exception.
			if (compileUnit == null)
			{
				return null;
			}
			StringWriter writer = new StringWriter();
			generator.GenerateCodeFromCompileUnit(compileUnit, writer, generatorOptions);
			return writer.ToString();
		}

		public string GenerateStatementCode(CodeStatement statement)
		{
			StringWriter writer = new StringWriter();
			// Only the C++ generator gets ResetState before each statement; the other generators
			// are used as they are.
			if (generator is CppCodeGenerator)
			{
				((CppCodeGenerator)generator).ResetState();
			}
			generator.GenerateCodeFromStatement(statement, writer, generatorOptions);
			StringBuilder builder = writer.GetStringBuilder();
			return builder.ToString();
		}

		protected virtual CodeCompileUnit ProcessCodeCompileUnit(CodeCompileUnit codeCompileUnit, string className)
		{
			return codeCompileUnit;
		}

		private class EnumReplacer
		{
			private EnumReplacer()
			{
			}

			public static string FormatEnumValue(string enumName, int value)
			{
				VsProject project = new VsProject(VsDTE.ActiveProject);
				// For C# or C++ projects, the enum name and number are combined through a format
				// string; otherwise only the number is returned, so a value of 3 gives "3".
				if (project.IsCSharp || project.IsVc)
				{
					return string.Format(StringDecoder.Decode(""), enumName, value.ToString());
				}
				return value.ToString();
			}
		}
	}
}
