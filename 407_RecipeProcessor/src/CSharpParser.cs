/*
 * Turns a template library into CodeDom by recursive descent over a token list that is read whole
 * before parsing starts. ParseCompilationUnit tokenizes the file and takes its leading using
 * directives. ParseDeclarations then walks namespaces and classes and hands each member to
 * ParseMember, which builds methods through the statement and expression parsers. Every parse
 * method moves through the file with one shared cursor, index, and only Peek, Next and Expect
 * touch it. The per-method lists parameters and locals decide whether an identifier becomes an
 * argument, a variable or a field reference. Attributes must be filled before each read. Most
 * result collections keep growing until Mode is set again, but PublicMethods is rebuilt on each
 * read.
 */
using System;
using System.CodeDom;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Text;
using NationalInstruments.RecipeProcessor;

/// <summary>
/// Reads a template library, a C# source file named by a recipe's library name, into CodeDom for RecipeConverter:
/// its using directives (Imports), its classes' base types (BaseTypes), fields and enums (Members), the methods that
/// are not public (ColumnLimit), and of its public methods those that the steps name (PublicMethods).
/// The library's classes are read as one; its namespaces are left to the generated one.
/// </summary>
internal class CSharpParser
{
	/// <summary>
	/// Maps each C# type keyword to its framework Type, so that ParseType builds the reference from
	/// the Type rather than from the keyword text; it is filled once by the static constructor.
	/// </summary>
	private static readonly Hashtable builtInTypes = new Hashtable();

	/// <summary>
	/// Operator levels, from loosest to tightest binding. ParseBinary(level) takes the operators of
	/// binaryLevels[level] and parses its operands at level + 1, so a + b * c becomes a + (b * c).
	/// Operators of one level fold to the left, so a - b - c is (a - b) - c. Each token name must
	/// be "Operator" followed by a CodeBinaryOperatorType name, because BinaryOperator strips that
	/// prefix.
	/// </summary>
	private static readonly TokenType[][] binaryLevels = new TokenType[][]
	{
		new TokenType[] { TokenType.OperatorBooleanOr },
		new TokenType[] { TokenType.OperatorBooleanAnd },
		new TokenType[] { TokenType.OperatorBitwiseOr },
		new TokenType[] { TokenType.OperatorBitwiseAnd },
		new TokenType[] { TokenType.OperatorValueEquality, TokenType.OperatorIdentityInequality },
		new TokenType[] { TokenType.OperatorLessThan, TokenType.OperatorLessThanOrEqual, TokenType.OperatorGreaterThan, TokenType.OperatorGreaterThanOrEqual },
		new TokenType[] { TokenType.OperatorAdd, TokenType.OperatorSubtract },
		new TokenType[] { TokenType.OperatorMultiply, TokenType.OperatorDivide, TokenType.OperatorModulus },
	};

	/// <summary>
	/// Handed to each new Tokenizer as its ParseCallback.
	/// </summary>
	private ParseCallback mode;
	private CodeNamespaceImportCollection imports;
	private CodeTypeReferenceCollection baseTypes;
	private CodeTypeMemberCollection members;
	/// <summary>
	/// Every method that is not public, kept whatever Attributes names.
	/// </summary>
	private CodeTypeMemberCollection columnLimit;
	private CodeTypeMemberCollection publicMethods;
	private StringCollection attributes;
	/// <summary>
	/// Names of the enums read so far, matched against typeReferences at the end of each read.
	/// </summary>
	private StringCollection enumNames;
	/// <summary>
	/// Maps each parsed CodeMemberMethod to its locals list; read back through GetParameterNames.
	/// </summary>
	private Hashtable declaredNames;
	/// <summary>
	/// Maps each parsed CodeMemberMethod to its assigned list; read back through
	/// GetParameterNamesOf.
	/// </summary>
	private Hashtable assignedParameters;

	/// <summary>
	/// Kept after tokenizing because Text and every error report go through it.
	/// </summary>
	private Tokenizer tokenizer;
	private List<Token> tokens;
	private int index;
	/// <summary>
	/// Every type reference that ParseType built during this read, checked against enumNames only
	/// after all parsing, because an enum may be declared after its first use.
	/// </summary>
	private List<CodeTypeReference> typeReferences;
	/// <summary>
	/// Per-method name lists, replaced before each member; assigned collects the parameters that
	/// NoteAssigned sees written.
	/// </summary>
	private StringCollection parameters;
	private StringCollection locals;
	private StringCollection assigned;

	static CSharpParser()
	{
		builtInTypes.Add("bool", typeof(bool));
		builtInTypes.Add("byte", typeof(byte));
		builtInTypes.Add("sbyte", typeof(sbyte));
		builtInTypes.Add("char", typeof(char));
		builtInTypes.Add("short", typeof(short));
		builtInTypes.Add("ushort", typeof(ushort));
		builtInTypes.Add("int", typeof(int));
		builtInTypes.Add("uint", typeof(uint));
		builtInTypes.Add("long", typeof(long));
		builtInTypes.Add("ulong", typeof(ulong));
		builtInTypes.Add("float", typeof(float));
		builtInTypes.Add("double", typeof(double));
		builtInTypes.Add("decimal", typeof(decimal));
		builtInTypes.Add("string", typeof(string));
		builtInTypes.Add("object", typeof(object));
	}

	public CSharpParser()
	{
		// Going through the property also creates every collection, so none of them is null before
		// the first read.
		Mode = ParseCallback.CSharp;
	}

	/// <summary>
	/// The language being generated; setting it starts a new recipe, with nothing read yet.
	/// </summary>
	public ParseCallback Mode
	{
		get { return mode; }
		set
		{
			mode = value;
			imports = new CodeNamespaceImportCollection();
			baseTypes = new CodeTypeReferenceCollection();
			members = new CodeTypeMemberCollection();
			columnLimit = new CodeTypeMemberCollection();
			publicMethods = new CodeTypeMemberCollection();
			attributes = new StringCollection();
			enumNames = new StringCollection();
			declaredNames = new Hashtable();
			assignedParameters = new Hashtable();
		}
	}

	/// <summary>
	/// The names of the public methods that the next ParseCompilationUnit picks, in order; it takes them out.
	/// </summary>
	public StringCollection Attributes
	{
		get { return attributes; }
	}

	public CodeNamespaceImportCollection Imports
	{
		get { return imports; }
	}

	public CodeTypeReferenceCollection BaseTypes
	{
		get { return baseTypes; }
	}

	public CodeTypeMemberCollection Members
	{
		get { return members; }
	}

	public CodeTypeMemberCollection ColumnLimit
	{
		get { return columnLimit; }
	}

	/// <summary>
	/// The public methods of the last library read that Attributes named, one for each name (a name given twice gives
	/// the same method twice).
	/// </summary>
	public CodeTypeMemberCollection PublicMethods
	{
		get { return publicMethods; }
	}

	/// <summary>
	/// The names of the variables that the method's statements declare: an inlined template's locals, which take its suffix.
	/// </summary>
	public StringCollection GetParameterNames(CodeMemberMethod method)
	{
		// A method that this parser never read gets a new empty collection, so callers can iterate
		// without a null check.
		return (declaredNames[method] as StringCollection) ?? new StringCollection();
	}

	/// <summary>
	/// The method's parameters that its statements assign or pass by ref or out: an inlined template needs a variable for them.
	/// </summary>
	public StringCollection GetParameterNamesOf(CodeMemberMethod method)
	{
		return (assignedParameters[method] as StringCollection) ?? new StringCollection();
	}

	/// <summary>
	/// Reads the library file; errors throw the tokenizer's MultiErrorException.
	/// </summary>
	public void ParseCompilationUnit(string fileName)
	{
		tokenizer = new Tokenizer();
		tokenizer.ParseCallback = mode;
		tokenizer.LoadFile = fileName;
		tokens = new List<Token>();
		Token token;
		// The loop adds the EndOfInput token before it stops, so the list is never empty and its
		// last token is always EndOfInput, which Peek relies on.
		do
		{
			tokenizer.NextToken(out token);
			tokens.Add(token);
		} while (token.Type != TokenType.EndOfInput);
		// Lexical errors are thrown here, before any parsing starts.
		tokenizer.Reporter.ThrowIfErrors();
		index = 0;
		typeReferences = new List<CodeTypeReference>();
		parameters = new StringCollection();
		locals = new StringCollection();
		assigned = new StringCollection();

		CodeTypeMemberCollection found = new CodeTypeMemberCollection();
		// Only using directives at the very start of the file are taken here.
		while (Peek(0).Type == TokenType.Using)
		{
			Next();
			imports.Add(new CodeNamespaceImport(ParseName()));
			Expect(TokenType.Semicolon);
		}
		// found collects the public methods of every class in the file, as if they were one class.
		ParseDeclarations(TokenType.EndOfInput, found);

		publicMethods = new CodeTypeMemberCollection();
		// The order follows Attributes, not the file: with Attributes [B, A], PublicMethods is [B,
		// A]. A name with no match adds nothing, and if two classes share a method name, the first
		// one read wins.
		foreach (string name in attributes)
		{
			foreach (CodeTypeMember member in found)
			{
				if (member.Name == name)
				{
					publicMethods.Add(member);
					break;
				}
			}
		}
		// Cleared, so the next read picks nothing unless new names are added.
		attributes.Clear();

		foreach (CodeTypeReference type in typeReferences)
		{
			if (enumNames.Contains(type.BaseType))
				CodeUserData.MarkReference(type);
		}
	}

	/// <summary>
	/// Parses declarations until the given end token; a namespace recurses with CloseBrace as its
	/// end, and its name is read but discarded. Comments, attributes and modifiers on types are
	/// consumed and dropped.
	/// </summary>
	private void ParseDeclarations(TokenType end, CodeTypeMemberCollection found)
	{
		while (Peek(0).Type != end)
		{
			SkipComments();
			if (Peek(0).Type == end)
				break;
			ParseCustomAttributes();
			ParseModifiers();
			Token token = Next();
			if (token.Type == TokenType.Namespace)
			{
				ParseName();
				Expect(TokenType.OpenBrace);
				ParseDeclarations(TokenType.CloseBrace, found);
				Expect(TokenType.CloseBrace);
			}
			else if (token.Type == TokenType.Enum)
			{
				ParseEnum(new CodeCommentStatementCollection());
			}
			else if (token.Type == TokenType.Class)
			{
				// The class name is discarded; the members of all classes flow into the same
				// collections.
				Expect(TokenType.Identifier);
				if (Peek(0).Type == TokenType.Colon)
				{
					// Base types are deduplicated by their BaseType string: if two classes both
					// derive from X, X is added once.
					do
					{
						Next();
						CodeTypeReference baseType = ParseType();
						bool known = false;
						foreach (CodeTypeReference existing in baseTypes)
							known |= existing.BaseType == baseType.BaseType;
						if (!known)
							baseTypes.Add(baseType);
					} while (Peek(0).Type == TokenType.Comma);
				}
				Expect(TokenType.OpenBrace);
				while (Peek(0).Type != TokenType.CloseBrace)
					ParseMember(found);
				Expect(TokenType.CloseBrace);
			}
			else
			{
				Fail(token);
			}
		}
	}

	private void ParseMember(CodeTypeMemberCollection found)
	{
		CodeCommentStatementCollection comments = SkipComments();
		// Comments just before a class's closing brace are consumed here; the caller's loop then
		// sees the brace.
		if (Peek(0).Type == TokenType.CloseBrace)
			return;
		CodeAttributeDeclarationCollection customAttributes = ParseCustomAttributes();
		MemberAttributes memberAttributes = ParseModifiers();
		if (Peek(0).Type == TokenType.Enum)
		{
			Next();
			ParseEnum(comments);
			return;
		}

		// Fresh lists for each member, so names from an earlier method never change how this one's
		// identifiers resolve. The lists stored below are therefore never shared between methods.
		parameters = new StringCollection();
		locals = new StringCollection();
		assigned = new StringCollection();
		CodeTypeReference type = ParseType();
		string name = Text(Expect(TokenType.Identifier));
		CodeTypeMember member;
		// A '(' after the name makes the member a method; anything else is parsed as a field.
		if (Peek(0).Type == TokenType.OpenParenthesis)
		{
			CodeMemberMethod method = new CodeMemberMethod();
			method.Name = name;
			method.ReturnType = type;
			method.Attributes = memberAttributes;
			Next();
			while (Peek(0).Type != TokenType.CloseParenthesis)
			{
				// Every parameter but the first must be preceded by a comma.
				if (parameters.Count > 0)
					Expect(TokenType.Comma);
				FieldDirection direction = FieldDirection.In;
				if (Peek(0).Type == TokenType.Ref || Peek(0).Type == TokenType.Out)
					direction = Next().Type == TokenType.Ref ? FieldDirection.Ref : FieldDirection.Out;
				CodeParameterDeclarationExpression parameter = new CodeParameterDeclarationExpression(ParseType(), Text(Expect(TokenType.Identifier)));
				parameter.Direction = direction;
				method.Parameters.Add(parameter);
				// Recorded so that uses of this name in the body become
				// CodeArgumentReferenceExpression.
				parameters.Add(parameter.Name);
			}
			Next();
			ParseBlock(method.Statements);
			declaredNames[method] = locals;
			assignedParameters[method] = assigned;
			// Only an explicit public lands in found; protected, internal and the Private default
			// go to ColumnLimit.
			if ((memberAttributes & MemberAttributes.AccessMask) == MemberAttributes.Public)
				found.Add(method);
			else
				columnLimit.Add(method);
			member = method;
		}
		else
		{
			CodeMemberField field = new CodeMemberField(type, name);
			field.Attributes = memberAttributes;
			if (Peek(0).Type == TokenType.Assign)
			{
				Next();
				field.InitExpression = ParseExpression();
			}
			Expect(TokenType.Semicolon);
			members.Add(field);
			member = field;
		}
		// Attributes and comments are attached after the member is built, for methods and fields
		// alike.
		member.CustomAttributes.AddRange(customAttributes);
		member.Comments.AddRange(comments);
	}

	/// <summary>
	/// Enum values become fields with an empty type name. A comma is required only before another
	/// value, so a trailing comma as in A, B, is accepted. The enum lands in Members alongside the
	/// fields, and its name is recorded for the reference marking.
	/// </summary>
	private void ParseEnum(CodeCommentStatementCollection comments)
	{
		CodeTypeDeclaration declaration = new CodeTypeDeclaration(Text(Expect(TokenType.Identifier)));
		declaration.IsEnum = true;
		declaration.Comments.AddRange(comments);
		Expect(TokenType.OpenBrace);
		while (Peek(0).Type != TokenType.CloseBrace)
		{
			CodeMemberField value = new CodeMemberField(string.Empty, Text(Expect(TokenType.Identifier)));
			if (Peek(0).Type == TokenType.Assign)
			{
				Next();
				value.InitExpression = ParseExpression();
			}
			declaration.Members.Add(value);
			if (Peek(0).Type != TokenType.CloseBrace)
				Expect(TokenType.Comma);
		}
		Next();
		members.Add(declaration);
		enumNames.Add(declaration.Name);
	}

	/// <summary>
	/// Each bracket group may hold several attributes separated by commas, so [A, B(1)] [C] yields
	/// three declarations whose arguments are full expressions.
	/// </summary>
	private CodeAttributeDeclarationCollection ParseCustomAttributes()
	{
		CodeAttributeDeclarationCollection result = new CodeAttributeDeclarationCollection();
		while (Peek(0).Type == TokenType.OpenBracket)
		{
			Next();
			do
			{
				if (Peek(0).Type == TokenType.Comma)
					Next();
				CodeAttributeDeclaration attribute = new CodeAttributeDeclaration(ParseName());
				if (Peek(0).Type == TokenType.OpenParenthesis)
				{
					foreach (CodeExpression argument in ParseArguments())
						attribute.Arguments.Add(new CodeAttributeArgument(argument));
				}
				result.Add(attribute);
			} while (Peek(0).Type == TokenType.Comma);
			Expect(TokenType.CloseBracket);
		}
		return result;
	}

	/// <summary>
	/// The last access word wins, and static or const replaces Final: public static gives Public |
	/// Static, and no modifiers gives Private | Final. The first token that is not a modifier stops
	/// the loop without being consumed.
	/// </summary>
	private MemberAttributes ParseModifiers()
	{
		MemberAttributes scope = MemberAttributes.Private;
		MemberAttributes kind = MemberAttributes.Final;
		while (true)
		{
			switch (Peek(0).Type)
			{
				case TokenType.Public: scope = MemberAttributes.Public; break;
				case TokenType.Private: scope = MemberAttributes.Private; break;
				case TokenType.Protected: scope = MemberAttributes.Family; break;
				case TokenType.Internal: scope = MemberAttributes.Assembly; break;
				case TokenType.Static: kind = MemberAttributes.Static; break;
				case TokenType.Const: kind = MemberAttributes.Const; break;
				default: return scope | kind;
			}
			Next();
		}
	}

	/// <summary>
	/// Joins dotted identifiers, e.g. System . Text into "System.Text".
	/// </summary>
	private string ParseName()
	{
		StringBuilder name = new StringBuilder(Text(Expect(TokenType.Identifier)));
		while (Peek(0).Type == TokenType.Period)
		{
			Next();
			name.Append('.').Append(Text(Expect(TokenType.Identifier)));
		}
		return name.ToString();
	}

	/// <summary>
	/// A type: a name (C#'s own type words stand for their framework types), '*' for each level of pointer, "[]" or "[,]" for arrays.
	/// </summary>
	private CodeTypeReference ParseType()
	{
		CodeTypeReference type;
		if (Peek(0).Type == TokenType.Void)
		{
			Next();
			type = new CodeTypeReference(typeof(void));
		}
		else
		{
			string name = ParseName();
			Type builtIn = builtInTypes[name] as Type;
			type = builtIn != null ? new CodeTypeReference(builtIn) : new CodeTypeReference(name);
		}
		// The pointer depth goes into the reference's user data, not into the type itself.
		int pointers = 0;
		while (Peek(0).Type == TokenType.OperatorMultiply)
		{
			Next();
			pointers++;
		}
		// Peek(1) must be ']' or ',', so in new int[n] the bracket is left for ParsePrimary's
		// sized-array case.
		while (Peek(0).Type == TokenType.OpenBracket && (Peek(1).Type == TokenType.CloseBracket || Peek(1).Type == TokenType.Comma))
		{
			Next();
			int rank = 1;
			// Consumes up to and including ']', counting commas: [,] gives rank 2. Each pair wraps
			// the previous type, so int[][] nests two rank-1 arrays.
			while (Next().Type == TokenType.Comma)
				rank++;
			type = new CodeTypeReference(type, rank);
		}
		CodeUserData.SetPosition(type, pointers);
		typeReferences.Add(type);
		return type;
	}

	/// <summary>
	/// Scans ahead without moving the cursor, following ParseType's shape: a dotted name, stars and
	/// empty brackets, then an identifier followed by '=' or ';'. int i = 0; and a.B c; qualify,
	/// but i = 0; does not, because '=' follows the first name.
	/// </summary>
	private bool LooksLikeDeclaration()
	{
		int at = 0;
		if (Peek(at).Type != TokenType.Identifier)
			return false;
		for (at++; Peek(at).Type == TokenType.Period && Peek(at + 1).Type == TokenType.Identifier; at += 2)
		{
		}
		while (Peek(at).Type == TokenType.OperatorMultiply)
			at++;
		while (Peek(at).Type == TokenType.OpenBracket && (Peek(at + 1).Type == TokenType.CloseBracket || Peek(at + 1).Type == TokenType.Comma))
		{
			for (at++; Peek(at).Type == TokenType.Comma; at++)
			{
			}
			at++;
		}
		return Peek(at).Type == TokenType.Identifier && (Peek(at + 1).Type == TokenType.Assign || Peek(at + 1).Type == TokenType.Semicolon);
	}

	//---------------------------------------------------------------------------
	// Statements: a block's statements go into the collection they stand in
	//---------------------------------------------------------------------------
	private void ParseBlock(CodeStatementCollection statements)
	{
		// The braces are consumed here; the statements go straight into the given collection.
		Expect(TokenType.OpenBrace);
		while (Peek(0).Type != TokenType.CloseBrace)
			ParseStatement(statements);
		Next();
	}

	private void ParseStatement(CodeStatementCollection statements)
	{
		Token token = Peek(0);
		switch (token.Type)
		{
			case TokenType.OpenBrace:
				// A nested block is flattened into the enclosing collection, and locals declared
				// in it stay in the method's locals list.
				ParseBlock(statements);
				return;
			case TokenType.Comment:
				foreach (CodeCommentStatement comment in SkipComments())
					statements.Add(comment);
				return;
			case TokenType.If:
				Next();
				Expect(TokenType.OpenParenthesis);
				CodeConditionStatement condition = new CodeConditionStatement(ParseExpression());
				Expect(TokenType.CloseParenthesis);
				// The nested ParseStatement runs before the else check, so an else binds to the
				// nearest if.
				ParseStatement(condition.TrueStatements);
				if (Peek(0).Type == TokenType.Else)
				{
					Next();
					ParseStatement(condition.FalseStatements);
				}
				statements.Add(condition);
				return;
			case TokenType.For:
				Next();
				Expect(TokenType.OpenParenthesis);
				CodeIterationStatement loop = new CodeIterationStatement();
				// Both semicolons of the header are consumed here, which is why this case returns
				// instead of falling through to the shared Expect.
				loop.InitStatement = LooksLikeDeclaration() ? ParseDeclaration() : ParseSimpleStatement();
				Expect(TokenType.Semicolon);
				loop.TestExpression = ParseExpression();
				Expect(TokenType.Semicolon);
				loop.IncrementStatement = ParseSimpleStatement();
				Expect(TokenType.CloseParenthesis);
				ParseStatement(loop.Statements);
				statements.Add(loop);
				return;
			case TokenType.Return:
				Next();
				// A bare return; gives a null return expression.
				statements.Add(new CodeMethodReturnStatement(Peek(0).Type == TokenType.Semicolon ? null : ParseExpression()));
				break;
			case TokenType.Throw:
				Next();
				statements.Add(new CodeThrowExceptionStatement(ParseExpression()));
				break;
			case TokenType.Try:
				Next();
				CodeTryCatchFinallyStatement tryStatement = new CodeTryCatchFinallyStatement();
				ParseBlock(tryStatement.TryStatements);
				while (Peek(0).Type == TokenType.Catch)
				{
					Next();
					Expect(TokenType.OpenParenthesis);
					CodeTypeReference exceptionType = ParseType();
					CodeCatchClause clause = new CodeCatchClause(Text(Expect(TokenType.Identifier)), exceptionType);
					// Catch variables are treated as locals, so their references become variable
					// references and take the inlining suffix.
					locals.Add(clause.LocalName);
					Expect(TokenType.CloseParenthesis);
					ParseBlock(clause.Statements);
					tryStatement.CatchClauses.Add(clause);
				}
				if (Peek(0).Type == TokenType.Finally)
				{
					Next();
					ParseBlock(tryStatement.FinallyStatements);
				}
				statements.Add(tryStatement);
				// Block statements carry no trailing semicolon, so this case returns.
				return;
			default:
				statements.Add(LooksLikeDeclaration() ? ParseDeclaration() : ParseSimpleStatement());
				break;
		}
		// Shared semicolon for return, throw, declarations and simple statements.
		Expect(TokenType.Semicolon);
	}

	/// <summary>
	/// Takes a single declarator per statement. The name joins locals before its initializer is
	/// parsed.
	/// </summary>
	private CodeStatement ParseDeclaration()
	{
		CodeTypeReference type = ParseType();
		string name = Text(Expect(TokenType.Identifier));
		locals.Add(name);
		CodeExpression initializer = null;
		if (Peek(0).Type == TokenType.Assign)
		{
			Next();
			initializer = ParseExpression();
		}
		return new CodeVariableDeclarationStatement(type, name, initializer);
	}

	/// <summary>
	/// An assignment (x = e, x op= e, x++, x--) or an expression such as a call.
	/// </summary>
	private CodeStatement ParseSimpleStatement()
	{
		CodeExpression target = ParseExpression();
		TokenType type = Peek(0).Type;
		if (type == TokenType.Assign)
		{
			Next();
			NoteAssigned(target);
			return new CodeAssignStatement(target, ParseExpression());
		}
		// Compound assignment is found through the token name: AssignAdd minus "Assign" gives Add,
		// so x += 2 becomes x = x + 2. Plain Assign is caught first, because stripping it would
		// leave an empty name.
		if (type.ToString().StartsWith("Assign", StringComparison.Ordinal))
		{
			Next();
			NoteAssigned(target);
			return new CodeAssignStatement(target, new CodeBinaryOperatorExpression(target, BinaryOperator(type, "Assign"), ParseExpression()));
		}
		if (type == TokenType.Increment || type == TokenType.Decrement)
		{
			Next();
			NoteAssigned(target);
			return new CodeAssignStatement(target, new CodeBinaryOperatorExpression(target,
				type == TokenType.Increment ? CodeBinaryOperatorType.Add : CodeBinaryOperatorType.Subtract, new CodePrimitiveExpression(1)));
		}
		return new CodeExpressionStatement(target);
	}

	/// <summary>
	/// Only a bare parameter counts; writing to a.b where a is a parameter does not record a. Each
	/// name is recorded once.
	/// </summary>
	private void NoteAssigned(CodeExpression target)
	{
		CodeArgumentReferenceExpression argument = target as CodeArgumentReferenceExpression;
		if (argument != null && !assigned.Contains(argument.ParameterName))
			assigned.Add(argument.ParameterName);
	}

	//---------------------------------------------------------------------------
	// Expressions: binary operators by C#'s precedence, ! and unary -, then
	// literals, names, new, calls, member access and indexing
	//---------------------------------------------------------------------------
	private CodeExpression ParseExpression()
	{
		return ParseBinary(0);
	}

	/// <summary>
	/// Trace a - b * c: level 6 parses a through levels 7 and 8 down to ParseUnary, sees '-', and
	/// parses b * c at level 7.
	/// </summary>
	private CodeExpression ParseBinary(int level)
	{
		if (level == binaryLevels.Length)
			return ParseUnary();
		CodeExpression left = ParseBinary(level + 1);
		while (Array.IndexOf(binaryLevels[level], Peek(0).Type) >= 0)
		{
			CodeBinaryOperatorType op = BinaryOperator(Next().Type, "Operator");
			left = new CodeBinaryOperatorExpression(left, op, ParseBinary(level + 1));
		}
		return left;
	}

	/// <summary>
	/// "OperatorLessThanOrEqual" minus "Operator" gives "LessThanOrEqual". Enum.Parse throws if the
	/// rest names no CodeBinaryOperatorType member.
	/// </summary>
	private static CodeBinaryOperatorType BinaryOperator(TokenType type, string word)
	{
		return (CodeBinaryOperatorType)Enum.Parse(typeof(CodeBinaryOperatorType), type.ToString().Substring(word.Length));
	}

	private CodeExpression ParseUnary()
	{
		// !x becomes x == false, and -x becomes 0 - x, so even -5 is an expression rather than a
		// literal. In !a.b the member access is parsed in the inner call, so it means !(a.b).
		if (Peek(0).Type == TokenType.OperatorNot)
		{
			Next();
			return new CodeBinaryOperatorExpression(ParseUnary(), CodeBinaryOperatorType.ValueEquality, new CodePrimitiveExpression(false));
		}
		if (Peek(0).Type == TokenType.OperatorSubtract)
		{
			Next();
			return new CodeBinaryOperatorExpression(new CodePrimitiveExpression(0), CodeBinaryOperatorType.Subtract, ParseUnary());
		}
		CodeExpression expression = ParsePrimary();
		// Postfix member access, calls and indexing chain left to right: a.b(c)[0] is a call on
		// a.b, then indexed.
		while (true)
		{
			if (Peek(0).Type == TokenType.Period)
			{
				Next();
				string member = Text(Expect(TokenType.Identifier));
				if (Peek(0).Type == TokenType.OpenParenthesis)
					expression = new CodeMethodInvokeExpression(expression, member, ParseArguments());
				else
					expression = new CodeFieldReferenceExpression(expression, member);
			}
			else if (Peek(0).Type == TokenType.OpenBracket)
			{
				Next();
				CodeArrayIndexerExpression indexer = new CodeArrayIndexerExpression(expression, ParseExpression());
				while (Peek(0).Type == TokenType.Comma)
				{
					Next();
					indexer.Indices.Add(ParseExpression());
				}
				Expect(TokenType.CloseBracket);
				expression = indexer;
			}
			else
			{
				return expression;
			}
		}
	}

	private CodeExpression ParsePrimary()
	{
		Token token = Next();
		string text;
		switch (token.Type)
		{
			case TokenType.IntegerLiteral:
				text = Text(token);
				int integer;
				// NumberStyles.None accepts digits only. A value that fits an int stays an int,
				// and a larger one such as 3000000000 becomes a long.
				if (int.TryParse(text, NumberStyles.None, CultureInfo.InvariantCulture, out integer))
					return new CodePrimitiveExpression(integer);
				return new CodePrimitiveExpression(long.Parse(text, NumberStyles.None, CultureInfo.InvariantCulture));
			case TokenType.RealLiteral:
				// The invariant culture keeps '.' as the decimal point whatever the machine's
				// locale.
				return new CodePrimitiveExpression(double.Parse(Text(token), NumberStyles.Float, CultureInfo.InvariantCulture));
			case TokenType.String:
				return new CodePrimitiveExpression(Unescape(Text(token)));
			case TokenType.Character:
				text = Unescape(Text(token));
				// A character literal must unescape to exactly one character.
				if (text.Length != 1)
					Fail(token);
				return new CodePrimitiveExpression(text[0]);
			case TokenType.True:
				return new CodePrimitiveExpression(true);
			case TokenType.False:
				return new CodePrimitiveExpression(false);
			case TokenType.Null:
				return new CodePrimitiveExpression(null);
			case TokenType.This:
				return new CodeThisReferenceExpression();
			case TokenType.OpenParenthesis:
				CodeExpression inner = ParseExpression();
				Expect(TokenType.CloseParenthesis);
				return inner;
			case TokenType.New:
				CodeTypeReference type = ParseType();
				// new int[] { 1, 2 } has rank 1 and becomes an array of int with two initializers.
				// new int[n] does not, because ParseType leaves [n] alone, so it takes the sized
				// case below. Anything else is an object creation with arguments.
				if (type.ArrayRank > 0)
				{
					CodeArrayCreateExpression array = new CodeArrayCreateExpression(type.ArrayElementType);
					Expect(TokenType.OpenBrace);
					while (Peek(0).Type != TokenType.CloseBrace)
					{
						if (array.Initializers.Count > 0)
							Expect(TokenType.Comma);
						array.Initializers.Add(ParseExpression());
					}
					Next();
					return array;
				}
				if (Peek(0).Type == TokenType.OpenBracket)
				{
					Next();
					CodeArrayCreateExpression sized = new CodeArrayCreateExpression(type, ParseExpression());
					Expect(TokenType.CloseBracket);
					return sized;
				}
				return new CodeObjectCreateExpression(type, ParseArguments());
			case TokenType.Identifier:
				text = Text(token);
				if (Peek(0).Type == TokenType.OpenParenthesis)
					return new CodeMethodInvokeExpression(null, text, ParseArguments());
				// Locals are checked before parameters, so a local hides a parameter of the same
				// name. Any other name, such as a type or enum name before '.', becomes a field
				// reference with no target.
				if (locals.Contains(text))
					return new CodeVariableReferenceExpression(text);
				if (parameters.Contains(text))
					return new CodeArgumentReferenceExpression(text);
				return new CodeFieldReferenceExpression(null, text);
		}
		Fail(token);
		return null;
	}

	private CodeExpression[] ParseArguments()
	{
		List<CodeExpression> arguments = new List<CodeExpression>();
		Expect(TokenType.OpenParenthesis);
		while (Peek(0).Type != TokenType.CloseParenthesis)
		{
			if (arguments.Count > 0)
				Expect(TokenType.Comma);
			// A ref or out argument counts as assigning its target, so parameters passed this way
			// land in assigned.
			if (Peek(0).Type == TokenType.Ref || Peek(0).Type == TokenType.Out)
			{
				FieldDirection direction = Next().Type == TokenType.Ref ? FieldDirection.Ref : FieldDirection.Out;
				CodeExpression target = ParseExpression();
				NoteAssigned(target);
				arguments.Add(new CodeDirectionExpression(direction, target));
			}
			else
			{
				arguments.Add(ParseExpression());
			}
		}
		Next();
		return arguments.ToArray();
	}

	/// <summary>
	/// Only \n, \r, \t and \0 are translated. Any other backslash is dropped and the next character
	/// kept, so \" gives " and \\ gives \. A trailing lone backslash is kept.
	/// </summary>
	private static string Unescape(string text)
	{
		StringBuilder result = new StringBuilder();
		for (int i = 0; i < text.Length; i++)
		{
			char c = text[i];
			if (c == '\\' && i + 1 < text.Length)
			{
				c = text[++i];
				switch (c)
				{
					case 'n': c = '\n'; break;
					case 'r': c = '\r'; break;
					case 't': c = '\t'; break;
					case '0': c = '\0'; break;
				}
			}
			result.Append(c);
		}
		return result.ToString();
	}

	//---------------------------------------------------------------------------
	// Tokens
	//---------------------------------------------------------------------------
	private CodeCommentStatementCollection SkipComments()
	{
		CodeCommentStatementCollection comments = new CodeCommentStatementCollection();
		while (Peek(0).Type == TokenType.Comment)
			comments.Add(new CodeCommentStatement(Text(Next()).Substring(3).Trim()));
		return comments;
	}

	private Token Peek(int ahead)
	{
		// Clamped to the last token, so looking past the end returns EndOfInput. Running out of
		// input inside a construct therefore surfaces through Expect or Fail, not as an index
		// error.
		return tokens[Math.Min(index + ahead, tokens.Count - 1)];
	}

	private Token Next()
	{
		Token token = Peek(0);
		// The cursor never moves past the last token, so calling Next at the end keeps returning
		// EndOfInput.
		if (index < tokens.Count - 1)
			index++;
		return token;
	}

	private Token Expect(TokenType type)
	{
		Token token = Next();
		if (token.Type != type)
		{
			// Reports the expected and actual token types at the token's position, then throws.
			// Callers take the returned token's text only when it matched.
			tokenizer.Reporter.AddTokenPairError(token.Line, token.Column, type, token.Type);
			tokenizer.Reporter.ThrowIfErrors();
		}
		return token;
	}

	private void Fail(Token token)
	{
		tokenizer.Reporter.AddTokenError(token.Line, token.Column, token.Type);
		tokenizer.Reporter.ThrowIfErrors();
	}

	private string Text(Token token)
	{
		// The token's slice of the source text, taken from the tokenizer that read the file.
		return tokenizer.GetSourceText(token.Start, token.End);
	}
}
