/*
 * Turns a native recipe, reached through an IntPtr, into a CodeDom compile unit. PublicProcessor
 * forwards to RecipeConverter.ConvertNativeRecipe. GetInterface copies the unmanaged header,
 * steps, arguments, links, inputs and outputs into managed Recipe objects. GenerateCompileUnit
 * then sets the options, resets the static maps and calls HookUpTemplates, which cleans names,
 * groups steps by library, parses each library with the shared CSharpParser and maps every step to
 * a parsed method. Generation then resolves each method parameter from a constant, a link, a
 * recipe input or a new out variable, and records the chosen names in a ScopedNameTable.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;

/// <summary>
/// A constant argument of a step: a parameter name and the value read from a native VARIANT.
/// ExpressionForConstant turns Value into a literal, an array, a snippet or a temporary variable.
/// </summary>
class ArgumentValue
{
	public string Name;
	public object Value;

	public ArgumentValue(string name, object value)
	{
		this.Name = name;
		this.Value = value;
	}
}

/// <summary>
/// Binds parameter Name of the owning step to parameter LinkedName of the step Template.
/// ExpressionForConstant resolves it to the variable already recorded for that step in the
/// ScopedNameTable.
/// </summary>
class ArgumentLink
{
	public string Name;
	public string LinkedName;
	public StepDefinition Template;

	public ArgumentLink(string parameterName, string linkedParameterName, StepDefinition linkedTemplateReference)
	{
		this.Name = parameterName;
		this.LinkedName = linkedParameterName;
		this.Template = linkedTemplateReference;
	}
}

/// <summary>
/// One recipe step. Instances serve as Hashtable keys by reference, since Equals is not overridden,
/// so two steps with equal names remain separate entries.
/// </summary>
class StepDefinition
{
	public string LibraryName;
	public string Name;
	public ArgumentValue[] Arguments;
	public ArgumentLink[] Links;

	public StepDefinition (string lib, string n, ArgumentValue[] vals, ArgumentLink[] lnks)
	{
		this.LibraryName = lib;
		this.Name = n;
		this.Arguments = vals;
		this.Links = lnks;
	}
}

/// <summary>
/// A recipe-level input or output. Name becomes a parameter of the generated run method, and
/// LinkedName names the parameter of step Template that it feeds or reads.
/// </summary>
class RecipeParameter
{
	public string Name;
	public string LinkedName;
	public StepDefinition Template;

	public RecipeParameter(string parameterName, string linkedParameterName, StepDefinition linkedTemplateReference)
	{
		this.Name = parameterName;
		this.LinkedName = linkedParameterName;
		this.Template = linkedTemplateReference;
	}
}

/// <summary>
/// The managed copy built by GetInterface. Steps keeps the native order, which every StepIndex
/// refers to.
/// </summary>
class Recipe
{
	public StepDefinition[] Steps;
	public RecipeParameter[] Inputs;
	public RecipeParameter[] Outputs;

	public Recipe (StepDefinition[] t, RecipeParameter[] i, RecipeParameter[] o)
	{
		this.Steps = t;
		this.Inputs = i;
		this.Outputs = o;
	}
}

namespace NationalInstruments.RecipeProcessor
{
	/// <summary>
	/// Holds one RecipeConverter and passes each call through unchanged.
	/// </summary>
	class PublicProcessor
	{
		RecipeConverter fProcessor;

		public PublicProcessor()
		{
			fProcessor = new RecipeConverter();
		}

		/// <summary>
		/// language is 0 for CSharp, 1 for CVI and 2 for VB. recipe must point at a
		/// NativeRecipeHeader laid out as the struct declared below.
		/// </summary>
		public CodeCompileUnit ProcessRecipe(IntPtr recipe, int language, String generatedNamespace, String className, String runMethodName, Object enumReplacer)
		{
			return fProcessor.ConvertNativeRecipe(recipe, language, generatedNamespace, className, runMethodName, enumReplacer);
		}
	}
}

//---------------------------------------------------------------------------

partial class RecipeConverter
{
	//---------------------------------------------------------------------------

	static CSharpParser fUsingInfo;
	/// <summary>
	/// Maps each StepDefinition to the CodeMemberMethod parsed for it. HookUpTemplates fills it,
	/// and every generation step reads it by casting the entry to CodeMemberMethod.
	/// </summary>
	static Hashtable fTabMemberDeclarations;
	/// <summary>
	/// Holds a per-step count. TemplateIdForEnums unboxes it as uint, so each step it is asked
	/// about needs an entry holding a boxed uint.
	/// </summary>
	static Hashtable fMethodTemplateCountMap;
	/// <summary>
	/// Temporary variable declarations keyed by variable name. Hashtable.Add throws on a repeated
	/// key, so the names come from VariableToUseForTemplateParamName.
	/// </summary>
	static Hashtable fPassThroughVariables;
	/// <summary>
	/// Null until ConvertNativeRecipe sets it. HookUpTemplates and CreateClass dereference it.
	/// </summary>
	Recipe fInterface;
	GenerationOptions fCodeGen;
	Object fEnumReplacer;

	/// <summary>
	/// The parser and the maps are static, so every converter shares them. GenerateCompileUnit
	/// clears the maps at the start of each conversion.
	/// </summary>
	static RecipeConverter()
	{
		fUsingInfo = new CSharpParser();
		fMethodTemplateCountMap = new Hashtable();
		fTabMemberDeclarations = new Hashtable();
		fPassThroughVariables = new Hashtable();
	}

	public RecipeConverter()
	{
		fInterface = null;
		fCodeGen = null;
	}

	//---------------------------------------------------------------------------

	unsafe Recipe GetInterface(System.IntPtr recipe)
	{
		// Reads the header in place. Every nested pointer must stay valid only while this method
		// runs, because all strings and values are copied into managed objects here.
		NativeRecipeHeader* interfaceUnManaged = (NativeRecipeHeader *) recipe.ToPointer();
		// Allocated before the loop so that links, inputs and outputs can refer to steps by index
		// into this array.
		StepDefinition[] enumsToReplace = new StepDefinition[interfaceUnManaged->StepCount];

		int n = 0;

		while (n < interfaceUnManaged->StepCount)
		{
			// Indexes the native step array with pointer arithmetic. NativeStep must match the
			// native element size exactly, or every index after 0 lands on the wrong bytes.
			NativeStep oneTemplate = ((NativeStep*) interfaceUnManaged->StepsPointer.ToPointer())[n];

			ArgumentValue[] enums = new ArgumentValue[oneTemplate.ArgumentCount];

			int e = 0;

			while (e < oneTemplate.ArgumentCount)
			{
				NativeArgument replace = ((NativeArgument*) oneTemplate.ArgumentsPointer.ToPointer())[e];

				// new String(char*) reads a null-terminated UTF-16 string, so native names must be
				// wide-character and terminated.
				string name = new String(((char*) replace.NamePointer.ToPointer()));
				// Marshal.GetObjectForNativeVariant converts the native VARIANT into a boxed
				// managed value.
				Object enumValue = Marshal.GetObjectForNativeVariant(replace.ValuePointer);

				// we do this for CVI because they don't have an unsigned
				if (enumValue is uint)
					enumValue = Convert.ToInt32(enumValue);

				enums[e] = new ArgumentValue(name, enumValue);

				e++;
			}

			ArgumentLink[] links = new ArgumentLink[oneTemplate.LinkCount];
			int l = 0;

			while (l < oneTemplate.LinkCount)
			{
				NativeLink link = ((NativeLink*) oneTemplate.LinksPointer.ToPointer())[l];

				string linkName = new String(((char*) link.LinkedNamePointer.ToPointer()));
                string varName = new String(((char*)link.NamePointer.ToPointer()));
				// Resolves the target step by index into an array that is filled in index order.
				// At this point only an index below n already holds a StepDefinition, and an index
				// outside the array throws IndexOutOfRangeException.
				StepDefinition linkVals = enumsToReplace[link.StepIndex];

				links[l] = new ArgumentLink(varName, linkName, linkVals);

				l++;
			}

			String libraryName = new String(((char*) oneTemplate.LibraryNamePointer.ToPointer()));

			if (libraryName.Length == 0)
				libraryName = LiteralStrings.ConditionString("");

			String templateName = new String(((char*) oneTemplate.NamePointer.ToPointer()));
            // Stored at its native index so that later StepIndex lookups find it.
            enumsToReplace[n] = new StepDefinition(libraryName, templateName, enums, links);

			n++;
		}

		RecipeParameter[] inputs = new RecipeParameter[interfaceUnManaged->InputCount];
		int i = 0;

		while (i < interfaceUnManaged->InputCount)
		{
			NativeRecipeParameter input = ((NativeRecipeParameter*) interfaceUnManaged->InputsPointer.ToPointer())[i];

			String linkedName = new String(((char*) input.LinkedNamePointer.ToPointer()));
			String varName = new String(((char*) input.NamePointer.ToPointer()));

			// All steps exist by now, so any StepIndex below StepCount resolves to a
			// StepDefinition.
			StepDefinition linkVals = enumsToReplace[input.StepIndex];

			inputs[i] = new RecipeParameter(varName, linkedName, linkVals);

			i++;
		}

		RecipeParameter[] outs = new RecipeParameter[interfaceUnManaged->OutputCount];
		int o = 0;

		while (o < interfaceUnManaged->OutputCount)
		{
			NativeRecipeParameter output = ((NativeRecipeParameter*) interfaceUnManaged->OutputsPointer.ToPointer())[o];

			String linkedName = new String(((char*) output.LinkedNamePointer.ToPointer()));
			String varName = new String(((char*) output.NamePointer.ToPointer()));
			StepDefinition linkVals = enumsToReplace[output.StepIndex];

			outs[o] = new RecipeParameter(varName, linkedName, linkVals);

			o++;
		}

		// The input and output arrays keep native order and are empty when their counts are 0.
		return new Recipe(enumsToReplace, inputs, outs);
	}

	//---------------------------------------------------------------------------

	public CodeCompileUnit ConvertNativeRecipe(IntPtr recipe, int language, String nameSpaceText, String registerClassName, String runFunctionName, Object enumReplacer)
	{
		// Replaces any earlier recipe. GenerateCompileUnit reads fInterface through
		// HookUpTemplates, so this assignment must come first.
		fInterface = GetInterface(recipe);
		return GenerateCompileUnit(language, nameSpaceText, registerClassName, runFunctionName, enumReplacer);
	}

	/// <summary>
	/// Builds fresh options, resets the static maps and stores the enum replacer, then calls
	/// HookUpTemplates before CreateCompileUnit, because generation reads the step-to-method map
	/// that HookUpTemplates fills.
	/// </summary>
	public CodeCompileUnit GenerateCompileUnit(int language, String nameSpaceText, String registerClassName, String runFunctionName, Object enumReplacer)
	{
		GenerationOptions codeGenPrivate = new GenerationOptions();

		// Any code other than 0, 1 or 2 keeps the CSharp default set by the GenerationOptions
		// constructor.
		switch (language)
		{
			case 0:
				codeGenPrivate.Language = ParseCallback.CSharp;
				break;
			case 1:
				codeGenPrivate.Language = ParseCallback.CVI;
				break;
			case 2:
				codeGenPrivate.Language = ParseCallback.VB;
				break;
		}

		codeGenPrivate.GeneratedNamespace = nameSpaceText;
		codeGenPrivate.ClassName = registerClassName;
		codeGenPrivate.RunMethodName = runFunctionName;

		fCodeGen = codeGenPrivate;
		// The maps are static, so without clearing, entries from an earlier conversion would
		// remain, and a repeated variable name in fPassThroughVariables would make Hashtable.Add
		// throw.
		fMethodTemplateCountMap.Clear();
		fTabMemberDeclarations.Clear();
		fPassThroughVariables.Clear();
		// Null turns off enum-to-snippet replacement. Otherwise it must be a Type, because
		// GetCStringForEnum casts it with as and then calls methods on it.
		fEnumReplacer = enumReplacer;

		HookUpTemplates();
		return CreateCompileUnit();
	}

	//---------------------------------------------------------------------------

	CodeNamespace Create()
	{
		// Uses the configured namespace name and copies the parser's imports, skipping any
		// namespace string seen before; for example, two imports of System keep only the first.
		CodeNamespace theNamespace = new CodeNamespace(fCodeGen.GeneratedNamespace);
		StringCollection usingTable = new StringCollection();

		// copy in the using statements
		foreach (CodeNamespaceImport used in fUsingInfo.Imports)
		{
			if (!usingTable.Contains(used.Namespace))
			{
				theNamespace.Imports.Add(used);
				usingTable.Add(used.Namespace);
			}
		}

		// The namespace receives exactly one type, the class built by CreateClass.
		theNamespace.Types.Add(CreateClass());
		return theNamespace;
	}

	//---------------------------------------------------------------------------

	CodeTypeDeclaration CreateClass()
	{
		// Members are added in this order: parser Members, then ColumnLimit members, then each
		// distinct step method without the named attribute, then the method returned by CodeRun.
		CodeTypeDeclaration theClass = new CodeTypeDeclaration(fCodeGen.ClassName);
		StringCollection membersTable = new StringCollection();

		// copy in the members
		foreach (CodeTypeMember member in fUsingInfo.Members)
		{
			// A repeated name among the parser's Members stops generation with a
			// RecipeProcessorException.
			if (membersTable.Contains(member.Name))
				throw new RecipeProcessorException(LiteralStrings.ConditionString(""));

			theClass.Members.Add(member);
			membersTable.Add(member.Name);
		}

		StringCollection extraMembersTable = new StringCollection();

		foreach (CodeTypeMember member in fUsingInfo.ColumnLimit)
		{
			// Each ColumnLimit name must differ from every Members name and from the other
			// ColumnLimit names.
			if (membersTable.Contains(member.Name) || extraMembersTable.Contains(member.Name))
				throw new RecipeProcessorException(LiteralStrings.ConditionString(""));

			theClass.Members.Add(member);
			extraMembersTable.Add(member.Name);
		}

		// Tracks methods already added, so a method reached through more than one step is emitted
		// once.
		CodeTypeMemberCollection addedTemplateMembers = new CodeTypeMemberCollection();
		foreach (StepDefinition template in fInterface.Steps)
		{
			CodeMemberMethod fun = (CodeMemberMethod)fTabMemberDeclarations[template];
			// Methods that carry the named attribute are not emitted as members; GenerateCallBody
			// copies their statements into the run method instead.
			if (!CodeDomRewriter.HasNamedAttribute(fun) && !addedTemplateMembers.Contains(fun))
			{
				theClass.Members.Add(fun);
				addedTemplateMembers.Add(fun);
			}
		}
		theClass.Members.Add(CodeRun());

		// copy in the base types
		foreach (CodeTypeReference baseType in fUsingInfo.BaseTypes)
		{
			theClass.BaseTypes.Add(baseType);
		}

		// remove the pass through attributes
		foreach (CodeTypeMember member in fUsingInfo.ColumnLimit)
		{
			// Attributes are cleared only after CodeRun and the HasNamedAttribute checks above,
			// because those checks and IsPassThroughVariable read them during generation.
			RemovePassThroughAttribute(member);
		}

		foreach (StepDefinition template in fInterface.Steps)
		{
			CodeMemberMethod fun = (CodeMemberMethod)fTabMemberDeclarations[template];
			RemovePassThroughAttribute(fun);
		}

		return theClass;
	}

	//---------------------------------------------------------------------------

	void CreateOutputParameter(RecipeParameter outputOption, CodeMemberMethod run, ScopedNameTable globals)
	{
		// Gives the run method an out parameter with the same type as the linked step parameter,
		// then assigns it from the variable recorded for that step. If the step has no recorded
		// names, GetVariableName throws NullReferenceException, so the step's call must be
		// generated first.
		CodeMemberMethod linkedTemplateFunc = (CodeMemberMethod)fTabMemberDeclarations[outputOption.Template];
		CodeParameterDeclarationExpression linkedparam = TemplateForParameterName(linkedTemplateFunc, outputOption.LinkedName);
		CodeParameterDeclarationExpression param = new CodeParameterDeclarationExpression(linkedparam.Type, outputOption.Name);
		param.Direction = FieldDirection.Out;
		run.Parameters.Add(param);

		run.Statements.Add(new CodeAssignStatement(new CodeVariableReferenceExpression(param.Name),
										new CodeVariableReferenceExpression(globals.GetVariableName(outputOption.Template, linkedparam.Name))));
	}

	//---------------------------------------------------------------------------

	void CreateInputParameter(RecipeParameter inputOption, CodeMemberMethod run, ScopedNameTable globals)
	{
		CodeMemberMethod linkedTemplateFunc = (CodeMemberMethod)fTabMemberDeclarations[inputOption.Template];
		CodeParameterDeclarationExpression linkedparam = TemplateForParameterName(linkedTemplateFunc, inputOption.LinkedName);
		// The input parameter copies the linked parameter's type. TemplateForParameterName throws
		// if LinkedName is not a parameter of that step's method.
		CodeParameterDeclarationExpression param = new CodeParameterDeclarationExpression(linkedparam.Type, inputOption.Name);
		param.Direction = FieldDirection.In;
		run.Parameters.Add(param);
	}

	//---------------------------------------------------------------------------

	void GenerateCallBody(StepDefinition template, CodeMemberMethod run, ScopedNameTable globals, StringCollection existingParamNames, RecipeParameter[] passInParameters, CodeStatementCollection runMethodStatements)
	{
		// A step is emitted in one of two ways: a method with the named attribute is inlined, and
		// any other method is called by name.
		CodeMemberMethod tab = (CodeMemberMethod)fTabMemberDeclarations[template];

		CodeDomRewriter placeHolder = null;
		if (CodeDomRewriter.HasNamedAttribute(tab))
		{
			placeHolder = new CodeDomRewriter();
			// The suffix keeps variable names distinct when the same step is inlined more than
			// once.
			placeHolder.SetSuffix(TemplateIdForEnums(template, tab, existingParamNames));
			
			// The method's comments are copied into the run method ahead of its inlined
			// statements.
			CodeCommentStatement[] statements = new CodeCommentStatement[tab.Comments.Count];
			tab.Comments.CopyTo(statements, 0);
			run.Statements.AddRange(statements);

			// Parameters named in this collection get a temporary for each inlining in
			// ExpressionForConstant; the others are substituted by value.
			StringCollection members = fUsingInfo.GetParameterNamesOf(tab);
			foreach (CodeParameterDeclarationExpression member in tab.Parameters)
				ExpressionForConstant(member, template, run, globals, existingParamNames, placeHolder, members, passInParameters);

			// The statements are copied through the rewriter, which applies the values and
			// variables registered in the loop above, so that loop must finish before this call.
			run.Statements.AddRange(placeHolder.CopyStatements(tab.Statements));

			// Pass-through steps also get a second copy of their statements in
			// runMethodStatements.
			if (IsPassThroughVariable(tab))
				runMethodStatements.AddRange(placeHolder.CopyStatements(tab.Statements));
		}
		else
		{
			// non run
			CodeMethodInvokeExpression nonRunMethod = new CodeMethodInvokeExpression();
			// With a null target object, the call is emitted as an unqualified call to the method
			// name.
			nonRunMethod.Method = new CodeMethodReferenceExpression(null, tab.Name);

			for (int index = 0; index < tab.Parameters.Count; index++)
			{
				// Parameters whose names match either of two literals get no argument. Every other
				// parameter gets one from ExpressionForConstant, in declaration order.
				if (!(tab.Parameters[index].Name == LiteralStrings.ConditionString("?((5(\u00134") ||
                    tab.Parameters[index].Name == LiteralStrings.ConditionString("?((5(\u0015/.")))
				
				    nonRunMethod.Parameters.Add(ExpressionForConstant(
					    tab.Parameters[index], template, run, globals, existingParamNames, null, null, passInParameters));
			}

			run.Statements.Add(nonRunMethod);

			if (IsPassThroughVariable(tab))
				runMethodStatements.Add(nonRunMethod);
		}
	}

	/// <summary>
	/// Returns an empty suffix when the step's count is 0 or 1. For a count of 3, the suffix is
	/// String.Format of 3 with the given format, and every parameter name of dest plus that suffix
	/// is reserved in existingParamNames.
	/// </summary>
	string TemplateIdForEnums(StepDefinition src, CodeMemberMethod dest, StringCollection existingParamNames)
	{
		string output = String.Empty;
        uint enumSize = (uint)fMethodTemplateCountMap[src];
		if (enumSize > 1)
		{
			output = String.Format(LiteralStrings.ConditionString("!j'"), enumSize);
			StringCollection params2Bind = fUsingInfo.GetParameterNames(dest);
			foreach (string member in params2Bind)
				existingParamNames.Add(member + output);
		}
		return output;
	}

	/// <summary>
	/// Compares library and step names with ordinal string Equals, unlike the reference comparison
	/// the hashtables use.
	/// </summary>
	bool TemplateEquals(StepDefinition src, StepDefinition dest)
	{
		return src.LibraryName.Equals(dest.LibraryName) && src.Name.Equals(dest.Name);
	}

	/// <summary>
	/// Starts with name. On a clash with any output name, input name or reserved name, it rebuilds
	/// the name from name and a rising counter and scans again until nothing clashes. The first
	/// rebuild passes 2, the next 3, and so on.
	/// </summary>
	string VariableToUseForTemplateParamName(string name, StringCollection existingTemplateVars, RecipeParameter[] outputOptions, RecipeParameter[] inputOptions)
	{
		bool exists = false;
		UInt32 suffix = 1;

		string output = name;

		do
		{
			exists = false;

			// now look for any output or input option that uses that name
			if (outputOptions != null)
			{
                foreach (RecipeParameter outputOption in outputOptions)
					if (output.Equals(outputOption.Name))
					{
						output = String.Format(LiteralStrings.ConditionString(""), name, ++suffix);
						exists = true;
						break;
					}
			}
			if (inputOptions != null)
			{
				foreach (RecipeParameter inputOption in inputOptions)
					if (output.Equals(inputOption.Name))
					{
						output = String.Format(LiteralStrings.ConditionString(""), name, ++suffix);
						exists = true;
						break;
					}
			}

			// now look at all the params in all the tabs
			foreach (String existingParamName in existingTemplateVars)
			{
				if (output.Equals(existingParamName))
				{
					output = String.Format(LiteralStrings.ConditionString(""), name, ++suffix);
					exists = true;
					break;
				}
			}
		}
		while (exists);

		return output;
	}

	/// <summary>
	/// Matches attribute names exactly against a single literal.
	/// </summary>
	bool IsPassThroughVariable(CodeMemberMethod decl)
	{
		foreach (CodeAttributeDeclaration attribute in decl.CustomAttributes)
		{
			if (attribute.Name == LiteralStrings.ConditionString("\u00196?;4\u000F*"))
				return true;
		}

		return false;
	}
	
	void RemovePassThroughAttribute(CodeTypeMember decl)
	{
		// Clears every custom attribute on the member, not only the pass-through one.
		decl.CustomAttributes.Clear();
	}

	//---------------------------------------------------------------------------
	// Used to clean up names so that CodeGen doesn't barf on them
	//---------------------------------------------------------------------------
	void CleanNames(Recipe templateArray)
	{
		//---------------------------------------------------------------------------
		// Clean up input option names
		//---------------------------------------------------------------------------
		if (templateArray.Inputs != null)
		{
			// Names are rewritten in place through ref fields, so the Recipe itself changes. A
			// second pass leaves cleaned names unchanged, so repeated GenerateCompileUnit calls
			// are stable.
			foreach(RecipeParameter param in templateArray.Inputs)
			{
				MakeFirstCharacterLower(ref param.Name);
				MakeFirstCharacterLower(ref param.LinkedName);
			}
		}

		//---------------------------------------------------------------------------
		// Clean up output option names
		//---------------------------------------------------------------------------
		if (templateArray.Outputs != null)
		{
			foreach(RecipeParameter param in templateArray.Outputs)
			{
				MakeFirstCharacterLower(ref param.Name);
				MakeFirstCharacterLower(ref param.LinkedName);
			}
		}

		//---------------------------------------------------------------------------
		// Clean up template enum value names
		//---------------------------------------------------------------------------
		if (templateArray.Steps != null)
		{
			foreach(StepDefinition template in templateArray.Steps)
			{
				// Step names start with an uppercase letter and parameter names with a lowercase
				// one; both go through RemoveNonAlphaNumeric first.
				MakeFirstCharacterUpper(ref template.Name);

				if (template.Arguments != null)
				{
					foreach(ArgumentValue templateOption in template.Arguments)
					{
						MakeFirstCharacterLower(ref templateOption.Name);
					}
				}

				if (template.Links != null)
				{
					foreach(ArgumentLink templateOption in template.Links)
					{
						MakeFirstCharacterLower(ref templateOption.Name);
						MakeFirstCharacterLower(ref templateOption.LinkedName);
					}
				}
			}
		}
	}

	/// <summary>
	/// Strips non-alphanumeric characters, then lowercases the first character; for example, "Max
	/// value" becomes "MaxValue" and then "maxValue". A name that is empty after stripping makes
	/// matchString[0] throw IndexOutOfRangeException.
	/// </summary>
	void MakeFirstCharacterLower(ref String matchString)
	{
		RemoveNonAlphaNumeric(ref matchString);
		char firstChar = matchString[0];
		if (Char.IsUpper(firstChar))
		{
			// change the first character to a lower case
			StringBuilder s = new StringBuilder(matchString);
			s[0] = Char.ToLower(firstChar);
			matchString = s.ToString();
		}
	}

	/// <summary>
	/// For example, "read_data" becomes "readData" after stripping and then "ReadData". The same
	/// empty-name exception applies.
	/// </summary>
	void MakeFirstCharacterUpper(ref String matchString)
	{
		RemoveNonAlphaNumeric(ref matchString);
		char firstChar = matchString[0];
		if (Char.IsLower(firstChar))
		{
			// change the first character to an upper case
			StringBuilder s = new StringBuilder(matchString);
			s[0] = Char.ToUpper(firstChar);
			matchString = s.ToString();
		}
	}

	/// <summary>
	/// Deletes each character that is not a letter or digit and uppercases the lowercase letter
	/// that moves into its place, which produces camel case; for example, "a-b c" becomes "aBC".
	/// </summary>
	void RemoveNonAlphaNumeric(ref String matchString)
	{
		// first remove any invalid characters that aren't numeric or alpha
		StringBuilder sb = new StringBuilder(matchString);
		int charIndex = 0;
		while (charIndex < sb.Length)
		{
			if (!Char.IsLetterOrDigit(sb[charIndex]))
			{
				sb.Remove(charIndex, 1);
				// After a removal the index stays put unless a letter was uppercased, so runs of
				// separators are all removed; for example, "a--b" becomes "aB".
				if (charIndex < sb.Length && Char.IsLower(sb[charIndex]))
				{
					sb[charIndex] = Char.ToUpper(sb[charIndex]);
					charIndex++;
				}
			}
			else
				charIndex++;
		}
		matchString = sb.ToString();
	}

	/// <summary>
	/// Writes the recipe to Trace: inputs, outputs, then each step with its arguments and links.
	/// Trace.Indent and Unindent calls come in matching pairs, and param.Template must be non-null
	/// for every entry.
	/// </summary>
	void DumpTemplateArray(Recipe templateArray)
	{
		Trace.WriteLine(String.Empty);
		Trace.WriteLine(LiteralStrings.ConditionString("Interface Dump"));
		Trace.Indent();
		Trace.WriteLine(String.Empty);
		Trace.WriteLine(LiteralStrings.ConditionString("\u00134*/.z\n;(;7)`"));
		if (templateArray.Inputs != null)
		{
			foreach(RecipeParameter param in templateArray.Inputs)
			{
				Trace.WriteLine(String.Format(LiteralStrings.ConditionString("%s -> %s on %s"), param.Name, param.Template.Name, param.LinkedName));
			}
		}

		Trace.WriteLine(String.Empty);
		Trace.WriteLine(LiteralStrings.ConditionString("\u0015/.*/.z\n;(;7)`"));
		if (templateArray.Outputs != null)
		{
			foreach(RecipeParameter param in templateArray.Outputs)
			{
				Trace.WriteLine(String.Format(LiteralStrings.ConditionString("%s -> %s on %s"), param.Name, param.Template.Name, param.LinkedName));
			}
		}

		Trace.WriteLine(String.Empty);
		Trace.WriteLine(LiteralStrings.ConditionString("\u000E?7*6;.?)`"));
		if (templateArray.Steps != null)
		{
			foreach(StepDefinition template in templateArray.Steps)
			{
				Trace.WriteLine(String.Empty);
				Trace.WriteLine(String.Format(LiteralStrings.ConditionString("%s - %s"), template.LibraryName, template.Name));
				Trace.Indent();
				Trace.WriteLine(LiteralStrings.ConditionString("\u000C;6/?)`"));
				if (template.Arguments != null)
				{
					foreach(ArgumentValue templateOption in template.Arguments)
					{
						Trace.WriteLine(String.Format(LiteralStrings.ConditionString("%s -> %s"), templateOption.Name, templateOption.Value));
					}
				}
				Trace.WriteLine(LiteralStrings.ConditionString("\u0016341)`"));
				if (template.Links != null)
				{
					foreach(ArgumentLink templateOption in template.Links)
					{
						Trace.WriteLine(String.Format(LiteralStrings.ConditionString("%s -> %s on %s"), templateOption.Name, templateOption.Template.Name, templateOption.LinkedName));
					}
				}

				Trace.Unindent();
			}
		}
		Trace.Unindent();
		Trace.WriteLine(String.Empty);

		Trace.WriteLine(LiteralStrings.ConditionString("End Dump"));
		Trace.WriteLine(String.Empty);
	}

	//---------------------------------------------------------------------------

	private void HookUpTemplates()
	{
		// Cleaning runs before any lookup, so every name compared below is already in cleaned
		// form.
		CleanNames(fInterface);
		// The parser's language mode is set before any library is parsed.
		fUsingInfo.Mode = fCodeGen.Language;

		// An empty recipe maps nothing and never reaches PrepareTemplates.
		if (fInterface.Steps.Length <= 0)
			return;

		// Sorting works on a copy, so fInterface.Steps keeps the native order that StepIndex
		// values and CreateClass rely on.
		StepDefinition[] templateArray = new StepDefinition[fInterface.Steps.Length];
		String[] sortArray = new String[fInterface.Steps.Length];

		int currentSpot;

		for (currentSpot = 0; currentSpot < fInterface.Steps.Length; currentSpot++)
		{
			templateArray[currentSpot] = fInterface.Steps[currentSpot];
			sortArray[currentSpot] = fInterface.Steps[currentSpot].LibraryName;
		}

		// we need to make sure the libraries are grouped so that include files
		// arent duplicated and libraries are only entered once
		Array.Sort(sortArray, templateArray);
		
		// subsort by library, by entry
		for (currentSpot = 0; currentSpot < templateArray.Length; )
		{
			// Each group is a run of sorted steps with the same library name; for example,
			// libraries B, A, B sort to A, B, B and give the groups [A] and [B, B].
			int startSpot = currentSpot;
			string testString = templateArray[currentSpot].LibraryName;
			int nextSpot;
			do
			{
				// Each step name in the group is added to the parser's Attributes before that
				// library is parsed.
				fUsingInfo.Attributes.Add(templateArray[currentSpot].Name);

				nextSpot = currentSpot + 1;
				currentSpot = nextSpot;
			} while (nextSpot < templateArray.Length && testString.Equals(templateArray[currentSpot].LibraryName));

			try
			{
				// A MultiErrorException from parsing becomes a RecipeProcessorException carrying
				// the circular-dependency key and the parser's message.
				fUsingInfo.ParseCompilationUnit(testString);
			}
			catch (MultiErrorException e)
			{
				throw new RecipeProcessorException(LiteralStrings.ConditionString("RPPI_CircularDependency"), e.Message);
			}

			CodeTypeMemberCollection theMembers = fUsingInfo.PublicMethods;
			// The parser must return exactly one public method per step in the group; for example,
			// a group of 3 steps with 2 methods fails here.
			if (theMembers.Count != currentSpot - startSpot)
				throw new RecipeProcessorException(LiteralStrings.ConditionString("couldnt find expected declarations"));

			// Steps and methods are paired by position: the count-th method goes to the count-th
			// step of the sorted group. Hashtable.Add throws if a step is already mapped.
			for (int count = 0; count < theMembers.Count; count++)
			{
				CodeTypeMember theMember = theMembers[count];
				fTabMemberDeclarations.Add(templateArray[count + startSpot], theMember);
			}
		}

		PrepareTemplates();
	}

	/// <summary>
	/// Searches linearly with case-sensitive Equals. If no parameter matches, it throws
	/// RecipeProcessorException with the parameter name and the method name.
	/// </summary>
	CodeParameterDeclarationExpression TemplateForParameterName(CodeMemberMethod decl, string parameterName)
	{
		foreach (CodeParameterDeclarationExpression expression in decl.Parameters)
		{
			if (expression.Name.Equals(parameterName))
				return expression;
		}

		throw new RecipeProcessorException(LiteralStrings.ConditionString("RPPI_BadDeclaration"), parameterName, decl.Name);
	}

	/// <summary>
	/// Resolves one step parameter in this order: a constant argument (In only), a link, a recipe
	/// input for this step (In only), then a new variable for an unmatched Out parameter. Anything
	/// else throws. With a rewriter it registers a substitution and returns null; without one it
	/// returns the call argument. Either way the name is recorded for the step in globals.
	/// </summary>
	CodeExpression ExpressionForConstant(CodeParameterDeclarationExpression expression, StepDefinition template, CodeMemberMethod globalDecl, ScopedNameTable globals, StringCollection existingParamNames, CodeDomRewriter placeHolder, StringCollection params2Bind, RecipeParameter[] passInParameters)
	{
		CodeExpression exp = null;
		String varName = null;

		// first look for a match in the template
		bool gotValue = false;
		if (expression.Direction == FieldDirection.In && template.Arguments != null)
		{
			foreach (ArgumentValue enumPairs in template.Arguments)
			{
				if (expression.Name.Equals(enumPairs.Name))
				{
					if (placeHolder != null)
					{
						if (params2Bind.Contains(expression.Name))
						{
							// this is a mid level template and we must do the enum replace
							// each time, since each mid level template must do its own

							// first get the right value based on its hosting type
							CodeExpression replaceExpression = null;
							// GetType is called on the value, so a constant argument reaching this
							// path must be non-null.
							Type valueClassType = enumPairs.Value.GetType();

							// treat get value requests as ints becuase CVI doesn't do unsigned very well
							if (valueClassType == typeof(uint))
								valueClassType = typeof(int);

							// Arrays become array expressions. Primitives and one named system
							// type become literals, or snippets from GetCStringForEnum for marked
							// types when an enum replacer exists. Any other type throws
							// RecipeProcessorException.
							if (placeHolder.IsPrimitiveArray(enumPairs.Value))
							{
								replaceExpression = placeHolder.ToArrayExpression(enumPairs.Value);
							}
							else
							{
								if (valueClassType.IsPrimitive || valueClassType.UnderlyingSystemType.FullName.Equals(LiteralStrings.ConditionString("\t#).?7t\t.(34=")))
								{
									if (CodeUserData.IsMarkedReference(expression.Type) && fEnumReplacer != null)
									{
										replaceExpression = new CodeSnippetExpression(GetCStringForEnum(expression.Type, Convert.ToInt32(enumPairs.Value)));
									}
									else
									{
										replaceExpression = new CodePrimitiveExpression(enumPairs.Value);
									}
								}
								else
								{
									string errorMessage = LiteralStrings.ConditionString("RPPI_EnumWrongType");
									throw new RecipeProcessorException(errorMessage, expression.Name, template.Name);
								}
							}

							// The constant is bound to a uniquely named temporary declared in the
							// run method, the name is reserved, and the rewriter maps the
							// parameter name to that temporary.
							TempVariableDeclaration varDeclHelper = new TempVariableDeclaration(VariableToUseForTemplateParamName(expression.Name, existingParamNames, fInterface.Outputs, fInterface.Inputs), expression, replaceExpression);
							fPassThroughVariables.Add(varDeclHelper.GetDeclaration().Name, varDeclHelper);
							varName = varDeclHelper.GetDeclaration().Name;
							existingParamNames.Add(varName);

							globalDecl.Statements.Add(varDeclHelper.GetDeclaration());
							placeHolder.AddVariable(expression.Name, varName);
						}
						else
						{
							// Parameters missing from params2Bind are substituted directly as a
							// snippet or a value, with no temporary, so no variable name is
							// recorded for them.
							if (CodeUserData.IsMarkedReference(expression.Type) && fEnumReplacer != null)
							{
								placeHolder.AddSnippet(expression.Name, GetCStringForEnum(expression.Type, Convert.ToInt32(enumPairs.Value)));
							}
							else
								placeHolder.AddValue(expression.Name, enumPairs.Value);
						}
					}
					else
					{
                        // A called step uses the constant directly. The (int) unbox here needs a
                        // boxed int, whereas the inlined path converts with Convert.ToInt32.
                        if (CodeUserData.IsMarkedReference(expression.Type) && fEnumReplacer != null)
                            exp = new CodeSnippetExpression(GetCStringForEnum(expression.Type, (int)enumPairs.Value));
                        else
						    exp = new CodePrimitiveExpression(enumPairs.Value);
					}

					gotValue = true;
					break;
				}
			}
		}

		if (!gotValue && template.Links != null)
		{
			foreach (ArgumentLink pairing in template.Links)
			{
				if (expression.Name.Equals(pairing.Name))
				{
					// Reads the variable already recorded for the linked step's parameter, so the
					// linked step must have been processed earlier in the same run method.
					CodeParameterDeclarationExpression linkedParamDecl = TemplateForParameterName((CodeMemberMethod)fTabMemberDeclarations[pairing.Template], pairing.LinkedName);
					String varNameToUse = globals.GetVariableName(pairing.Template, linkedParamDecl.Name);
					if (placeHolder != null)
					{
						// Types are compared by BaseType name only, so a difference in array rank
						// alone adds no cast.
						if (expression.Type.BaseType.Equals(linkedParamDecl.Type.BaseType))
						{
							placeHolder.AddVariable(expression.Name, varNameToUse);
						}
						else
						{
							// types are different, so put a cast
							placeHolder.AddCastVariable(expression.Name, varNameToUse, expression.Type);
						}
					}
					else
					{
						if (expression.Direction == FieldDirection.In)
						{
							CodeVariableReferenceExpression varRef = new CodeVariableReferenceExpression(varNameToUse);
							// When GetPosition on the parameter type is above 0, SetFlag marks the
							// reference; each reference built below repeats this test.
							if (CodeUserData.GetPosition(expression.Type) > 0)
								CodeUserData.SetFlag(varRef, true);

							if (expression.Type.BaseType.Equals(linkedParamDecl.Type.BaseType))
							{
								exp = varRef;
							}
							else
							{
								// types are different, so put a cast
								exp = new CodeCastExpression(expression.Type.BaseType, varRef);
							}
						}
						else
						{
							// has to be out or ref
							CodeVariableReferenceExpression varRef = new CodeVariableReferenceExpression(varNameToUse);
							if (CodeUserData.GetPosition(expression.Type) > 0)
							{
								CodeUserData.SetFlag(varRef, true);
							}
							else if (expression.Direction == FieldDirection.Ref)
							{
								// For Ref parameters, a temporary is looked up by the parameter
								// name, and the end position is set only if that temporary's type
								// has a positive position.
								TempVariableDeclaration outputVar = (TempVariableDeclaration)fPassThroughVariables[expression.Name];
								if (outputVar != null && CodeUserData.GetPosition(outputVar.GetDeclaration().Type) > 0)
								{
									CodeUserData.SetEndPosition(varRef, 1);
								}
							}

							exp = new CodeDirectionExpression(expression.Direction, varRef);
						}
					}
					varName = varNameToUse;
					gotValue = true;
					break;
				}
			}
		}

		// A recipe input matches on LinkedName and on the same StepDefinition instance, so an
		// input bound to another step with an equal name does not match.
		if (!gotValue && expression.Direction == FieldDirection.In && passInParameters != null)
		{
			foreach (RecipeParameter inputOption in passInParameters)
			{
				if (expression.Name == inputOption.LinkedName && inputOption.Template == template)
				{
					if (placeHolder != null)
					{
						placeHolder.AddVariable(expression.Name, inputOption.Name);
					}
					else
					{
						CodeVariableReferenceExpression varRef = new CodeVariableReferenceExpression(inputOption.Name);
						if (CodeUserData.GetPosition(expression.Type) > 0)
						{
							CodeUserData.SetFlag(varRef, true);
						}

						exp = new CodeDirectionExpression(FieldDirection.In, varRef);
					}

					gotValue = true;
					break;
				}
			}
		}

		// got to put the variable here before you escape out, since you don't do it above
		// this is in the case where the user creates a new parameter but he doesn't
		// link it to anything before running. In that case, we make the declaration of 
		// the variable and then exit
		if (!gotValue && expression.Direction == FieldDirection.Out)
		{
			TempVariableDeclaration outputVar = new TempVariableDeclaration(VariableToUseForTemplateParamName(expression.Name, existingParamNames, fInterface.Outputs, fInterface.Inputs), expression, null);
			fPassThroughVariables.Add(outputVar.GetDeclaration().Name, outputVar);

			varName = outputVar.GetDeclaration().Name;
			existingParamNames.Add(varName);

			// The new variable is declared in globalDecl and its name is reserved, so later links
			// and later renames see it.
			globalDecl.Statements.Add(outputVar.GetDeclaration());

			if (placeHolder != null)
			{
				placeHolder.AddVariable(expression.Name, varName);
			}
			else
			{
				CodeVariableReferenceExpression varRef = new CodeVariableReferenceExpression(varName);
				if (CodeUserData.GetPosition(expression.Type) > 0)
				{
					CodeUserData.SetFlag(varRef, true);
				}

				exp = new CodeDirectionExpression(FieldDirection.Out, varRef);
			}

			gotValue = true;
		}

		// In or Ref parameters that have no argument, link or matching input end here.
		if (!gotValue)
			throw new RecipeProcessorException(LiteralStrings.ConditionString("RPPI_NoMatch"), expression.Name, template.Name);

		// Hashtable.Add throws if the same parameter of the same step is recorded twice. varName
		// is null for constants substituted directly.
		globals.AddVariableName(template, expression.Name, varName);

		return exp;
	}

	/// <summary>
	/// Invokes, through reflection, the first public static method that GetMethods returns on the
	/// replacer type, passing the enum type's BaseType name and the integer value. It returns the
	/// result as a string, or null when the result is not a string.
	/// </summary>
	string GetCStringForEnum(CodeTypeReference enumBase, int index)
	{
		Type enumReplaceType = fEnumReplacer as Type;

		System.Reflection.MethodInfo[] methods = enumReplaceType.GetMethods(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);

		Object[] parameters = new Object[2];
		parameters[0] = enumBase.BaseType.ToString();
		parameters[1] = index;
		Object returnObj = enumReplaceType.InvokeMember(methods[0].Name, System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public, null, null, parameters);
		return (returnObj as String);
	}

	//---------------------------------------------------------------------------

	class ScopedNameTable
	{
        private Hashtable membersHash;
	
        public ScopedNameTable()
        {
            membersHash = new Hashtable();
        }
	
        public void AddVariableName(StepDefinition template, string paramName, string newMemeberName)
        {
            if (!membersHash.ContainsKey(template))
                membersHash.Add(template, new Hashtable());

            Hashtable parameters = (Hashtable)membersHash[template];
            // Throws ArgumentException if the parameter is already recorded for that step.
            parameters.Add(paramName, newMemeberName);
        }

        public string GetVariableName(StepDefinition template, string paramName)
        {
            // An unknown step gives a null inner table and a NullReferenceException; an unknown
            // parameter gives null.
            Hashtable membersTable = (Hashtable)membersHash[template];
            return (string)membersTable[paramName];
        }
	}

	/// <summary>
	/// For an Out parameter whose position level is above 0, declares the variable one level lower;
	/// for example, level 2 becomes level 1. Such variables start as null, Out variables at level 0
	/// have no initializer, and In variables use the given initializer.
	/// </summary>
	class TempVariableDeclaration
	{
		private CodeVariableDeclarationStatement varStatement;

		public TempVariableDeclaration(string varName, CodeParameterDeclarationExpression paramDecl, CodeExpression initializer)
		{
			// create the var decl statement
			CodeTypeReference type = paramDecl.Type;
			if (paramDecl.Direction == FieldDirection.Out)
			{
				int indirectLevel = CodeUserData.GetPosition(type);
				if (indirectLevel > 0)
				{
					// we need to deref.
					if (type.ArrayRank > 0)
						throw new RecipeProcessorException(LiteralStrings.ConditionString("RPPI_RefToArray"));

					// A new CodeTypeReference keeps only BaseType, so the parameter's own type
					// object is left unchanged when its level is lowered.
					type = new CodeTypeReference(type.BaseType);
					CodeUserData.SetPosition(type, indirectLevel - 1);
				}
			}

			varStatement = new CodeVariableDeclarationStatement(type, varName);
			if (paramDecl.Direction == FieldDirection.Out)
			{
				if (CodeUserData.GetPosition(paramDecl.Type) > 0)
				{
					// we have a pointer to a dereference level 0 type
					// so initialize to null;
					varStatement.InitExpression = new CodePrimitiveExpression(null);
				}
			}
			else
			{
				// in parameter
				varStatement.InitExpression = initializer;
			}
		}

		public CodeVariableDeclarationStatement GetDeclaration()
		{
			return varStatement;
		}
	}

	/// <summary>
	/// A typed wrapper over CollectionBase's list. ContainsStep compares by reference, because
	/// StepDefinition does not override Equals.
	/// </summary>
	class StepCollection : CollectionBase
	{
		public StepCollection()
		{
		}

		public void AddStep(StepDefinition step)
		{
			List.Add(step);
		}

		public bool ContainsStep(StepDefinition step)
		{
			return List.Contains(step);
		}
	}

	/// <summary>
	/// Field order and types must match the native struct exactly, because GetInterface reads it
	/// through a raw pointer with the default sequential layout. The counts are element counts of
	/// the arrays that the pointers address.
	/// </summary>
	[CLSCompliant(false)]
	internal struct NativeRecipeHeader
	{
		public uint Reserved;
		public IntPtr StepsPointer;
		public IntPtr OutputsPointer;
		public IntPtr InputsPointer;
		public uint StepCount;
		public uint OutputCount;
		public uint InputCount;
	}

	[CLSCompliant(false)]
	internal struct NativeRecipeParameter
	{
		public uint Reserved;
		public IntPtr NamePointer;
		public IntPtr LinkedNamePointer;
		/// <summary>
		/// An index into Recipe.Steps, which follows the native step array order.
		/// </summary>
		public uint StepIndex;
	}

	[CLSCompliant(false)]
	internal struct NativeStep
	{
		/// <summary>
		/// ArgumentsPointer and LinksPointer address ArgumentCount NativeArgument elements and
		/// LinkCount NativeLink elements.
		/// </summary>
		public uint Reserved;
		public IntPtr LibraryNamePointer;
		public IntPtr NamePointer;
		public IntPtr ArgumentsPointer;
		public IntPtr LinksPointer;
		public uint ArgumentCount;
		public uint LinkCount;
	}

	[CLSCompliant(false)]
	internal struct NativeArgument
	{
		public uint Reserved;
		public IntPtr NamePointer;
		/// <summary>
		/// Points to a native VARIANT that Marshal.GetObjectForNativeVariant reads.
		/// </summary>
		public IntPtr ValuePointer;
	}

	[CLSCompliant(false)]
	internal struct NativeLink
	{
		public uint Reserved;
		public IntPtr LinkedNamePointer;
		/// <summary>
		/// Signed here, unlike NativeRecipeParameter.StepIndex, and placed between the two
		/// pointers, so the native struct must use this same field order.
		/// </summary>
		public int StepIndex;
		public IntPtr NamePointer;
	}
}	
