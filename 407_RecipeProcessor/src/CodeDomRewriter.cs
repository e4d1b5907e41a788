/*
 * Produces renamed copies of CodeDOM statement trees. CopyStatements passes each statement to
 * RewriteStatement, which rebuilds conditions, loops, returns, try blocks, throws, assignments,
 * expression statements and local declarations, recursing into nested blocks and sending each
 * expression through RewriteExpression. Declared locals and catch variables get the prefix and
 * suffix wrapped around their names. The variable table is filled beforehand by the Add methods
 * and maps a name to the expression that replaces it; LookupVariable reads it.
 */
using System;
using System.Data;
using System.Collections;
using System.CodeDom;

internal partial class CodeDomRewriter
{
	

	/// <summary>
	/// Both affixes start as null; C# concatenation treats null as empty, so names stay unchanged
	/// until SetPrefix or SetSuffix is called.
	/// </summary>
	private string prefix ;
	private string suffix;		
	/// <summary>
	/// Keys are variable names and values are CodeExpression replacements; each name holds one
	/// entry.
	/// </summary>
	private Hashtable variableTable;
	
	public CodeDomRewriter()
	{			
		variableTable = new Hashtable();
	}
	public string GetPrefix()
	{
		return prefix;
	}
	public void SetPrefix(string _prefix)
	{
		this.prefix=_prefix;
	}
	public string GetSuffix()
	{
		return suffix;
	}
	public void SetSuffix(string _suffix)
	{
		this.suffix=_suffix;
	}
	public void AddVariable(string variableName,string replaceName)
	{
		// Removing any existing entry before adding makes the last registration for a name win
		// instead of Add throwing on a duplicate key.
		if(variableTable.ContainsKey(variableName))
		{
			variableTable.Remove(variableName);
		}                                                          
		variableTable.Add(variableName,new CodeVariableReferenceExpression(replaceName));			
	}

	public void AddCastVariable(string variableName,string replaceName,CodeTypeReference codeTypeReference)
	{
		if(variableTable.ContainsKey(variableName))
		{
			variableTable.Remove(variableName);
		}                                                          
		// The cast is built from the BaseType string of the reference alone, wrapped around a
		// reference to replaceName.
		variableTable.Add(variableName,new CodeCastExpression(codeTypeReference.BaseType,new CodeVariableReferenceExpression(replaceName)));			
	}
	public void AddValue(string variableName,object value)
	{
		if(variableTable.ContainsKey(variableName))
		{
			variableTable.Remove(variableName);
		}                                
		// A null value throws NullReferenceException, because IsPrimitiveArray calls GetType on
		// it.
		variableTable.Add(variableName,CreateValueExpression(value));
	}

	public void AddSnippet(string variableName,string expression)
	{
		if(variableTable.ContainsKey(variableName))
		{
			variableTable.Remove(variableName);
		}                       
		variableTable.Add(variableName,new CodeSnippetExpression(expression));
	}

	/// <summary>
	/// Names not in the table become argument references under their own name; a variable-reference
	/// entry is handed out as a fresh copy, while any other kind of entry is returned as the same
	/// shared instance.
	/// </summary>
	private CodeExpression LookupVariable(string variableName)
	{
		if(variableTable.ContainsKey(variableName))
		{
			CodeExpression current=(CodeExpression)variableTable[variableName];
			if(current is CodeVariableReferenceExpression)
			{
				return new CodeVariableReferenceExpression(((CodeVariableReferenceExpression)current).VariableName);
			}
			else
			{
				return current;
			}
		}
		else
		{
			return new CodeArgumentReferenceExpression(variableName);
		}
	}

	public static bool HasNamedAttribute(CodeMemberMethod npc)
	{
		foreach (CodeAttributeDeclaration codeAttributeDeclaration in npc.CustomAttributes)
		{
			// The match is an exact, case-sensitive string comparison against g.seq; a method with
			// no custom attributes returns false.
			if(codeAttributeDeclaration.Name==g.seq)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// we use it to add prefix and suffix to variable name, for make our unit local
	/// </summary>
	/// <param name="cs"></param>
	/// <returns></returns>
	public CodeStatementCollection CopyStatements(CodeStatementCollection cs)
	{
		// Statements keep their input order; the input collection is left untouched and a new
		// collection is built.
		CodeStatementCollection result=new CodeStatementCollection();
		foreach (CodeStatement statement in cs)
		{
			result.Add(this.RewriteStatement(statement));
		}		
		return result;
	}  
	/// <summary>
	/// use to add prefix and suffix to variable name, for make our unit local
	/// </summary>
	/// <returns></returns>
	private CodeStatement RewriteStatement(CodeStatement s)
	{						
		//if it is a condiction		
		if(s is CodeConditionStatement)
		{
			CodeConditionStatement cds=s as CodeConditionStatement;
			//add prefix and suffix
			CodeConditionStatement result=new CodeConditionStatement();
			// Both branches are copied recursively, so nested conditions and loops are rewritten
			// to any depth.
			result.Condition=this.RewriteExpression(cds.Condition);
			result.TrueStatements.AddRange(this.CopyStatements(cds.TrueStatements));
			result.FalseStatements.AddRange(this.CopyStatements(cds.FalseStatements));
			return result;
		}
		else 			
		//if it is a code loop
		if(s is CodeIterationStatement)
		{
			CodeIterationStatement cis=s as CodeIterationStatement;
			CodeIterationStatement result=new CodeIterationStatement();
			// A loop without an init or increment statement passes null here; null matches none of
			// the type tests, so it falls through to the final return and stays null.
			result.InitStatement=this.RewriteStatement(cis.InitStatement);			
			result.TestExpression=this.RewriteExpression(cis.TestExpression);			
			result.IncrementStatement=this.RewriteStatement(cis.IncrementStatement);
			result.Statements.AddRange(this.CopyStatements(cis.Statements));
			return result;
		}
		else 			
			//if it is a return statement
		if (s is CodeMethodReturnStatement)
		{
			CodeMethodReturnStatement cmrs=s as CodeMethodReturnStatement;
			return new CodeMethodReturnStatement(this.RewriteExpression(cmrs.Expression));
		}
		else 			
		if (s is CodeTryCatchFinallyStatement)
		{
			CodeTryCatchFinallyStatement ctcfs=s as CodeTryCatchFinallyStatement;
			CodeTryCatchFinallyStatement result=new CodeTryCatchFinallyStatement();
			result.TryStatements.AddRange(this.CopyStatements(ctcfs.TryStatements));
			result.FinallyStatements.AddRange(this.CopyStatements(ctcfs.FinallyStatements));
			foreach(CodeCatchClause cc in ctcfs.CatchClauses)
			{
				// With prefix "u1_" and an empty suffix, a catch variable named ex becomes u1_ex,
				// matching the renaming of declared locals.
				CodeCatchClause newClause=new CodeCatchClause(this.prefix+cc.LocalName+this.suffix,cc.CatchExceptionType);
				newClause.Statements.AddRange(this.CopyStatements(cc.Statements));
				result.CatchClauses.Add(newClause);
			}
			return result;
		}
		else 
		if (s is CodeThrowExceptionStatement)
		{
			CodeThrowExceptionStatement cts =s as CodeThrowExceptionStatement;
			return new CodeThrowExceptionStatement(this.RewriteExpression(cts.ToThrow));
		}
		else
		if(s is CodeCommentStatement)
		{
			// Comments are returned as the same instance, so the copy and the source share that
			// statement object.
			return s;
		}else
		if(s is CodeAssignStatement)
		{
			CodeAssignStatement cas=s as CodeAssignStatement;
			return new CodeAssignStatement(this.RewriteExpression(cas.Left),this.RewriteExpression(cas.Right));				
		}else
		if(s is CodeExpressionStatement)
		{
			CodeExpressionStatement ces = s as CodeExpressionStatement;
			return new CodeExpressionStatement(this.RewriteExpression(ces.Expression));
		}			
		else
		if(s is CodeVariableDeclarationStatement)
		{
			CodeVariableDeclarationStatement cvds=s as CodeVariableDeclarationStatement;
			// With prefix "u1_", suffix "_x" and name count, the declaration becomes u1_count_x;
			// the type is reused and only the initializer is rewritten.
			return new CodeVariableDeclarationStatement(cvds.Type,prefix+cvds.Name+suffix,this.RewriteExpression(cvds.InitExpression));
		}
		// Any statement kind not tested above yields null rather than a copy.
		return null;	
	}

	private CodeExpression RewriteExpression(CodeExpression ce)
	{
		CodeExpression result=this.TranslateExpression(ce);
		// A flag kept by CodeUserData on the source expression is carried over to the translated
		// one, and only when translation produced a result.
		if(result!=null && CodeUserData.GetFlag(ce))
		{
			CodeUserData.SetFlag(result, true);
		}
		return result;
	}


	public bool IsPrimitiveArray(object variableValue)
	{
		Type type = variableValue.GetType();

		// Only single-dimension arrays of primitive elements qualify, so int[] passes while int[,]
		// and string[] do not.
		return ( type.IsArray && type.GetElementType().IsPrimitive && type.GetArrayRank( )==1);
	}

	public CodeExpression ToArrayExpression(object variableValue)
	{
		Array variableArray = ((Array)variableValue);
		int count=variableArray.GetLength(0);
		CodePrimitiveExpression[] initializersExpression = new CodePrimitiveExpression[count];
		for (int i=0;i<count;i++)
		{
			// One CodePrimitiveExpression is built per element, in index order, and the value's
			// runtime array type is passed as the create type.
			initializersExpression[i]=new CodePrimitiveExpression(variableArray.GetValue(i));
		}
		return new CodeArrayCreateExpression(variableValue.GetType(),initializersExpression);
	}

	private CodeExpression CreateDateTimeExpression(object u)
	{
		//this is to handle date type
		CodeTypeReferenceExpression methodObj= new CodeTypeReferenceExpression(typeof(System.DateTime));
		CodeMethodReferenceExpression method = new CodeMethodReferenceExpression(methodObj,g.stp);
		// The DateTime is written as its ToString() text, which uses the current culture, and
		// becomes the single argument of a static DateTime method named by g.stp.
		CodePrimitiveExpression param = new CodePrimitiveExpression(((System.DateTime)u).ToString());
		CodeMethodInvokeExpression toReturn = new CodeMethodInvokeExpression(method,new CodeExpression[]{param});
		// The exact DateTime is also attached to the call through CodeUserData.
		CodeUserData.SetTimestamp(toReturn, (System.DateTime)u);
		return toReturn;
	}
	private CodeExpression CreateValueExpression(object u)
	{
		// Primitive arrays are tested first, then DateTime; every other value, including strings,
		// becomes a plain primitive expression.
		if(this.IsPrimitiveArray(u))
		{
			return this.ToArrayExpression(u);
		}
		else if(u is System.DateTime)
		{
			return this.CreateDateTimeExpression(u); 
		}
		return new CodePrimitiveExpression(u);
	}
}
