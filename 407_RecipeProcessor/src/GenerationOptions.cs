internal partial class GenerationOptions
{
	private string namespaceName;
	private string className;
	private string runMethodName;

	/// <summary>
	/// Sets defaults: CSharp and three names from LiteralStrings.ConditionString.
	/// GenerateCompileUnit replaces all three names right after construction, and replaces the
	/// language only for codes 0 to 2.
	/// </summary>
	public GenerationOptions()
	{
		language = ParseCallback.CSharp;
		namespaceName = LiteralStrings.ConditionString("\t;7*6?\u0014;7?)*;9?");
		className = LiteralStrings.ConditionString("\t;7*6?\u00196;))");
		runMethodName = LiteralStrings.ConditionString("\u0008/4");
	}

	/// <summary>
	/// HookUpTemplates reads this to set the parser's mode before any library is parsed.
	/// </summary>
	public ParseCallback Language
	{
		get { return language; }
		set { language = value; }
	}

	public string GeneratedNamespace
	{
		get { return namespaceName; }
		set { namespaceName = value; }
	}

	public string ClassName
	{
		get { return className; }
		set { className = value; }
	}

	public string RunMethodName
	{
		get { return runMethodName; }
		set { runMethodName = value; }
	}
}
