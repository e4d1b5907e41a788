/*
 * Attaches side data to CodeDom objects through their UserData dictionaries and reads it back,
 * with one static setter and getter per kind of value, each pair sharing a key taken from
 * LiteralStrings.a. Setters that replace a value first remove any existing entry, because
 * IDictionary.Add throws on a key that is already present. Getters check that the key exists and
 * that the stored object has the expected type, and otherwise return a default of 0, false or
 * null. GetTimestamp is the only getter that casts without a type check. Each CodeDom node carries
 * its own entries, so values set on one node never show up on another.
 */
using System;
using System.CodeDom;
using System.Collections.Specialized;

internal partial class CodeUserData
{
	/// <summary>
	/// The private constructor keeps the class from being instantiated, so it is used only through
	/// its static members.
	/// </summary>
	private CodeUserData()
	{
	}

	/// <summary>
	/// Stores the metadata under its key and replaces any earlier entry; a null metadata is stored
	/// as is rather than clearing the entry.
	/// </summary>
	public static void SetTypeMetadata(CodeTypeReference reference, TypeMetadata metadata)
	{
		if(reference.UserData.Contains(LiteralStrings.a("342?(3.;49?\u000E#*?")) == true)
			reference.UserData.Remove(LiteralStrings.a("342?(3.;49?\u000E#*?"));
        reference.UserData.Add(LiteralStrings.a("342?(3.;49?\u000E#*?"), metadata);
	}

	/// <summary>
	/// Only positive indexes are stored, so passing 0 or a negative number just clears the entry,
	/// and GetPosition then reports 0.
	/// </summary>
	public static void SetPosition(CodeTypeReference reference, int index)
	{
        if(reference.UserData.Contains(LiteralStrings.a("3)\n534.?(")) == true)
            reference.UserData.Remove(LiteralStrings.a("3)\n534.?("));
		if(index > 0)
            reference.UserData.Add(LiteralStrings.a("3)\n534.?("), index);
	}

	/// <summary>
	/// Returns 0 when nothing is stored, when the entry is not an int, or when it is not positive,
	/// so 0 means no position and is never a stored value.
	/// </summary>
	public static int GetPosition(CodeTypeReference reference)
	{
		int theResult = 0;
		if(reference.UserData.Contains(LiteralStrings.a("3)\n534.?(")))
		{
			object theObject = reference.UserData[LiteralStrings.a("3)\n534.?(")];
			if(theObject is int)
			{
				int theIndex = (int) theObject;
				if(theIndex > 0)
				{
					theResult = theIndex;
				}
			}
		}
		return (theResult);
	}

    /// <summary>
    /// Same rule as the type-reference overload, with the same key but on the expression's own
    /// UserData: values of 0 or less clear the entry.
    /// </summary>
    public static void SetPosition(CodeExpression e, int index)
    {
        if (e.UserData.Contains(LiteralStrings.a("3)\n534.?(")) == true)
            e.UserData.Remove(LiteralStrings.a("3)\n534.?("));
        if (index > 0)
            e.UserData.Add(LiteralStrings.a("3)\n534.?("), index);
    }

    /// <summary>
    /// Falls back to 0 for absent, non-int or non-positive entries, exactly as the type-reference
    /// overload does.
    /// </summary>
    public static int GetPosition(CodeExpression e)
    {
        int theResult = 0;
        if (e.UserData.Contains(LiteralStrings.a("3)\n534.?(")))
        {
            object theObject = e.UserData[LiteralStrings.a("3)\n534.?(")];
            if (theObject is int)
            {
                int theIndex = (int)theObject;
                if (theIndex > 0)
                {
                    theResult = theIndex;
                }
            }
        }
        return (theResult);
    }

    /// <summary>
    /// Uses a key separate from the start position, so one expression can hold both; values of 0 or
    /// less clear the entry.
    /// </summary>
    public static void SetEndPosition(CodeExpression e, int number)
    {
        if (e.UserData.Contains(LiteralStrings.a(">?(?<\n534.?("))) 
            e.UserData.Remove(LiteralStrings.a(">?(?<\n534.?("));
        if (number > 0)
            e.UserData.Add(LiteralStrings.a(">?(?<\n534.?("), number);
    }
	
    /// <summary>
    /// Returns the stored end position or 0, by the same checks as GetPosition.
    /// </summary>
    public static int GetEndPosition(CodeExpression e)
    {
        int theResult = 0;
        if (e.UserData.Contains(LiteralStrings.a(">?(?<\n534.?("))) 
        {
            object theObject = e.UserData[LiteralStrings.a(">?(?<\n534.?(")];
            if (theObject is int)
            {
                int theNumber = (int)theObject;
                if (theNumber > 0)
                {
                    theResult = theNumber;
                }
            }
        }
        return (theResult);
    }

    /// <summary>
    /// Unlike the position setters, false is stored rather than clearing, so the entry exists after
    /// every call.
    /// </summary>
    public static void SetFlag(CodeExpression e, bool referenceOnly)
    {
        if (e.UserData.Contains(LiteralStrings.a("/)?\u001B>>(?))\u0015<")))
            e.UserData.Remove(LiteralStrings.a("/)?\u001B>>(?))\u0015<"));
        e.UserData.Add(LiteralStrings.a("/)?\u001B>>(?))\u0015<"), referenceOnly);
    }
	
    /// <summary>
    /// Returns false when no flag was set or the entry is not a bool, so an unset expression reads
    /// the same as one set to false.
    /// </summary>
    public static bool GetFlag(CodeExpression e)
    {
        bool theResult = false;
        if (e.UserData.Contains(LiteralStrings.a("/)?\u001B>>(?))\u0015<")))
        {
            object theObject = e.UserData[LiteralStrings.a("/)?\u001B>>(?))\u0015<")];
            if (theObject is bool)
            {
                theResult = (bool)theObject;
            }
        }
        return (theResult);
    }

    /// <summary>
    /// Null clears the entry; a name is stored whatever the reference's ArrayRank is at the time.
    /// </summary>
    public static void SetArrayTypeName(CodeTypeReference reference, string staticReference) 
    {
        if (reference.UserData.Contains(LiteralStrings.a("\u001E37k\t3 ?"))) 
            reference.UserData.Remove(LiteralStrings.a("\u001E37k\t3 ?"));
        if (staticReference != null) 
            reference.UserData.Add(LiteralStrings.a("\u001E37k\t3 ?"), staticReference);
    }
	
    /// <summary>
    /// The name is returned only while ArrayRank is above 0; a reference with ArrayRank 0 yields
    /// null even if a name was stored earlier.
    /// </summary>
    public static string GetArrayTypeName(CodeTypeReference reference) 
    {
        string theResult = null;
        if ((reference.ArrayRank > 0) && reference.UserData.Contains(LiteralStrings.a("\u001E37k\t3 ?"))) 
        {
            object theObject = reference.UserData[LiteralStrings.a("\u001E37k\t3 ?")];
            if (theObject is string) 
            {
                theResult = ((string) theObject);
            }
        }
        return theResult;
    }

    /// <summary>
    /// Works like SetArrayTypeName under a second key, so one reference can hold both names; null
    /// clears it.
    /// </summary>
    public static void SetMultiDimTypeName(CodeTypeReference reference, string temporaryReference) 
    {
        if (reference.UserData.Contains(LiteralStrings.a("\u001E37h\t3 ?")))
            reference.UserData.Remove(LiteralStrings.a("\u001E37h\t3 ?"));
        if (temporaryReference != null) 
            reference.UserData.Add(LiteralStrings.a("\u001E37h\t3 ?"), temporaryReference);
    }
	
    /// <summary>
    /// Requires ArrayRank above 1, so a rank-1 array reference yields null here while
    /// GetArrayTypeName can still return its name.
    /// </summary>
    public static string GetMultiDimTypeName(CodeTypeReference reference) 
    {
        string theResult = null;
        if ((reference.ArrayRank > 1) && (reference.UserData.Contains(LiteralStrings.a("\u001E37h\t3 ?")))) 
        {
            object theObject = reference.UserData[LiteralStrings.a("\u001E37h\t3 ?")];
            if (theObject is string) 
            {
                theResult = ((string) theObject);
            }
        }
        return theResult;
    }

    /// <summary>
    /// Presence-only marker: the entry's existence is the flag, and a repeated call changes nothing
    /// because the key is added only once.
    /// </summary>
    public static void MarkReference(CodeTypeReference reference) 
    {
        if (!reference.UserData.Contains(LiteralStrings.a(""))) 
            reference.UserData.Add(LiteralStrings.a(""), true);
    }
	
    /// <summary>
    /// True once MarkReference has run on this reference; the stored value itself is never read.
    /// </summary>
    public static bool IsMarkedReference(CodeTypeReference reference) 
    {
        return reference.UserData.Contains(LiteralStrings.a(""));
    }

    /// <summary>
    /// A second presence-only marker under its own key, added at most once.
    /// </summary>
    public static void MarkDeferred(CodeTypeReference reference)
    {
        if (reference.UserData.Contains(LiteralStrings.a("\u000E#*?\u0013)\u001E3)*5);86?")) == false) 
            reference.UserData.Add(LiteralStrings.a("\u000E#*?\u0013)\u001E3)*5);86?"), true);
    }
	
    public static bool IsDeferred(CodeTypeReference reference) 
    {
        return reference.UserData.Contains(LiteralStrings.a("\u000E#*?\u0013)\u001E3)*5);86?"));
    }

    /// <summary>
    /// Null removes any earlier base name instead of storing one.
    /// </summary>
    public static void SetBaseName(CodeBaseReferenceExpression expression, string baseName) 
    {
        if (expression.UserData.Contains(LiteralStrings.a("8;)?"))) 
            expression.UserData.Remove(LiteralStrings.a("8;)?"));
        if (baseName != null) 
            expression.UserData.Add(LiteralStrings.a("8;)?"), baseName);
    }

    /// <summary>
    /// Null when no base name is stored or the entry is not a string.
    /// </summary>
    public static string GetBaseName(CodeBaseReferenceExpression expression) 
    {
        string theResult = null;
        if (expression.UserData.Contains(LiteralStrings.a("8;)?"))) 
        {
            object theObject = expression.UserData[LiteralStrings.a("8;)?")];
            if (theObject is string) 
            {
                theResult = ((string) theObject);
            }
        }
        return theResult;
    }

    /// <summary>
    /// Same key and rules as the expression overload, applied to the constructor's own UserData.
    /// </summary>
    public static void SetBaseName(CodeConstructor constructor, String baseName) 
    {
        if (constructor.UserData.Contains(LiteralStrings.a("8;)?"))) 
            constructor.UserData.Remove(LiteralStrings.a("8;)?"));
        if (baseName != null) 
            constructor.UserData.Add(LiteralStrings.a("8;)?"), baseName);
    }

    public static String GetBaseName(CodeConstructor constructor) 
    {
        String theResult = null;
        if (constructor.UserData.Contains(LiteralStrings.a("8;)?"))) 
        {
            object theObject = constructor.UserData[LiteralStrings.a("8;)?")];
            if (theObject is String) 
            {
                theResult = ((String) theObject);
            }
        }
        return theResult;
    }

    /// <summary>
    /// Replaces any stored cast metadata; null is stored as is.
    /// </summary>
    public static void SetCastInfo(CodeCastExpression cast, CastMetadata metadata) 
    {
        if (cast.UserData.Contains(LiteralStrings.a("9;).\u0015*?(;.5("))) 
            cast.UserData.Remove(LiteralStrings.a("9;).\u0015*?(;.5("));
        cast.UserData.Add(LiteralStrings.a("9;).\u0015*?(;.5("), metadata);
    }

    /// <summary>
    /// Replaces any stored collection; a null collection is stored and later reads back as null.
    /// </summary>
    public static void SetInitializers(CodeVariableDeclarationStatement statement, CodeExpressionCollection initializers) 
    {
        if (statement.UserData.Contains(LiteralStrings.a("954).(/9.5(\u001B(=)\u00134\u000C;(\u001E?96")))
            statement.UserData.Remove(LiteralStrings.a("954).(/9.5(\u001B(=)\u00134\u000C;(\u001E?96"));
        statement.UserData.Add(LiteralStrings.a("954).(/9.5(\u001B(=)\u00134\u000C;(\u001E?96"), initializers);
    }

    /// <summary>
    /// Null when nothing is stored or the entry is another type.
    /// </summary>
    public static CodeExpressionCollection GetInitializers(CodeVariableDeclarationStatement statement)
    {
        CodeExpressionCollection theResult = null;
        if (statement.UserData.Contains(LiteralStrings.a("954).(/9.5(\u001B(=)\u00134\u000C;(\u001E?96"))) 
        {
            object theObject = statement.UserData[LiteralStrings.a("954).(/9.5(\u001B(=)\u00134\u000C;(\u001E?96")];
            if (theObject is CodeExpressionCollection) 
            {
                theResult = ((CodeExpressionCollection) theObject);
            }
        }
        return theResult;
    }

    /// <summary>
    /// Replaces the compile unit's import list; null is stored as is and later reads back as null.
    /// </summary>
    public static void SetImports(CodeCompileUnit unit, StringCollection imports) 
    {
        if (unit.UserData.Contains(LiteralStrings.a("\u0013496/>?"))) 
            unit.UserData.Remove(LiteralStrings.a("\u0013496/>?"));
        unit.UserData.Add(LiteralStrings.a("\u0013496/>?"), imports);
    }

    public static StringCollection GetImports(CodeCompileUnit unit) 
    {
        StringCollection theResult = null;
        if (unit.UserData.Contains(LiteralStrings.a("\u0013496/>?")))
        {
            object theObject = unit.UserData[LiteralStrings.a("\u0013496/>?")];
            if (theObject is StringCollection) 
            {
                theResult = ((StringCollection) theObject);
            }
        }
        return theResult;
    }

    /// <summary>
    /// Stores the metadata only when the method name equals the literal from LiteralStrings.a, the
    /// call has a target object and it has no parameters; in any other case nothing is stored and
    /// an earlier entry stays.
    /// </summary>
    public static void SetInvokeInfo(CodeMethodInvokeExpression invoke, InvokeMetadata info) 
    {
        if (invoke.Method.MethodName.Equals(LiteralStrings.a("\u001E3)*5)?")) &&
            invoke.Method.TargetObject != null) 
        {
            if (invoke.Parameters == null || invoke.Parameters.Count == 0) 
            {
                if (invoke.UserData.Contains(LiteralStrings.a(">3)*5)?\u001954,?()354"))) 
                {
                    invoke.UserData.Remove(LiteralStrings.a(">3)*5)?\u001954,?()354"));
                }
                invoke.UserData.Add(LiteralStrings.a(">3)*5)?\u001954,?()354"), info);
            }
        }
    }
    
    /// <summary>
    /// Replaces any stored timestamp for this invocation.
    /// </summary>
    public static void SetTimestamp(CodeMethodInvokeExpression invoke, DateTime timestamp)
    {
        if (invoke.UserData.Contains(LiteralStrings.a(">;.?\u000E37?\u001343.3;63 ?(")) == true) 
        {
            invoke.UserData.Remove(LiteralStrings.a(">;.?\u000E37?\u001343.3;63 ?("));
        }
        invoke.UserData.Add(LiteralStrings.a(">;.?\u000E37?\u001343.3;63 ?("), timestamp);
    }

    /// <summary>
    /// Try-style read that returns true with the stored value. An entry of another type under this
    /// key throws InvalidCastException, since the cast is unchecked.
    /// </summary>
    public static bool GetTimestamp(CodeMethodInvokeExpression invoke, out DateTime timestamp) 
    {
        if (invoke.UserData.Contains(LiteralStrings.a(">;.?\u000E37?\u001343.3;63 ?(")) == true) 
        {
            timestamp = ((DateTime) invoke.UserData[LiteralStrings.a(">;.?\u000E37?\u001343.3;63 ?(")]);
            return (true);
        }
        // The out parameter must be assigned on every path, so the false case still supplies the
        // current time; the return value tells whether it was stored.
        timestamp = DateTime.Now;
        return (false);
    }
}
