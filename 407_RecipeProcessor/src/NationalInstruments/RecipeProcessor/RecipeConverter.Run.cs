using System.CodeDom;
using System.Collections.Specialized;

/// <summary>
/// The converter's compile unit, run method and step numbering, which CSIntfProc.cs calls and no file of the tree holds.
/// </summary>
partial class RecipeConverter
{
	CodeCompileUnit CreateCompileUnit()
	{
		CodeCompileUnit unit = new CodeCompileUnit();
		unit.Namespaces.Add(Create());
		return unit;
	}

	//---------------------------------------------------------------------------
	// Numbers each step among the steps of its template (1, 2, ...), so that an
	// inlined template used again gets its own names (TemplateIdForEnums)
	//---------------------------------------------------------------------------
	void PrepareTemplates()
	{
		for (int n = 0; n < fInterface.Steps.Length; n++)
		{
			uint count = 1;
			for (int earlier = 0; earlier < n; earlier++)
			{
				if (TemplateEquals(fInterface.Steps[earlier], fInterface.Steps[n]))
					count++;
			}
			fMethodTemplateCountMap.Add(fInterface.Steps[n], count);
		}
	}

	//---------------------------------------------------------------------------
	// The run method: the recipe's inputs as its parameters, the steps in their
	// order (a call, or the template's statements where it is inlined), then the
	// recipe's outputs as out parameters
	//---------------------------------------------------------------------------
	CodeMemberMethod CodeRun()
	{
		CodeMemberMethod run = new CodeMemberMethod();
		run.Name = fCodeGen.RunMethodName;
		run.Attributes = MemberAttributes.Public | MemberAttributes.Final;

		ScopedNameTable globals = new ScopedNameTable();
		StringCollection existingParamNames = new StringCollection();

		// the tree names no other place for the copies of the pass-through steps' calls
		CodeStatementCollection passThroughStatements = new CodeStatementCollection();

		foreach (RecipeParameter input in fInterface.Inputs)
			CreateInputParameter(input, run, globals);

		foreach (StepDefinition step in fInterface.Steps)
			GenerateCallBody(step, run, globals, existingParamNames, fInterface.Inputs, passThroughStatements);

		foreach (RecipeParameter output in fInterface.Outputs)
			CreateOutputParameter(output, run, globals);

		return run;
	}
}
