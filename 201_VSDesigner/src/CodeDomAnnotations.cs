/*
 * Stores and reads extra annotations on CodeDOM objects through their UserData dictionaries,
 * mostly under encoded keys and one plain key. Setters remove any existing entry before adding,
 * because adding a key that is already present would throw. Several setters also drop the entry
 * for non-positive or null values, so the matching getter falls back to its default. Most getters
 * check both presence and runtime type before casting, and return 0, false or null otherwise. The
 * size key is used on both type references and expressions, and another key on both base
 * references and constructors; the values stay apart only because they live on different objects.
 */
using System;
using System.CodeDom;
using System.Collections.Specialized ;
using System.Drawing;
using EnvDTE;
using Microsoft.VisualStudio.VCProjectEngine;
using Microsoft.Win32 ;
using VSLangProj;

/// <summary>
/// This partial class adds a few utilities methods to add and retrieve specific member properties.
/// </summary>
internal partial class CodeDomAnnotations
{
	/// <summary>
	/// Private, so the class is never instantiated and is used only through its static helpers.
	/// </summary>
	private CodeDomAnnotations()
	{
	}

#region CodeTypeReference.UserData
	/// <summary>
	/// Replaces any previous tag; unlike the size setters, the tag is stored whatever its value.
	/// </summary>
	public static void SetTypeReferenceTag(CodeTypeReference type, TypeReferenceTag tag)
	{
		if( type.UserData.Contains(StringDecoder.Decode("342?(3.;49?\u000E#*?")) )
		{
			type.UserData.Remove(StringDecoder.Decode("342?(3.;49?\u000E#*?"));
		}
		type.UserData.Add(StringDecoder.Decode("342?(3.;49?\u000E#*?"), tag);
	}

	/// <summary>
	/// Clears the stored size first and stores the new one only when it is positive, so 0 or a
	/// negative number erases the annotation. Example: size 4 stores 4; a later call with -1 leaves
	/// no entry, and GetTypeReferenceSize then returns 0.
	/// </summary>
	public static void SetTypeReferenceSize(CodeTypeReference type, int size)
	{
		if( type.UserData.Contains(StringDecoder.Decode("3)\n534.?(")) )
		{
			type.UserData.Remove(StringDecoder.Decode("3)\n534.?("));
		}
		if( size > 0)
		{
			type.UserData.Add(StringDecoder.Decode("3)\n534.?("), size);
		}
	}

	/// <summary>
	/// Returns the stored size only if the entry exists, is a boxed int and is above zero; in every
	/// other case it returns 0, so 0 means no size.
	/// </summary>
	public static int GetTypeReferenceSize(CodeTypeReference type)
	{
		int arraySize = 0;
		if( type.UserData.Contains(StringDecoder.Decode("3)\n534.?(")) )
		{
			object vArraySize = type.UserData[StringDecoder.Decode("3)\n534.?(")];
			if( vArraySize is int)
			{
				int size = (int)vArraySize;
				if( size > 0)
				{
					arraySize = size;
				}
			}
		}
		return arraySize;	
	}
#endregion

#region CodeExpression.UserData
	#region Size 
	/// <summary>
	/// Uses the same key as the type reference size but on the expression's own UserData, so the
	/// two never collide; a value of 0 or less removes the entry.
	/// </summary>
	public static void SetExpressionSize(CodeExpression expression, int value)
	{
		if( expression.UserData.Contains(StringDecoder.Decode("3)\n534.?(")) )
		{
			expression.UserData.Remove(StringDecoder.Decode("3)\n534.?("));
		}
		if( value > 0 )
		{
			expression.UserData.Add(StringDecoder.Decode("3)\n534.?("), value);
		}
	}

	/// <summary>
	/// Returns 0 when the entry is absent, is not an int or is not positive; otherwise it returns
	/// the stored value, for example 7 after SetExpressionSize(e, 7).
	/// </summary>
	public static int GetExpressionSize(CodeExpression expression)
	{
		int arraySize = 0;
		if( expression.UserData.Contains(StringDecoder.Decode("3)\n534.?(")) )
		{
			object vArraySize  = expression.UserData[StringDecoder.Decode("3)\n534.?(")];
			if( vArraySize is int)
			{
				int size = (int)vArraySize;
				if( size > 0)
				{
					arraySize = size;
				}
			}
		}
		return arraySize;
	}
	#endregion

	#region Width
	/// <summary>
	/// Uses a key separate from the size key, so one expression can carry both a size and a width;
	/// non-positive values remove the entry.
	/// </summary>
	public static void SetExpressionWidth(CodeExpression expression, int value)
	{
		if( expression.UserData.Contains(StringDecoder.Decode(">?(?<\n534.?(")) )
		{
			expression.UserData.Remove(StringDecoder.Decode(">?(?<\n534.?("));
		}
		if( value > 0 )
		{
			expression.UserData.Add(StringDecoder.Decode(">?(?<\n534.?("), value);
		}
	}

	/// <summary>
	/// Follows GetExpressionSize for the width key, returning 0 for missing, non-int or
	/// non-positive entries.
	/// </summary>
	public static int GetExpressionWidth(CodeExpression expression)
	{
		int indexerSize = 0;
		if( expression.UserData.Contains(StringDecoder.Decode(">?(?<\n534.?(")) )
		{
			object vIndexerSize  = expression.UserData[StringDecoder.Decode(">?(?<\n534.?(")];
			if( vIndexerSize is int)
			{
				int size = (int)vIndexerSize;
				if( size > 0)
				{
					indexerSize = size;
				}
			}
		}
		return indexerSize;
	}
	#endregion

	#region Flag
	/// <summary>
	/// Stores false as well as true, so an entry exists after any call; the getter cannot tell a
	/// stored false from a missing entry.
	/// </summary>
	public static void SetExpressionFlag(CodeExpression expression, bool value)
	{
		if( expression.UserData.Contains(StringDecoder.Decode("/)?\u001B>>(?))\u0015<")) )
		{
			expression.UserData.Remove(StringDecoder.Decode("/)?\u001B>>(?))\u0015<"));
		}
		expression.UserData.Add(StringDecoder.Decode("/)?\u001B>>(?))\u0015<"), value);
	}

	/// <summary>
	/// Defaults to false when nothing is stored or the stored value is not a bool.
	/// </summary>
	public static bool GetExpressionFlag(CodeExpression expression)
	{
		bool nestedArray = false;
		if( expression.UserData.Contains(StringDecoder.Decode("/)?\u001B>>(?))\u0015<")) )
		{
			object vNestedArray = expression.UserData[StringDecoder.Decode("/)?\u001B>>(?))\u0015<")];
			if( vNestedArray is bool)
			{
				nestedArray = (bool)vNestedArray;
			}
		}
		return nestedArray;
	}
	#endregion

#endregion

#region CodeTypeReference.UserData - ArrayTypeName
	/// <summary>
	/// A null string removes the annotation instead of storing null.
	/// </summary>
	public static void SetArrayTypeName(CodeTypeReference type, string extents)
	{
		if( type.UserData.Contains(StringDecoder.Decode("\u001E37k\t3 ?")) )
		{
			type.UserData.Remove(StringDecoder.Decode("\u001E37k\t3 ?"));
		}
		if(extents != null)
		{
			type.UserData.Add(StringDecoder.Decode("\u001E37k\t3 ?"), extents);
		}
	}

	/// <summary>
	/// Reads the value only when the reference is an array (ArrayRank above 0); on a non-array
	/// reference, a stored string is ignored and null is returned.
	/// </summary>
	public static string GetArrayTypeName(CodeTypeReference type)
	{
		string extents = null;
		if( type.ArrayRank > 0 && type.UserData.Contains(StringDecoder.Decode("\u001E37k\t3 ?")) )
		{
			object vExtents = type.UserData[StringDecoder.Decode("\u001E37k\t3 ?")];
			if( vExtents is string)
			{
				extents = (string)vExtents;
			}
		}
		return extents;
	}
#endregion

#region CodeTypeReference.UserData - MultiDimTypeName
	/// <summary>
	/// Uses the same store-or-remove pattern as SetArrayTypeName under a different key, so one
	/// reference can keep both strings.
	/// </summary>
	public static void SetMultiDimTypeName(CodeTypeReference type, string indices)
	{
		if( type.UserData.Contains(StringDecoder.Decode("\u001E37h\t3 ?")) )
		{
			type.UserData.Remove(StringDecoder.Decode("\u001E37h\t3 ?"));
		}
		if(indices != null)
		{
			type.UserData.Add(StringDecoder.Decode("\u001E37h\t3 ?"), indices);
		}
	}

	/// <summary>
	/// Requires an ArrayRank of at least 2. Example: a rank-2 reference returns its stored string,
	/// while a rank-1 reference returns null even though the string is still stored.
	/// </summary>
	public static string GetMultiDimTypeName(CodeTypeReference type)
	{
		string indices = null;
		if( type.ArrayRank > 1 && type.UserData.Contains(StringDecoder.Decode("\u001E37h\t3 ?")) )
		{
			object vIndices = type.UserData[StringDecoder.Decode("\u001E37h\t3 ?")];
			if( vIndices is string)
			{
				indices = (string)vIndices;
			}
		}
		return indices;
	}
#endregion

#region CodeTypeReference.UserData - Mark

	/// <summary>
	/// Adds the plain key only if it is missing, so repeated calls change nothing; the presence of
	/// the key is the mark, and the stored true is never read here.
	/// </summary>
	public static void MarkTypeReference(CodeTypeReference type)
	{
		if( !type.UserData.Contains("IntPtr32Bit") )
		{
			type.UserData.Add("IntPtr32Bit", true);
		}
	}

	/// <summary>
	/// Checks presence only, so any value under this key counts as marked.
	/// </summary>
	public static bool HasTypeReferenceMark(CodeTypeReference type)
	{
		return type.UserData.Contains("IntPtr32Bit");
	}
#endregion

	#region CodeTypeReference.UserData - Flag

	/// <summary>
	/// Uses the same mark-once pattern as MarkTypeReference, under an encoded key.
	/// </summary>
	public static void MarkTypeReferenceFlag(CodeTypeReference type)
	{
		if (!type.UserData.Contains(StringDecoder.Decode("\u000E#*?\u0013)\u001E3)*5);86?")))
		{
			type.UserData.Add(StringDecoder.Decode("\u000E#*?\u0013)\u001E3)*5);86?"), true);
		}
	}

	public static bool HasTypeReferenceFlag(CodeTypeReference type)
	{
		return type.UserData.Contains(StringDecoder.Decode("\u000E#*?\u0013)\u001E3)*5);86?"));
	}
	#endregion

#region CodeBaseReferenceExpression.UserData
	/// <summary>
	/// Shares its encoded key with SetConstructorChainName but writes to a base reference
	/// expression; a null string removes the entry.
	/// </summary>
	public static void SetBaseReferenceName(CodeBaseReferenceExpression expression, string args)
	{
		if( expression.UserData.Contains(StringDecoder.Decode("8;)?")) )
		{
			expression.UserData.Remove(StringDecoder.Decode("8;)?"));
		}
		if(args != null)
		{
			expression.UserData.Add(StringDecoder.Decode("8;)?"), args);
		}
	}

	public static string GetBaseReferenceName(CodeBaseReferenceExpression expression)
	{
		string args = null;
		if( expression.UserData.Contains(StringDecoder.Decode("8;)?")) )
		{
			object vArgs = expression.UserData[StringDecoder.Decode("8;)?")];
			if( vArgs is string)
			{
				args = (string)vArgs;
			}
		}
		return args;
	}
#endregion

#region CodeConstructor.UserData
	/// <summary>
	/// Stores the string on the constructor's UserData, or removes the entry when the string is
	/// null.
	/// </summary>
	public static void SetConstructorChainName(CodeConstructor expression, string args)
	{
		if( expression.UserData.Contains(StringDecoder.Decode("8;)?")) )
		{
			expression.UserData.Remove(StringDecoder.Decode("8;)?"));
		}
		if(args != null)
		{
			expression.UserData.Add(StringDecoder.Decode("8;)?"), args);
		}
	}

	public static string GetConstructorChainName(CodeConstructor expression)
	{
		string args = null;
		if( expression.UserData.Contains(StringDecoder.Decode("8;)?")) )
		{
			object vArgs = expression.UserData[StringDecoder.Decode("8;)?")];
			if( vArgs is string)
			{
				args = (string)vArgs;
			}
		}
		return args;
	}
#endregion

#region CodeCastExpression.UserData
	public static void SetCastTag(CodeCastExpression expression, CastTag tag)
	{
		if( expression.UserData.Contains(StringDecoder.Decode("9;).\u0015*?(;.5(")) )
		{
			expression.UserData.Remove(StringDecoder.Decode("9;).\u0015*?(;.5("));
		}
		expression.UserData.Add(StringDecoder.Decode("9;).\u0015*?(;.5("), tag);
	}
#endregion

#region CodeVariableDeclarationStatement.UserData
	/// <summary>
	/// Stores the collection reference as given, including null; a stored null reads back as null
	/// because the getter's type test fails.
	/// </summary>
	public static void SetDeclarationInitializers(CodeVariableDeclarationStatement expression, CodeExpressionCollection codeExpressionCollection)
	{
		if( expression.UserData.Contains(StringDecoder.Decode("954).(/9.5(\u001B(=)\u00134\u000C;(\u001E?96")) )
		{
			expression.UserData.Remove(StringDecoder.Decode("954).(/9.5(\u001B(=)\u00134\u000C;(\u001E?96"));
		}
		expression.UserData.Add(StringDecoder.Decode("954).(/9.5(\u001B(=)\u00134\u000C;(\u001E?96"), codeExpressionCollection);
	}

	/// <summary>
	/// Returns the stored collection object itself, so changes made through the result show up in
	/// later reads.
	/// </summary>
	public static CodeExpressionCollection GetDeclarationInitializers(CodeVariableDeclarationStatement expression)
	{
		CodeExpressionCollection expressionList = null;
		if( expression.UserData.Contains(StringDecoder.Decode("954).(/9.5(\u001B(=)\u00134\u000C;(\u001E?96")) )
		{
			object vExpressionList  = expression.UserData[StringDecoder.Decode("954).(/9.5(\u001B(=)\u00134\u000C;(\u001E?96")];
			if( vExpressionList is CodeExpressionCollection)
			{
				expressionList = (CodeExpressionCollection)vExpressionList;
			}
		}

		return expressionList;
	}
#endregion

#region CodeCompileUnit.UserData
	/// <summary>
	/// Replaces any previous import list; a null collection is stored as well.
	/// </summary>
	public static void SetCompileUnitImports(CodeCompileUnit compileUnit, StringCollection stringCollection)
	{
		if( compileUnit.UserData.Contains(StringDecoder.Decode("\u0013496/>?")) )
		{
			compileUnit.UserData.Remove(StringDecoder.Decode("\u0013496/>?"));
		}
		compileUnit.UserData.Add(StringDecoder.Decode("\u0013496/>?"), stringCollection);
	}

	public static StringCollection GetCompileUnitImports(CodeCompileUnit compileUnit)
	{
	    StringCollection stringCollection = null;
		if( compileUnit.UserData.Contains(StringDecoder.Decode("\u0013496/>?")) )
		{
			object vStringCollection = compileUnit.UserData[StringDecoder.Decode("\u0013496/>?")];
			if( vStringCollection is StringCollection)
			{
				stringCollection = (StringCollection)vStringCollection;
			}
		}

		return stringCollection;
	}
	#endregion

#region CodeMethodInvokeExpression.UserData
	/// <summary>
	/// Stores the tag only for a call with one specific decoded method name, a non-null target and
	/// no parameters. Any other call is left untouched, including any tag it already carries.
	/// </summary>
	public static void SetNoArgInvokeTag(CodeMethodInvokeExpression expression, NoArgInvokeTag tag)
	{
		if(expression.Method.MethodName.Equals(StringDecoder.Decode("\u001E3)*5)?")) && expression.Method.TargetObject != null)
		{
			if(expression.Parameters == null || expression.Parameters.Count == 0)
			{
				if( expression.UserData.Contains(StringDecoder.Decode(">3)*5)?\u001954,?()354")))
				{
					expression.UserData.Remove(StringDecoder.Decode(">3)*5)?\u001954,?()354"));
				}

				expression.UserData.Add(StringDecoder.Decode(">3)*5)?\u001954,?()354"), tag);
			}
		}
	}

	/// <summary>
	/// Replaces any earlier timestamp, so only the latest one is kept.
	/// </summary>
	public static void SetInvokeTimestamp(CodeMethodInvokeExpression expression, DateTime timeStamp)
	{
		if( expression.UserData.Contains(StringDecoder.Decode(">;.?\u000E37?\u001343.3;63 ?(")))
		{
			expression.UserData.Remove(StringDecoder.Decode(">;.?\u000E37?\u001343.3;63 ?("));
		}
		expression.UserData.Add(StringDecoder.Decode(">;.?\u000E37?\u001343.3;63 ?("), timeStamp);	
	}

	/// <summary>
	/// Returns true with the stored timestamp when one is present. Otherwise it sets timeStamp to
	/// the current local time and returns false, so callers must check the result before using the
	/// value.
	/// </summary>
	public static bool TryGetInvokeTimestamp(CodeMethodInvokeExpression expression, out DateTime timeStamp)
	{
		if( expression.UserData.Contains(StringDecoder.Decode(">;.?\u000E37?\u001343.3;63 ?(")))
		{
			timeStamp = (DateTime)expression.UserData[StringDecoder.Decode(">;.?\u000E37?\u001343.3;63 ?(")];
			return true;
		}
		timeStamp = DateTime.Now;
		return false;
	}
#endregion
}
