/*
 * Rewrites a CodeDOM statement list into one flat, ordered list of generated statements instead of
 * a nested tree. FlattenStatements is the entry point. It resets the shared state, then sends each
 * source statement to a FlattenStatement overload chosen by runtime type. Each overload declares a
 * numbered local variable, sets its properties and fills its collections through Add calls,
 * flattening nested statements and expressions recursively. All helpers append to the one static
 * Statements collection. Expressions receives one entry per source statement, so FlattenStatements
 * must run before either property is read, and each run replaces the previous result.
 */
using System.CodeDom;
using System.Collections.Generic;

/// <summary>
/// All members are static, so one set of state is shared by every caller, and each
/// FlattenStatements call resets it.
/// </summary>
internal class StatementFlattener {
    /// <summary>
    /// Source of the numeric suffix of generated variable names. It is reset to 0 per run, so names
    /// are distinct within one run but repeat across runs.
    /// </summary>
    private static int variableCounter;
    /// <summary>
    /// Null until the first FlattenStatements call. It then holds one entry per top-level source
    /// statement, in source order.
    /// </summary>
    private static CodeExpressionCollection expressions;
    /// <summary>
    /// Receives every generated statement in the order the helpers emit them. A nested node's
    /// statements are always added before the statement that uses its variable.
    /// </summary>
    private static CodeStatementCollection statements = new CodeStatementCollection();

    /// <summary>
    /// Index i matches source statement i. An entry is a reference to the variable generated for
    /// that statement, or null when its type is not handled.
    /// </summary>
    public static CodeExpressionCollection Expressions {
        get { return expressions; }
    }

    /// <summary>
    /// Holds the generated statements of the latest run. A maintainer should read this only after
    /// FlattenStatements has finished.
    /// </summary>
    public static CodeStatementCollection Statements {
        get { return statements; }
    }

    /// <summary>
    /// Source statements that no overload handles still add a null entry to Expressions, which
    /// keeps the index alignment with the source.
    /// </summary>
    public static void FlattenStatements(CodeStatementCollection source) {
        // New collections are created rather than cleared, so collections handed out by an earlier
        // run keep their old contents.
        expressions = new CodeExpressionCollection();
        statements = new CodeStatementCollection();
        variableCounter = 0;
        foreach (CodeStatement statement in source) {
            expressions.Add(FlattenStatement(statement));
        }
    }

    /// <summary>
    /// Dispatches on the runtime type to the matching overload. A null statement, or one of an
    /// unlisted type, matches no test and yields null without emitting anything.
    /// </summary>
    private static CodeExpression FlattenStatement(CodeStatement statement) {
        if (statement is CodeConditionStatement) {
            return FlattenStatement((CodeConditionStatement)statement);
        }
        if (statement is CodeIterationStatement) {
            return FlattenStatement((CodeIterationStatement)statement);
        }
        if (statement is CodeMethodReturnStatement) {
            return FlattenStatement((CodeMethodReturnStatement)statement);
        }
        if (statement is CodeTryCatchFinallyStatement) {
            return FlattenStatement((CodeTryCatchFinallyStatement)statement);
        }
        if (statement is CodeThrowExceptionStatement) {
            return FlattenStatement((CodeThrowExceptionStatement)statement);
        }
        if (statement is CodeCommentStatement) {
            return FlattenStatement((CodeCommentStatement)statement);
        }
        if (statement is CodeAssignStatement) {
            return FlattenStatement((CodeAssignStatement)statement);
        }
        if (statement is CodeExpressionStatement) {
            return FlattenStatement((CodeExpressionStatement)statement);
        }
        if (statement is CodeVariableDeclarationStatement) {
            return FlattenStatement((CodeVariableDeclarationStatement)statement);
        }
        if (statement is CodeSnippetStatement) {
            return FlattenStatement((CodeSnippetStatement)statement);
        }
        return null;
    }

    /// <summary>
    /// Declares a variable for the condition, assigns its flattened test, then emits one Add call
    /// per true and false branch statement. The Add calls go onto two property references of that
    /// variable.
    /// </summary>
    private static CodeExpression FlattenStatement(CodeConditionStatement statement) {
        CodeVariableDeclarationStatement declaration = NewDeclaration(LiteralStrings.a("\u00195>?\u001954>3.354\t.;.?7?4."));
        CodeVariableReferenceExpression reference = AddDeclaration(declaration);
        // FlattenExpression runs before AddAssignment appends. Any declarations the condition
        // itself produces, such as for a method call, therefore precede this assignment.
        AddAssignment(reference, LiteralStrings.a("\u001954>3.354"), FlattenExpression(statement.Condition));
        CodeExpression trueStatements = new CodePropertyReferenceExpression(reference, LiteralStrings.a("\u000E(/?\t.;.?7?4.)"));
        // An inner statement is flattened first, so its own declarations land before the Add call
        // that passes its variable. An unhandled inner statement makes the call add null.
        foreach (CodeStatement inner in statement.TrueStatements) {
            AddCall(trueStatements, FlattenStatement(inner));
        }
        CodeExpression falseStatements = new CodePropertyReferenceExpression(reference, LiteralStrings.a("\u001C;6)?\t.;.?7?4.)"));
        foreach (CodeStatement inner in statement.FalseStatements) {
            AddCall(falseStatements, FlattenStatement(inner));
        }
        return reference;
    }

    /// <summary>
    /// Handles a loop header and body. The init and increment parts are statements, so each gets
    /// its own generated variable, and only the test is flattened as an expression.
    /// </summary>
    private static CodeExpression FlattenStatement(CodeIterationStatement statement) {
        CodeVariableDeclarationStatement declaration = NewDeclaration(LiteralStrings.a("\u00195>?\u0013.?(;.354\t.;.?7?4."));
        CodeVariableReferenceExpression reference = AddDeclaration(declaration);
        // A loop with no init statement passes null here. FlattenStatement then returns null, and
        // the assignment stores null.
        AddAssignment(reference, LiteralStrings.a("\u001343.\t.;.?7?4."), FlattenStatement(statement.InitStatement));
        AddAssignment(reference, LiteralStrings.a("\u000E?).\u001F\"*(?))354"), FlattenExpression(statement.TestExpression));
        AddAssignment(reference, LiteralStrings.a("\u001349(?7?4.\t.;.?7?4."), FlattenStatement(statement.IncrementStatement));
        CodeExpression body = new CodePropertyReferenceExpression(reference, LiteralStrings.a("\t.;.?7?4.)"));
        foreach (CodeStatement inner in statement.Statements) {
            AddCall(body, FlattenStatement(inner));
        }
        return reference;
    }

    /// <summary>
    /// Variable numbering happens before the inner expression is flattened, but the declaration is
    /// appended after it. For example, for return f() in a fresh run, this node takes number 0 and
    /// the call takes number 1. The call's declaration and assignments come first, and declaration
    /// 0 last, with variable 1 as its argument.
    /// </summary>
    private static CodeExpression FlattenStatement(CodeMethodReturnStatement statement) {
        CodeVariableDeclarationStatement declaration = NewDeclaration(LiteralStrings.a("\u00195>?\u0017?.25>\u0008?./(4\t.;.?7?4."));
        return AddDeclaration(declaration, FlattenExpression(statement.Expression));
    }

    /// <summary>
    /// The try block, finally block and catch clauses are emitted in that order. This differs from
    /// source order, where catch clauses precede finally.
    /// </summary>
    private static CodeExpression FlattenStatement(CodeTryCatchFinallyStatement statement) {
        CodeVariableDeclarationStatement declaration = NewDeclaration(LiteralStrings.a("\u00195>?\u000E(#\u0019;.92\u001C34;66#\t.;.?7?4."));
        CodeVariableReferenceExpression reference = AddDeclaration(declaration);
        CodeExpression tryStatements = new CodePropertyReferenceExpression(reference, LiteralStrings.a("\u000E(#\t.;.?7?4.)"));
        foreach (CodeStatement inner in statement.TryStatements) {
            AddCall(tryStatements, FlattenStatement(inner));
        }
        CodeExpression finallyStatements = new CodePropertyReferenceExpression(reference, LiteralStrings.a("\u001C34;66#\t.;.?7?4.)"));
        foreach (CodeStatement inner in statement.FinallyStatements) {
            AddCall(finallyStatements, FlattenStatement(inner));
        }
        // Each catch clause gets its own variable. It is fully built, with its local name,
        // exception type and body, before being added to the try variable's clause collection.
        CodeExpression catchClauses = new CodePropertyReferenceExpression(reference, LiteralStrings.a("\u0019;.92\u00196;/)?)"));
        foreach (CodeCatchClause clause in statement.CatchClauses) {
            CodeVariableDeclarationStatement clauseDeclaration = NewDeclaration(LiteralStrings.a("\u00195>?\u0019;.92\u00196;/)?"));
            CodeVariableReferenceExpression clauseReference = AddDeclaration(clauseDeclaration);
            // Stored as a primitive, so an empty or null local name is passed through unchanged.
            AddAssignment(clauseReference, LiteralStrings.a("\u001659;6\u0014;7?"), new CodePrimitiveExpression(clause.LocalName));
            AddAssignment(clauseReference, LiteralStrings.a("\u0019;.92\u001F\"9?*.354\u000E#*?"), FlattenTypeReference(clause.CatchExceptionType));
            CodeExpression clauseStatements = new CodePropertyReferenceExpression(clauseReference, LiteralStrings.a("\t.;.?7?4.)"));
            foreach (CodeStatement inner in clause.Statements) {
                AddCall(clauseStatements, FlattenStatement(inner));
            }
            AddCall(catchClauses, clauseReference);
        }
        return reference;
    }

    private static CodeExpression FlattenStatement(CodeThrowExceptionStatement statement) {
        CodeVariableDeclarationStatement declaration = NewDeclaration(LiteralStrings.a("\u00195>?\u000E2(5-\u001F\"9?*.354\t.;.?7?4."));
        return AddDeclaration(declaration, FlattenExpression(statement.ToThrow));
    }

    /// <summary>
    /// Only the comment text is carried, so any other data on the comment is not kept.
    /// </summary>
    private static CodeExpression FlattenStatement(CodeCommentStatement statement) {
        CodeVariableDeclarationStatement declaration = NewDeclaration(LiteralStrings.a("\u00195>?\u0019577?4.\t.;.?7?4."));
        return AddDeclaration(declaration, new CodePrimitiveExpression(statement.Comment.Text));
    }

    /// <summary>
    /// The declaration's constructor receives two arguments: the flattened left side, then the
    /// flattened right side.
    /// </summary>
    private static CodeExpression FlattenStatement(CodeAssignStatement statement) {
        CodeVariableDeclarationStatement declaration = NewDeclaration(LiteralStrings.a("\u00195>?\u001B))3=4\t.;.?7?4."));
        return AddDeclaration(declaration, FlattenExpression(statement.Left), FlattenExpression(statement.Right));
    }

    private static CodeExpression FlattenStatement(CodeExpressionStatement statement) {
        CodeVariableDeclarationStatement declaration = NewDeclaration(LiteralStrings.a("\u00195>?\u001F\"*(?))354\t.;.?7?4."));
        return AddDeclaration(declaration, FlattenExpression(statement.Expression));
    }

    /// <summary>
    /// Builds a constructor argument list of two or three items: type and name, plus the
    /// initializer only when one exists. Declarations without initializers therefore get a shorter
    /// argument list.
    /// </summary>
    private static CodeExpression FlattenStatement(CodeVariableDeclarationStatement statement) {
        CodeVariableDeclarationStatement declaration = NewDeclaration(LiteralStrings.a("\u00195>?\u000C;(3;86?\u001E?96;(;.354\t.;.?7?4."));
        List<CodeExpression> arguments = new List<CodeExpression>();
        arguments.Add(FlattenTypeReference(statement.Type));
        arguments.Add(new CodePrimitiveExpression(statement.Name));
        if (statement.InitExpression != null) {
            arguments.Add(FlattenExpression(statement.InitExpression));
        }
        return AddDeclaration(declaration, arguments.ToArray());
    }

    /// <summary>
    /// The snippet text is copied as a primitive value and is not parsed.
    /// </summary>
    private static CodeExpression FlattenStatement(CodeSnippetStatement statement) {
        CodeVariableDeclarationStatement declaration = NewDeclaration(LiteralStrings.a("\u00195>?\t43**?.\t.;.?7?4."));
        return AddDeclaration(declaration, new CodePrimitiveExpression(statement.Value));
    }

    /// <summary>
    /// Unlike statements, most expressions are rebuilt inline as nested object-creation expressions
    /// and emit nothing. The exception is method invocation. Null or unlisted expression types
    /// yield null.
    /// </summary>
    private static CodeExpression FlattenExpression(CodeExpression expression) {
        if (expression is CodePrimitiveExpression) {
            return FlattenExpression((CodePrimitiveExpression)expression);
        }
        if (expression is CodeTypeReferenceExpression) {
            return FlattenExpression((CodeTypeReferenceExpression)expression);
        }
        if (expression is CodeVariableReferenceExpression) {
            return FlattenExpression((CodeVariableReferenceExpression)expression);
        }
        if (expression is CodeArgumentReferenceExpression) {
            return FlattenExpression((CodeArgumentReferenceExpression)expression);
        }
        if (expression is CodeBinaryOperatorExpression) {
            return FlattenExpression((CodeBinaryOperatorExpression)expression);
        }
        if (expression is CodeArrayCreateExpression) {
            return FlattenExpression((CodeArrayCreateExpression)expression);
        }
        if (expression is CodeArrayIndexerExpression) {
            return FlattenExpression((CodeArrayIndexerExpression)expression);
        }
        if (expression is CodeCastExpression) {
            return FlattenExpression((CodeCastExpression)expression);
        }
        if (expression is CodeDirectionExpression) {
            return FlattenExpression((CodeDirectionExpression)expression);
        }
        if (expression is CodeFieldReferenceExpression) {
            return FlattenExpression((CodeFieldReferenceExpression)expression);
        }
        if (expression is CodeMethodInvokeExpression) {
            return FlattenExpression((CodeMethodInvokeExpression)expression);
        }
        if (expression is CodeObjectCreateExpression) {
            return FlattenExpression((CodeObjectCreateExpression)expression);
        }
        if (expression is CodePropertyReferenceExpression) {
            return FlattenExpression((CodePropertyReferenceExpression)expression);
        }
        if (expression is CodeSnippetExpression) {
            return FlattenExpression((CodeSnippetExpression)expression);
        }
        return null;
    }

    /// <summary>
    /// Wraps the original primitive expression itself as the sole constructor argument, so the same
    /// node object is reused rather than copied.
    /// </summary>
    private static CodeExpression FlattenExpression(CodePrimitiveExpression expression) {
        return new CodeObjectCreateExpression(
            new CodeTypeReference(LiteralStrings.a("\u00195>?\n(373.3,?\u001F\"*(?))354")),
            expression);
    }

    /// <summary>
    /// The referenced type is reduced to the creation built by FlattenTypeReference.
    /// </summary>
    private static CodeExpression FlattenExpression(CodeTypeReferenceExpression expression) {
        return new CodeObjectCreateExpression(
            new CodeTypeReference(LiteralStrings.a("\u00195>?\u000E#*?\u0008?<?(?49?\u001F\"*(?))354")),
            FlattenTypeReference(expression.Type));
    }

    private static CodeExpression FlattenExpression(CodeVariableReferenceExpression expression) {
        return new CodeObjectCreateExpression(
            new CodeTypeReference(LiteralStrings.a("\u00195>?\u000C;(3;86?\u0008?<?(?49?\u001F\"*(?))354")),
            new CodePrimitiveExpression(expression.VariableName));
    }

    private static CodeExpression FlattenExpression(CodeArgumentReferenceExpression expression) {
        return new CodeObjectCreateExpression(
            new CodeTypeReference(LiteralStrings.a("\u00195>?\u001B(=/7?4.\u0008?<?(?49?\u001F\"*(?))354")),
            new CodePrimitiveExpression(expression.ParameterName));
    }

    /// <summary>
    /// The operator is emitted as a field reference named by the enum member's ToString text. For
    /// example, CodeBinaryOperatorType.Add becomes a field named "Add" on the type reference built
    /// here.
    /// </summary>
    private static CodeExpression FlattenExpression(CodeBinaryOperatorExpression expression) {
        return new CodeObjectCreateExpression(
            new CodeTypeReference(LiteralStrings.a("\u00195>?\u001834;(#\u0015*?(;.5(\u001F\"*(?))354")),
            FlattenExpression(expression.Left),
            new CodeFieldReferenceExpression(new CodeTypeReferenceExpression(LiteralStrings.a("\u00195>?\u001834;(#\u0015*?(;.5(\u000E#*?")), expression.Operator.ToString()),
            FlattenExpression(expression.Right));
    }

    /// <summary>
    /// Only the element type and size expression are passed. A null size expression flattens to
    /// null.
    /// </summary>
    private static CodeExpression FlattenExpression(CodeArrayCreateExpression expression) {
        return new CodeObjectCreateExpression(
            new CodeTypeReference(LiteralStrings.a("\u00195>?\u001B((;#\u0019(?;.?\u001F\"*(?))354")),
            FlattenTypeReference(expression.CreateType),
            FlattenExpression(expression.SizeExpression));
    }

    /// <summary>
    /// The target comes first, followed by one argument per index in order. A two-index access
    /// therefore yields three constructor arguments.
    /// </summary>
    private static CodeExpression FlattenExpression(CodeArrayIndexerExpression expression) {
        CodeObjectCreateExpression creation = new CodeObjectCreateExpression(
            new CodeTypeReference(LiteralStrings.a("\u00195>?\u001B((;#\u00134>?\"?(\u001F\"*(?))354")),
            FlattenExpression(expression.TargetObject));
        foreach (CodeExpression index in expression.Indices) {
            creation.Parameters.Add(FlattenExpression(index));
        }
        return creation;
    }

    private static CodeExpression FlattenExpression(CodeCastExpression expression) {
        return new CodeObjectCreateExpression(
            new CodeTypeReference(LiteralStrings.a("\u00195>?\u0019;).\u001F\"*(?))354")),
            FlattenTypeReference(expression.TargetType),
            FlattenExpression(expression.Expression));
    }

    /// <summary>
    /// As with binary operators, the direction enum is turned into a field reference through its
    /// ToString name.
    /// </summary>
    private static CodeExpression FlattenExpression(CodeDirectionExpression expression) {
        return new CodeObjectCreateExpression(
            new CodeTypeReference(LiteralStrings.a("\u00195>?\u001E3(?9.354\u001F\"*(?))354")),
            new CodeFieldReferenceExpression(new CodeTypeReferenceExpression(LiteralStrings.a("\u001C3?6>\u001E3(?9.354")), expression.Direction.ToString()),
            FlattenExpression(expression.Expression));
    }

    /// <summary>
    /// The target is flattened recursively and the field name stays a primitive string.
    /// </summary>
    private static CodeExpression FlattenExpression(CodeFieldReferenceExpression expression) {
        return new CodeObjectCreateExpression(
            new CodeTypeReference(LiteralStrings.a("\u00195>?\u001C3?6>\u0008?<?(?49?\u001F\"*(?))354")),
            FlattenExpression(expression.TargetObject),
            new CodePrimitiveExpression(expression.FieldName));
    }

    /// <summary>
    /// The only expression form that emits statements. It declares a variable, assigns properties
    /// on that variable's method object, and emits one Add call per argument. It returns a variable
    /// reference, so the caller's use appears after these statements.
    /// </summary>
    private static CodeExpression FlattenExpression(CodeMethodInvokeExpression expression) {
        CodeVariableDeclarationStatement declaration = NewDeclaration(LiteralStrings.a("\u00195>?\u0017?.25>\u00134,51?\u001F\"*(?))354"));
        CodeVariableReferenceExpression reference = AddDeclaration(declaration);
        CodeExpression method = new CodePropertyReferenceExpression(reference, LiteralStrings.a("\u0017?.25>"));
        // Calls whose method reference has no target object skip this assignment entirely, leaving
        // that property at whatever the generated constructor sets.
        if (expression.Method.TargetObject != null) {
            AddAssignment(method, LiteralStrings.a("\u000E;(=?.\u001580?9."), FlattenExpression(expression.Method.TargetObject));
        }
        AddAssignment(method, LiteralStrings.a("\u0017?.25>\u0014;7?"), new CodePrimitiveExpression(expression.Method.MethodName));
        CodeExpression parameters = new CodePropertyReferenceExpression(reference, LiteralStrings.a("\n;(;7?.?()"));
        foreach (CodeExpression parameter in expression.Parameters) {
            AddCall(parameters, FlattenExpression(parameter));
        }
        return reference;
    }

    /// <summary>
    /// The created type is passed first, followed by the flattened constructor arguments in source
    /// order.
    /// </summary>
    private static CodeExpression FlattenExpression(CodeObjectCreateExpression expression) {
        CodeObjectCreateExpression creation = new CodeObjectCreateExpression();
        creation.CreateType = new CodeTypeReference(LiteralStrings.a("\u00195>?\u001580?9.\u0019(?;.?\u001F\"*(?))354"));
        creation.Parameters.Add(FlattenTypeReference(expression.CreateType));
        foreach (CodeExpression parameter in expression.Parameters) {
            creation.Parameters.Add(FlattenExpression(parameter));
        }
        return creation;
    }

    private static CodeExpression FlattenExpression(CodePropertyReferenceExpression expression) {
        return new CodeObjectCreateExpression(
            new CodeTypeReference(LiteralStrings.a("\u00195>?\n(5*?(.#\u0008?<?(?49?\u001F\"*(?))354")),
            FlattenExpression(expression.TargetObject),
            new CodePrimitiveExpression(expression.PropertyName));
    }

    private static CodeExpression FlattenExpression(CodeSnippetExpression expression) {
        return new CodeObjectCreateExpression(
            new CodeTypeReference(LiteralStrings.a("\u00195>?\t43**?.\u001F\"*(?))354")),
            new CodePrimitiveExpression(expression.Value));
    }

    /// <summary>
    /// Only the base type name and, for arrays, the rank are passed. For example, a rank-2 array of
    /// int produces two arguments, and a non-array type produces one.
    /// </summary>
    private static CodeExpression FlattenTypeReference(CodeTypeReference type) {
        CodeObjectCreateExpression creation = new CodeObjectCreateExpression();
        creation.CreateType = new CodeTypeReference(LiteralStrings.a("\u00195>?\u000E#*?\u0008?<?(?49?"));
        creation.Parameters.Add(new CodePrimitiveExpression(type.BaseType));
        // A rank of 0 means not an array. Omitting the rank argument then changes the constructor
        // overload the generated code calls.
        if (type.ArrayRank > 0) {
            creation.Parameters.Add(new CodePrimitiveExpression(type.ArrayRank));
        }
        return creation;
    }

    /// <summary>
    /// Post-increment means the first name of a run uses suffix 0, and the counter then advances by
    /// one per declaration.
    /// </summary>
    private static string NextVariableName() {
        return string.Concat(LiteralStrings.a(""), variableCounter++);
    }

    /// <summary>
    /// Only the type and the name are set here. The initializer is filled in by AddDeclaration, and
    /// the declaration is not yet appended.
    /// </summary>
    private static CodeVariableDeclarationStatement NewDeclaration(string typeName) {
        CodeVariableDeclarationStatement declaration = new CodeVariableDeclarationStatement();
        declaration.Type = new CodeTypeReference(typeName);
        declaration.Name = NextVariableName();
        return declaration;
    }

    /// <summary>
    /// Completes the declaration with a constructor call of its own type using the given arguments,
    /// appends it, and returns a reference to its name. With no arguments this is a parameterless
    /// construction.
    /// </summary>
    private static CodeVariableReferenceExpression AddDeclaration(CodeVariableDeclarationStatement declaration, params CodeExpression[] arguments) {
        declaration.InitExpression = new CodeObjectCreateExpression(declaration.Type, arguments);
        statements.Add(declaration);
        return ReferenceTo(declaration);
    }

    /// <summary>
    /// Emits target.property = value as a separate statement, so the property is set after
    /// construction rather than through constructor arguments.
    /// </summary>
    private static void AddAssignment(CodeExpression target, string propertyName, CodeExpression value) {
        statements.Add(new CodeAssignStatement(new CodePropertyReferenceExpression(target, propertyName), value));
    }

    /// <summary>
    /// CodeStatementCollection.Add with an expression wraps it in a CodeExpressionStatement, so
    /// each item becomes its own call statement on the collection expression.
    /// </summary>
    private static void AddCall(CodeExpression collection, CodeExpression item) {
        statements.Add(new CodeMethodInvokeExpression(collection, LiteralStrings.a("\u001B>>"), item));
    }

    /// <summary>
    /// A new reference node is built from the name alone on each call, so many references to one
    /// variable do not share a node.
    /// </summary>
    private static CodeVariableReferenceExpression ReferenceTo(CodeVariableDeclarationStatement declaration) {
        return new CodeVariableReferenceExpression(declaration.Name);
    }
}
