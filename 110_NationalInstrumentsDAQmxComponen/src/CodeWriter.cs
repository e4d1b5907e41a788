using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Windows.Forms;
using NationalInstruments;
using NationalInstruments.MeasurementStudio;
using NationalInstruments.DAQmx;


namespace NationalInstruments.DAQmx.ComponentModel.Design
{
    /// <summary>
    /// A class for generating Code DOM statements
    /// </summary>
    internal class CodeWriter
    {
        #region Member Variables

        /// <summary>
        /// Step used by the for-loop overloads that take no increment count, so their generated
        /// loops read counter = counter + 1.
        /// </summary>
        private const int DefaultIterationIncrementCount = 1;
        /// <summary>
        /// One shared zero-length array for the overloads that pass no arguments. It is only read,
        /// never filled, so sharing it between calls is harmless.
        /// </summary>
        private static readonly string[] EmptyParameters = new string[0];
        /// <summary>
        /// The bottom entry is always the NormalCodeWriterContext pushed in the constructor. The
        /// end methods only pop a condition, iteration or try context, so the count never drops
        /// below one.
        /// </summary>
        private Stack<CodeWriterContext> _contextStack;

        #endregion Member Variables

        #region Construction

        /// <summary>
        /// Constructs the CodeWriter class
        /// </summary>
        public CodeWriter()
        {
            //Create the context stack
            _contextStack = new Stack<CodeWriterContext>();
            //Push a normal context so that statements start out being added to the
            //normal context
            _contextStack.Push(new NormalCodeWriterContext());
        }

        #endregion Construction

        #region Public Methods

        #region Writing Actual Statements

        #region Miscellaneous

        /// <summary>
        /// Writes a blank line
        /// </summary>
        public void WriteBlankLine()
        {
            // A CodeSnippetStatement with no text writes out as an empty line in the generated
            // source.
            CodeStatement blankLine = new CodeSnippetStatement();
            AddStatement(blankLine);
        }

        /// <summary>
        /// Write a comment
        /// </summary>
        /// <param name="comment">
        /// The comment to write
        /// </param>
        public void WriteComment(string comment)
        {
            ParameterCheck.ValidateNotNull(comment, "comment");
            CodeCommentStatement commentStatement = new CodeCommentStatement(comment);
            AddStatement(commentStatement);
        }

        /// <summary>
        /// Write a message box statment using the MessageBoxButtons.OK and
        /// MessageBoxIcon.Exclamation values.
        /// </summary>
        /// <param name="text">
        /// The text to display in the box.
        /// </param>
        /// <param name="caption">
        /// The caption of the box.
        /// </param>
        public void WriteMessageBoxShowErrorStatement(string text, string caption)
        {
            ParameterCheck.ValidateNotEmpty(text, "text");
            ParameterCheck.ValidateNotEmpty(caption, "caption");

            // Use this shortcut for error reports. It fixes the buttons to OK and the icon to
            // Exclamation, so callers supply only the two strings.
            WriteMessageBoxShowStatement(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Write a message box statement using the MessageBoxButtons.OK and
        /// MessageBoxIcon.Exclamation values and use a variable to generate the text.
        /// </summary>
        /// <param name="textVariableName">
        /// The name of the variable used to get the text in text the box.
        /// </param>
        /// <param name="caption">
        /// The caption of the box.
        /// </param>
        public void WriteMessageBoxShowErrorStatementWithTextVariable(string textVariableName, string caption)
        {
            ParameterCheck.ValidateNotEmpty(textVariableName, "textVariableName");
            ParameterCheck.ValidateNotEmpty(caption, "caption");

            // Same OK/Exclamation pair as the literal-text overload, but the message comes from a
            // variable in the generated code at run time.
            WriteMessageBoxShowStatementWithTextVariable(textVariableName, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Write a message box statement using the MessageBoxButtons.OK and
        /// MessageBoxIcon.Exclamation values and use a variable and pretext generated string.
        /// </summary>
        /// <param name="pretext">
        /// The string text to use before the variable in the text of the box.
        /// </param>
        /// <param name="textVariableName">
        /// The name of the variable used to get the text in text the box.
        /// </param>
        /// <param name="caption">
        /// The caption of the box.
        /// </param>
        public void WriteMessageBoxShowErrorStatementWithTextVariable(string pretext, string textVariableName, string caption)
        {
            ParameterCheck.ValidateNotEmpty(pretext, "pretext");
            ParameterCheck.ValidateNotEmpty(textVariableName, "textVariableName");
            ParameterCheck.ValidateNotEmpty(caption, "caption");

            // The message is built as pretext + variable in the generated code. The joining
            // happens when that code runs, not here.
            CodePrimitiveExpression textExpression = new CodePrimitiveExpression(pretext);
            CodeVariableReferenceExpression variableExpression = new CodeVariableReferenceExpression(textVariableName);
            // Add on a string and a variable reference becomes string concatenation in C#. For
            // example, "Error: " + msg.
            CodeBinaryOperatorExpression totalTextExpression = new CodeBinaryOperatorExpression(textExpression,
                CodeBinaryOperatorType.Add, variableExpression);
            WriteMessageBoxShowStatementCore(totalTextExpression, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Write a message box statement.
        /// </summary>
        /// <param name="text">
        /// The text to display in the box.
        /// </param>
        /// <param name="caption">
        /// The caption of the box.
        /// </param>
        /// <param name="buttons">
        /// The buttons to use in the box.
        /// </param>
        /// <param name="icon">
        /// The icon to use in the box.
        /// </param>
        public void WriteMessageBoxShowStatement(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            ParameterCheck.ValidateNotEmpty(text, "text");
            ParameterCheck.ValidateNotEmpty(caption, "caption");
            ParameterCheck.NoValidation(buttons, "buttons");
            ParameterCheck.NoValidation(icon, "icon");

            CodePrimitiveExpression textExpression = new CodePrimitiveExpression(text);
            WriteMessageBoxShowStatementCore(textExpression, caption, buttons, icon);
        }

        /// <summary>
        /// Write a message box statment.
        /// </summary>
        /// <param name="textVariableName">
        /// The name of the variable used to get the text to display in the box.
        /// </param>
        /// <param name="caption">
        /// The caption of the box.
        /// </param>
        /// <param name="buttons">
        /// The buttons to use in the box.
        /// </param>
        /// <param name="icon">
        /// The icon to use in the box.
        /// </param>
        public void WriteMessageBoxShowStatementWithTextVariable(string textVariableName, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            ParameterCheck.ValidateNotEmpty(textVariableName, "textVariableName");
            ParameterCheck.ValidateNotEmpty(caption, "caption");
            ParameterCheck.NoValidation(buttons, "buttons");
            ParameterCheck.NoValidation(icon, "icon");

            CodeVariableReferenceExpression textExpression = new CodeVariableReferenceExpression(textVariableName);
            WriteMessageBoxShowStatementCore(textExpression, caption, buttons, icon);
        }

        /// <summary>
        /// Writes a message box show method invocation statement based on stuff passed
        /// </summary>
        /// <param name="textExpression">Code Expression for the message</param>
        /// <param name="caption">caption for the message box</param>
        /// <param name="buttons">buttons for thte messagebox</param>
        /// <param name="icon">MessageBoxIcon</param>
        private void WriteMessageBoxShowStatementCore(CodeExpression textExpression, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            ParameterCheck.ValidateNotNull(textExpression, "textExpression");
            ParameterCheck.ValidateNotEmpty(caption, "caption");
            ParameterCheck.NoValidation(buttons, "buttons");
            ParameterCheck.NoValidation(icon, "icon");

            // Only the short type name is used, e.g. MessageBox rather than its
            // namespace-qualified name. The generated file therefore needs a using for
            // System.Windows.Forms to compile.
            CodeTypeReferenceExpression messageBoxReference = new CodeTypeReferenceExpression(typeof(MessageBox).Name);
            CodeMethodReferenceExpression messageBoxShowMethodReference = new CodeMethodReferenceExpression(messageBoxReference, ShowMethodName);
            CodePrimitiveExpression captionExpression = new CodePrimitiveExpression(caption);
            CodeTypeReferenceExpression buttonsReference = new CodeTypeReferenceExpression(typeof(MessageBoxButtons).Name);
            // Enum.GetName turns the value into its member name, e.g. OK, so the call comes out as
            // MessageBoxButtons.OK. A combined or undefined value has no name, and GetName returns
            // null for it.
            CodeFieldReferenceExpression buttonsExpression = new CodeFieldReferenceExpression(buttonsReference,
                Enum.GetName(typeof(MessageBoxButtons), buttons));
            CodeTypeReferenceExpression iconReference = new CodeTypeReferenceExpression(typeof(MessageBoxIcon).Name);
            CodeFieldReferenceExpression iconExpression = new CodeFieldReferenceExpression(iconReference,
                Enum.GetName(typeof(MessageBoxIcon), icon));
            CodeMethodInvokeExpression messageBoxShowExpression = new CodeMethodInvokeExpression(
                messageBoxShowMethodReference, textExpression, captionExpression, buttonsExpression, iconExpression);
            // Goes through AddExpression, so the active context wraps the call in an expression
            // statement.
            AddExpression(messageBoxShowExpression);
        }

        #endregion Miscellaneous

        #region Method Invocation

        /// <summary>
        /// Writes a method invocation which takes zero or
        /// more variable references as arguments (these are
        /// not checked against the list of variables that have
        /// been declared).
        /// </summary>
        public void WriteMethodInvocation(string methodName, params string[] variableNames)
        {
            // A null target object makes the call unqualified, i.e. methodName(a, b), resolved
            // against the generated class itself.
            CodeMethodReferenceExpression methodReference = new CodeMethodReferenceExpression(null, methodName);
            // The arguments are names of variables in the generated code, not values. An empty
            // params list produces a call with no arguments; a null array fails when Length is
            // read.
            CodeVariableReferenceExpression[] variableArguments = new CodeVariableReferenceExpression[variableNames.Length];
            int index = 0;
            foreach (string variableName in variableNames)
            {
                variableArguments[index++] = new CodeVariableReferenceExpression(variableName);
            }
            CodeMethodInvokeExpression methodInvocation = new CodeMethodInvokeExpression(methodReference, variableArguments);
            CodeExpressionStatement statement = new CodeExpressionStatement(methodInvocation);
            AddStatement(statement);
        }

        #endregion Method Invocation

        #region Property Set

        #region Basic Property Set

        /// <summary>
        /// Writes a property set statement where the right hand side is
        /// a primitive value
        /// </summary>
        /// <param name="referenceName">
        /// The name of the variable for which to set a property
        /// </param>
        /// <param name="propertyName">
        /// The name of the property to set
        /// </param>
        /// <param name="propertyValue">
        /// The value to set the property to
        /// </param>
        public void WritePropertySetWithPrimitiveValue(string referenceName, string propertyName, object propertyValue)
        {
            ParameterCheck.ValidateNotEmpty(referenceName, "referenceName");
            ParameterCheck.ValidateNotEmpty(propertyName, "propertyName");

            CodeVariableReferenceExpression referenceExpression = new CodeVariableReferenceExpression(referenceName);
            CodePropertyReferenceExpression propertyExpression = new CodePropertyReferenceExpression(referenceExpression, propertyName);
            // CodePrimitiveExpression writes the value as a literal, so propertyValue should be a
            // primitive or a string. A null value writes null.
            CodePrimitiveExpression primitiveExpression = new CodePrimitiveExpression(propertyValue);
            CodeAssignStatement assignStatement = new CodeAssignStatement(propertyExpression, primitiveExpression);
            AddStatement(assignStatement);
        }

        /// <summary>
        /// Writes a property set statement where the right hand side is
        /// a variable reference
        /// </summary>
        /// <param name="referenceName">
        /// The name of the variable for which to set a property
        /// </param>
        /// <param name="propertyName">
        /// The name of the property to set
        /// </param>
        /// <param name="variableName">
        /// The name of the variable to set the property to
        /// </param>
        public void WritePropertySetWithVariable(string referenceName, string propertyName, string variableName)
        {
            ParameterCheck.ValidateNotEmpty(referenceName, "referenceName");
            ParameterCheck.ValidateNotEmpty(propertyName, "propertyName");
            ParameterCheck.ValidateNotEmpty(variableName, "variableName");

            CodeVariableReferenceExpression referenceExpression = new CodeVariableReferenceExpression(referenceName);
            CodePropertyReferenceExpression propertyExpression = new CodePropertyReferenceExpression(referenceExpression, propertyName);
            CodeVariableReferenceExpression variableExpression = new CodeVariableReferenceExpression(variableName);
            CodeAssignStatement assignStatement = new CodeAssignStatement(propertyExpression, variableExpression);
            AddStatement(assignStatement);
        }

        #endregion Basic Property Set

        #region Array Property Set

        /// <summary>
        /// Writes a statement in the form needed to get the size of a given dimension
        /// of an array and set it to the specified property
        /// </summary>
        /// <param name="targetReferenceName">
        /// The name of the variable for which to set a property
        /// </param>
        /// <param name="targetPropertyName">
        /// The name of the property to set
        /// </param>
        /// <param name="arrayVariableName">
        /// The name of the variable referencing the array
        /// </param>
        /// <param name="dimension">
        /// The number representing the dimension whose 
        /// length to get and set
        /// </param>
        /// <returns>
        /// The statement in the form:
        /// targetReferenceName.targetPropertyName = arrayVariableName.GetLength(dimension);
        /// </returns>
        public void WritePropertySetWithArrayDimension(string targetReferenceName, string targetPropertyName, 
            string arrayVariableName, string dimension)
        {
            ParameterCheck.ValidateNotEmpty(targetReferenceName, "targetReferenceName");
            ParameterCheck.ValidateNotEmpty(targetPropertyName, "targetPropertyName");
            ParameterCheck.ValidateNotEmpty(arrayVariableName, "arrayVariableName");
            ParameterCheck.ValidateNotEmpty(dimension, "dimension");

            CodeVariableReferenceExpression targetReferenceExpression = new CodeVariableReferenceExpression(targetReferenceName);
            CodePropertyReferenceExpression targetPropertyExpression = new CodePropertyReferenceExpression(
                targetReferenceExpression, targetPropertyName);
            CodeVariableReferenceExpression arrayReferenceExpression = new CodeVariableReferenceExpression(arrayVariableName);
            // The dimension is a variable name in the generated code, not a number. GetLength
            // therefore receives whatever that variable holds at run time.
            CodeVariableReferenceExpression dimensionExpression = new CodeVariableReferenceExpression(dimension);
            CodeMethodInvokeExpression getArrayLengthExpression = new CodeMethodInvokeExpression(arrayReferenceExpression,
                "GetLength", dimensionExpression);
            CodeAssignStatement assignStatement = new CodeAssignStatement(targetPropertyExpression, getArrayLengthExpression);
            AddStatement(assignStatement);
        }

        /// <summary>
        /// Writes a statement in the form needed to get the value of a 1-dimensional array element
        /// and into the specified property
        /// </summary>
        /// <param name="targetReferenceName">
        /// The name of the variable for which to set a property
        /// </param>
        /// <param name="targetPropertyName">
        /// The name of the property to set
        /// </param>
        /// <param name="arrayVariableName">
        /// The name of the variable referencing the array
        /// </param>
        /// <param name="index">
        /// The string index to the array element to get
        /// </param>
        /// <returns>
        /// The statement in the form:
        /// targetReferenceName.targetPropertyName = arrayVariableName[index];
        /// </returns>
        public void WritePropertySetWith1DArrayElement(string targetReferenceName, string targetPropertyName,
            string arrayVariableName, string index)
        {
            ParameterCheck.ValidateNotEmpty(targetReferenceName, "targetReferenceName");
            ParameterCheck.ValidateNotEmpty(targetPropertyName, "targetPropertyName");
            ParameterCheck.ValidateNotEmpty(arrayVariableName, "arrayVariableName");
            ParameterCheck.ValidateNotEmpty(index, "index");

            CodeVariableReferenceExpression targetReferenceExpression = new CodeVariableReferenceExpression(targetReferenceName);
            CodePropertyReferenceExpression targetPropertyExpression = new CodePropertyReferenceExpression(
                targetReferenceExpression, targetPropertyName);
            CodeVariableReferenceExpression arrayReferenceExpression = new CodeVariableReferenceExpression(arrayVariableName);
            // The index is emitted as a variable reference, not as a literal, so passing "0" would
            // produce an identifier named 0.
            CodeVariableReferenceExpression[] indexExpression = { new CodeVariableReferenceExpression(index) };
            CodeArrayIndexerExpression arrayIndexerExpression = new CodeArrayIndexerExpression(arrayReferenceExpression, indexExpression);
            CodeAssignStatement assignStatement = new CodeAssignStatement(targetPropertyExpression, arrayIndexerExpression);
            AddStatement(assignStatement);
        }

        /// <summary>
        /// Writes a statement in the form needed to get the value of a 2-dimensional array element
        /// and into the specified property
        /// </summary>
        /// <param name="targetReferenceName">
        /// The name of the variable for which to set a property
        /// </param>
        /// <param name="targetPropertyName">
        /// The name of the property to set
        /// </param>
        /// <param name="arrayVariableName">
        /// The name of the variable referencing the array
        /// </param>
        /// <param name="indexFirstDimension">
        /// The name of the variable that references the index of the dimension
        /// indexed for the property
        /// </param>
        /// <param name="indexSecondDimension">
        /// The name of the variable that references the index of the dimension
        /// indexed for the property.
        /// </param>
        /// <returns>
        /// The statement in the form:
        /// targetReferenceName.targetPropertyName = arrayVariableName[indexFirstDimension, indexSecondDimension];
        /// </returns>
        public void WritePropertySetWith2DArrayElement(string targetReferenceName, string targetPropertyName,
            string arrayVariableName, string indexFirstDimension, string indexSecondDimension)
        {
            ParameterCheck.ValidateNotEmpty(targetReferenceName, "targetReferenceName");
            ParameterCheck.ValidateNotEmpty(targetPropertyName, "targetPropertyName");
            ParameterCheck.ValidateNotEmpty(arrayVariableName, "arrayVariableName");
            ParameterCheck.ValidateNotEmpty(indexFirstDimension, "indexFirstDimension");
            ParameterCheck.ValidateNotEmpty(indexSecondDimension, "indexSecondDimension");

            CodeVariableReferenceExpression targetReferenceExpression = new CodeVariableReferenceExpression(targetReferenceName);
            CodePropertyReferenceExpression targetPropertyExpression = new CodePropertyReferenceExpression(
                targetReferenceExpression, targetPropertyName);
            CodeVariableReferenceExpression arrayReferenceExpression = new CodeVariableReferenceExpression(arrayVariableName);
            // The order matters: the first name indexes the first dimension, giving
            // arrayVariableName[first, second].
            CodeVariableReferenceExpression[] indexExpressions = { new CodeVariableReferenceExpression(indexFirstDimension), 
                new CodeVariableReferenceExpression(indexSecondDimension) };
            CodeArrayIndexerExpression arrayIndexerExpression = new CodeArrayIndexerExpression(arrayReferenceExpression, indexExpressions);
            CodeAssignStatement assignStatement = new CodeAssignStatement(targetPropertyExpression, arrayIndexerExpression);
            AddStatement(assignStatement);
        }

        #endregion Array Property Set

        #region Collection Property Set

        /// <summary>
        /// Writes a property set statement where the name of collection
        /// is in a variable
        /// </summary>
        /// <param name="containerName">
        /// The name of the reference containing the collection
        /// </param>
        /// <param name="collectionName">
        /// The name of the collection containing the objects we want to set
        /// the property for
        /// </param>
        /// <param name="index">
        /// The index of the object we want to set the property for; this
        /// is typically a string
        /// </param>
        /// <param name="propertyName">
        /// The name of the property to set
        /// </param>
        /// <param name="variableName">
        /// The name of the variable to set the property to
        /// </param>
        /// <param name="variableType">
        /// The type of the variable being set; if it is not type string,
        /// we will append .ToString() to it
        /// </param>
        public void WriteStringPropertySetForCollectionInContainerWithVariable(
            string containerName, string collectionName, string index,
            string propertyName, string variableName, Type variableType)
        {
            ParameterCheck.ValidateNotEmpty(containerName, "containerName");
            ParameterCheck.ValidateNotEmpty(collectionName, "collectionName");
            ParameterCheck.ValidateNotEmpty(index, "index");
            ParameterCheck.ValidateNotEmpty(propertyName, "propertyName");
            ParameterCheck.ValidateNotEmpty(variableName, "variableName");

            CodeVariableReferenceExpression containerExpression = new CodeVariableReferenceExpression(containerName);
            CodePropertyReferenceExpression collectionExpression = new CodePropertyReferenceExpression(
                containerExpression, collectionName);
            // The collection is indexed through the same array-indexer syntax, so the generated
            // code relies on the collection exposing an indexer that accepts this variable.
            CodeVariableReferenceExpression[] indexExpression = { new CodeVariableReferenceExpression(index) };
            CodeArrayIndexerExpression arrayIndexerExpression = new CodeArrayIndexerExpression(
                collectionExpression, indexExpression);
            CodePropertyReferenceExpression propertyExpression = new CodePropertyReferenceExpression(
                arrayIndexerExpression, propertyName);
            CodeVariableReferenceExpression variableExpression = new CodeVariableReferenceExpression(variableName);
            CodeAssignStatement assignStatement;
            // Any type that is not string appends .ToString() so the target always receives a
            // string. A null variableType also takes this branch, because IsAssignableFrom(null)
            // returns false.
            if (!typeof(string).IsAssignableFrom(variableType))
            {
                CodeMethodReferenceExpression toStringReference = new CodeMethodReferenceExpression(variableExpression, "ToString");
                CodeMethodInvokeExpression toStringExpression = new CodeMethodInvokeExpression(toStringReference);
                assignStatement = new CodeAssignStatement(propertyExpression, toStringExpression);
            }
            else
            {
                assignStatement = new CodeAssignStatement(propertyExpression, variableExpression);
            }

            AddStatement(assignStatement);
        }

        #endregion Collection Property Set

        #endregion Property Set

        #region Retrieve Data From Event

        /// <summary>
        /// Retrieve the data from an event
        /// This method will generate declaration for variableName as 
        /// "variableType variableName = referenceName.methodName()"
        /// </summary>
        /// <param name="variableType">
        /// The type of the object being generated
        /// </param>
        /// <param name="variableName">
        /// The name of the variable to declare
        /// </param>
        /// <param name="referenceName">
        /// The name of the object implements the method need to be invoked
        /// </param>
        /// <param name="methodName">
        /// The name of the method name to be invoked
        /// </param>
        public void RetriveDataFromEvent(Type variableType, string variableName, string referenceName, string methodName)
        {
            ParameterCheck.ValidateNotNull(variableType, "variableType");
            ParameterCheck.ValidateNotEmpty(variableName, "variableName");
            ParameterCheck.ValidateNotEmpty(referenceName, "referenceName");

            CodeVariableReferenceExpression argument = new CodeVariableReferenceExpression(referenceName);
            // No arguments are passed. The generated line is variableType variableName =
            // referenceName.methodName().
            CodeMethodInvokeExpression methodInvoke = new CodeMethodInvokeExpression(argument, methodName);
            CodeVariableDeclarationStatement variableDeclaration = new CodeVariableDeclarationStatement(variableType, variableName,
                methodInvoke);
            AddStatement(variableDeclaration);
        }

        #endregion Retrieve Data From Event

        #region Variable Declaration With Initialization

        /// <summary>
        /// Write a variable declaration with an object created with the "new" keyword
        /// for a constructor that has no parameters
        /// </summary>
        /// <param name="variableType">
        /// The type of the variable to be declared
        /// </param>
        /// <param name="variableName">
        /// The name of the variable
        /// </param>
        public void WriteVariableDeclarationWithConstructor(Type variableType, string variableName)
        {
            ParameterCheck.ValidateNotNull(variableType, "variableType");
            ParameterCheck.ValidateNotEmpty(variableName, "variableName");

            // Delegates with a zero-length argument list, which produces new T().
            WriteVariableDeclarationWithConstructor(variableType, variableName, EmptyParameters);
        }

        /// <summary>
        /// Write a variable declaration with an object created with the "new" keyword
        /// for a constructor with one parameter
        /// </summary>
        /// <param name="variableType">
        /// The type of the variable to be declared
        /// </param>
        /// <param name="variableName">
        /// The name of the variable
        /// </param>
        /// <param name="parameter">
        /// Name of the variable that will be passed as the
        /// constructor parameter
        /// </param>
        public void WriteVariableDeclarationWithConstructor(Type variableType,
            string variableName, string parameter)
        {
            ParameterCheck.ValidateNotNull(variableType, "variableType");
            ParameterCheck.ValidateNotEmpty(variableName, "variableName");
            ParameterCheck.ValidateNotEmpty(parameter, "parameter");
            // A one-element array, so the general overload emits new T(parameter).
            WriteVariableDeclarationWithConstructor(variableType, variableName, new[] { parameter });
        }

        /// <summary>
        /// Write a variable declaration with an object created with the "new" keyword
        /// for a constructor with one or more parameters
        /// </summary>
        /// <param name="variableType">
        /// The type of the variable to be declared
        /// </param>
        /// <param name="variableName">
        /// The name of the variable
        /// </param>
        /// <param name="parameters">
        /// An array of parameter names
        /// </param>
        public void WriteVariableDeclarationWithConstructor(Type variableType,
            string variableName, string[] parameters)
        {
            ParameterCheck.ValidateNotNull(variableType, "variableType");
            ParameterCheck.ValidateNotEmpty(variableName, "variableName");
            ParameterCheck.ValidateNotNull(parameters, "parameters");

            CodeTypeReference variableTypeReference = new CodeTypeReference(variableType);
            // Each name becomes a variable reference in the constructor call. For example,
            // {"a","b"} yields new T(a, b).
            CodeVariableReferenceExpression[] variableParameters = new CodeVariableReferenceExpression[parameters.Length];
            int index = 0;
            foreach (string parameter in parameters)
            {
                variableParameters[index++] = new CodeVariableReferenceExpression(parameter);
            }
            CodeObjectCreateExpression objectCreateExpression = new CodeObjectCreateExpression(variableTypeReference, variableParameters);
            CodeVariableDeclarationStatement variableDeclarationStatement = new CodeVariableDeclarationStatement(variableTypeReference,
                variableName, objectCreateExpression);
            AddStatement(variableDeclarationStatement);
        }

        /// <summary>
        /// Write an array declaration statment.
        /// </summary>
        /// <param name="arrayType">
        /// The full name value of the array type.
        /// This is not the element type.
        /// </param>
        /// <param name="variableName">
        /// The name to give the array variable.
        /// </param>
        /// <param name="elementType">
        /// The full name value of the array element type.
        /// </param>
        /// <param name="referenceName">
        /// The name of the reference object.
        /// </param>
        /// <param name="propertyName">
        /// The name of the property to get the array length from.
        /// </param>
        public void WriteVariableDeclarationArray1D(string arrayType, string variableName, string elementType, string referenceName, string propertyName)
        {
            ParameterCheck.ValidateNotNull(arrayType, "arrayType");
            ParameterCheck.ValidateNotEmpty(variableName, "variableName");
            ParameterCheck.ValidateNotEmpty(elementType, "elementType");
            ParameterCheck.ValidateNotEmpty(referenceName, "referenceName");
            ParameterCheck.ValidateNotEmpty(propertyName, "propertyName");

            CodeVariableReferenceExpression referenceExpression = new CodeVariableReferenceExpression(referenceName);
            CodePropertyReferenceExpression propertyExpression = new CodePropertyReferenceExpression(referenceExpression, propertyName);
            // The element type is given by name here, and the length is read from
            // referenceName.propertyName when the generated code runs.
            CodeArrayCreateExpression arrayCreateExpression = new CodeArrayCreateExpression(elementType, propertyExpression);
            CodeVariableDeclarationStatement variableDeclaration = new CodeVariableDeclarationStatement(arrayType, variableName, arrayCreateExpression);
            AddStatement(variableDeclaration);
        }

        /// <summary>
        /// Write an array declaration statment.
        /// </summary>
        /// <param name="variableType">
        /// The type of the array to declare.  If it is not an array
        /// type it will throw an exception.
        /// </param>
        /// <param name="variableName">
        /// The name to give the array varaible.
        /// </param>
        /// <param name="referenceName">
        /// The name of the reference object.
        /// </param>
        /// <param name="propertyName">
        /// The name of the property to get the array length from.
        /// </param>
        public void WriteVariableDeclarationArray1D(Type variableType, string variableName, string referenceName, string propertyName)
        {
            ParameterCheck.ValidateNotNull(variableType, "variableType");
            ParameterCheck.ValidateNotEmpty(variableName, "variableName");
            ParameterCheck.ValidateNotEmpty(referenceName, "referenceName");
            ParameterCheck.ValidateNotEmpty(propertyName, "propertyName");

            // An array type is required because its element type is needed for the new[]
            // expression. A non-array Type would make GetElementType return null.
            if (!variableType.IsArray)
                throw ExceptionBuilder.TypeArgumentMustBeArray();

            CodeVariableReferenceExpression referenceExpression = new CodeVariableReferenceExpression(referenceName);
            CodePropertyReferenceExpression propertyExpression = new CodePropertyReferenceExpression(referenceExpression, propertyName);
            // For example, double[] with reader.Count gives double[] x = new double[reader.Count].
            CodeArrayCreateExpression arrayCreateExpression = new CodeArrayCreateExpression(variableType.GetElementType(), propertyExpression);
            CodeVariableDeclarationStatement variableDeclaration = new CodeVariableDeclarationStatement(variableType, variableName, arrayCreateExpression);
            AddStatement(variableDeclaration);
        }

        /// <summary>
        /// Write an array declaration statement.
        /// </summary>
        /// <param name="variableType">
        /// The type of the array to declare.  If it is not an array
        /// type, it will throw an exception.
        /// </param>
        /// <param name="variableName">
        /// The name to give the array variable.
        /// </param>
        /// <param name="referenceName">
        /// The name of the reference object.
        /// </param>
        /// <param name="propertyName1">
        /// The name of the first property to get the array length from.
        /// </param>
        /// <param name="propertyName2">
        /// The name of the second property to get the array length from.
        /// </param>
        public void WriteVariableDeclarationArray2D(Type variableType, string variableName, 
            string referenceName, string propertyName1, string propertyName2)
        {
            ParameterCheck.ValidateNotNull(variableType, "variableType");
            ParameterCheck.ValidateNotEmpty(variableName, "variableName");
            ParameterCheck.ValidateNotEmpty(referenceName, "referenceName");
            ParameterCheck.ValidateNotEmpty(propertyName1, "propertyName1");
            ParameterCheck.ValidateNotEmpty(propertyName2, "propertyName2");

            if (!variableType.IsArray)
                throw ExceptionBuilder.TypeArgumentMustBeArray();

            // CodeArrayCreateExpression describes only single-dimension arrays, so the rectangular
            // case is built through Array.CreateInstance instead.
            CodeExpression arrayCreationExpression = CreateArrayCreationExpression2D(variableType, referenceName,
                propertyName1, propertyName2);
            CodeVariableDeclarationStatement variableDeclaration = new CodeVariableDeclarationStatement(variableType, variableName, arrayCreationExpression);
            AddStatement(variableDeclaration);
        }

        /// <summary>
        /// Write a variable declaration for a generic delegate type with an
        /// association assignment statement.
        /// </summary>
        /// <param name="genericType">
        /// The type of the declared variable.  The type should include the full
        /// type name but not the generic element type.  If you want the delegate
        /// to be System.ThreadStart<Foo[]> then you would just supply the full type
        /// name for System.ThreadStart.
        /// </param>
        /// <param name="elementType">
        /// The type of the generic element.
        /// </param>
        /// <param name="referenceName">
        /// The name of the reference object.
        /// </param>
        /// <param name="methodName">
        /// The name of the method through which the generic object
        /// interacts with the referecne object.
        /// </param>
        public void WriteVariableDeclarationGenericDelegateAssignment(string genericType, Type elementType, string referenceName, string methodName)
        {
            ParameterCheck.ValidateNotEmpty(genericType, "genericType");
            ParameterCheck.ValidateNotNull(elementType, "elementType");
            ParameterCheck.ValidateNotEmpty(referenceName, "referenceName");
            ParameterCheck.ValidateNotEmpty(methodName, "methodName");

            // The generic argument is attached to the type reference. For example, genericType
            // "System.Action" with elementType int[] gives System.Action<int[]>.
            CodeTypeReference variableTypeReference = new CodeTypeReference(genericType, new CodeTypeReference(elementType));
            CodeDelegateCreateExpression delegateCreateExpression = new CodeDelegateCreateExpression(variableTypeReference,
                new CodeThisReferenceExpression(), methodName);
            // The declared variable takes referenceName as its own name.
            CodeVariableDeclarationStatement variableDeclaration = new CodeVariableDeclarationStatement(variableTypeReference,
                referenceName, delegateCreateExpression);
            AddStatement(variableDeclaration);
        }

        #endregion Variable Declaration With Initialization

        #region Array Set Statements

        /// <summary>
        /// Write a statement to set an array element using an instance method.
        /// </summary>
        /// <param name="arrayName">
        /// The name of the array.
        /// </param>
        /// <param name="indexVariableName">
        /// The name of the variable representing the index.
        /// </param>
        /// <param name="referenceName">
        /// The name of the reference object.
        /// </param>
        /// <param name="methodName">
        /// The name of the method to call.
        /// </param>
        public void WriteArray1DSetWithInstanceMethodCall(string arrayName, string indexVariableName, string referenceName, string methodName)
        {
            ParameterCheck.ValidateNotEmpty(arrayName, "arrayName");
            ParameterCheck.ValidateNotEmpty(indexVariableName, "indexVariableName");
            ParameterCheck.ValidateNotEmpty(referenceName, "referenceName");
            ParameterCheck.ValidateNotEmpty(methodName, "methodName");

            // Produces arrayName[index] = referenceName.methodName(), with no arguments to the
            // method.
            CodeArrayIndexerExpression arrayIndexer = CreateArray1DIndexExpression(arrayName, indexVariableName);
            CodeMethodInvokeExpression methodInvocation = CreateInstanceMethodInvocation(referenceName, methodName);
            CodeAssignStatement assignStatement = new CodeAssignStatement(arrayIndexer, methodInvocation);
            AddStatement(assignStatement);
        }

        /// <summary>
        /// Write a statement to set an array element using a static method.
        /// </summary>
        /// <param name="arrayName">
        /// The name of the array.
        /// </param>
        /// <param name="indexVariableName">
        /// The name of the variable representing the index.
        /// </param>
        /// <param name="methodType">
        /// The type of class that has the static method.
        /// </param>
        /// <param name="methodName">
        /// The name of the method to call.
        /// </param>
        /// <param name="parameterName">
        /// The name of the parameter to pass to the static method.
        /// </param>
        public void WriteArray1DSetWithStaticMethodCall(string arrayName, string indexVariableName, Type methodType, string methodName, string parameterName)
        {
            ParameterCheck.ValidateNotEmpty(arrayName, "arrayName");
            ParameterCheck.ValidateNotEmpty(indexVariableName, "indexVariableName");
            ParameterCheck.ValidateNotNull(methodType, "methodType");
            ParameterCheck.ValidateNotEmpty(methodName, "methodName");
            ParameterCheck.ValidateNotEmpty(parameterName, "parameterName");

            CodeArrayIndexerExpression arrayIndexer = CreateArray1DIndexExpression(arrayName, indexVariableName);
            // The static call receives exactly one variable argument, e.g. arr[i] = T.M(p).
            CodeMethodInvokeExpression methodInvocation = CreateStaticMethodInvocation(methodType, methodName, parameterName);
            CodeAssignStatement assignStatement = new CodeAssignStatement(arrayIndexer, methodInvocation);
            AddStatement(assignStatement);
        }

        /// <summary>
        /// Write a statement to set a 2D array element using an instance method.
        /// </summary>
        /// <param name="arrayName">
        /// The name of the array.
        /// </param>
        /// <param name="indexVariableName1">
        /// The name of the first dimension index variable.
        /// </param>
        /// <param name="indexVariableName2">
        /// The name of the second dimension index variable.
        /// </param>
        /// <param name="referenceName">
        /// The name of the reference object.
        /// </param>
        /// <param name="methodName">
        /// The name of the method to call.
        /// </param>
        public void WriteArray2DSetWithInstanceMethodCall(string arrayName, string indexVariableName1, string indexVariableName2, string referenceName, string methodName)
        {
            ParameterCheck.ValidateNotEmpty(arrayName, "arrayName");
            ParameterCheck.ValidateNotEmpty(indexVariableName1, "indexVariableName1");
            ParameterCheck.ValidateNotEmpty(indexVariableName2, "indexVariableName2");
            ParameterCheck.ValidateNotEmpty(referenceName, "referenceName");
            ParameterCheck.ValidateNotEmpty(methodName, "methodName");

            // Produces arrayName[i, j] = referenceName.methodName().
            CodeExpression arrayIndexer = CreateArray2DIndexExpression(arrayName, indexVariableName1, indexVariableName2);
            CodeMethodInvokeExpression methodInvocation = CreateInstanceMethodInvocation(referenceName, methodName);
            CodeAssignStatement assignStatement = new CodeAssignStatement(arrayIndexer, methodInvocation);
            AddStatement(assignStatement);
        }

        /// <summary>
        /// Write a statement to set a 2D array element using a static method.
        /// </summary>
        /// <param name="arrayName">
        /// The name of the array.
        /// </param>
        /// <param name="indexVariableName1">
        /// The name of the first dimension index variable.
        /// </param>
        /// <param name="indexVariableName2">
        /// The name of the second dimension index variable.
        /// </param>
        /// <param name="methodType">
        /// The type of the class that has the static method.
        /// </param>
        /// <param name="methodName">
        /// The name of the method to call.
        /// </param>
        /// <param name="parameterName">
        /// The name of the parameter to pass to the static method.
        /// </param>
        public void WriteArray2DSetWithStaticMethodCall(string arrayName, string indexVariableName1, string indexVariableName2, Type methodType, string methodName, string parameterName)
        {
            ParameterCheck.ValidateNotEmpty(arrayName, "arrayName");
            ParameterCheck.ValidateNotEmpty(indexVariableName1, "indexVariableName1");
            ParameterCheck.ValidateNotEmpty(indexVariableName2, "indexVariableName2");
            ParameterCheck.ValidateNotNull(methodType, "methodType");
            ParameterCheck.ValidateNotEmpty(methodName, "methodName");
            ParameterCheck.ValidateNotEmpty(parameterName, "parameterName");

            CodeExpression arrayIndexer = CreateArray2DIndexExpression(arrayName, indexVariableName1, indexVariableName2);
            CodeMethodInvokeExpression methodInvocation = CreateStaticMethodInvocation(methodType, methodName, parameterName);
            CodeAssignStatement assignStatement = new CodeAssignStatement(arrayIndexer, methodInvocation);
            AddStatement(assignStatement);
        }

        #endregion Array Set Statements

        #region Property Reference Variable Declaration

        /// <summary>
        /// Write a variable declaration to initialize with the value of a
        /// property
        /// </summary>
        /// <param name="variableType">
        /// The type of the variable to be declared
        /// </param>
        /// <param name="variableName">
        /// The name of the variable
        /// </param>
        /// <param name="referenceName">
        /// The name of the variable that owns the property to read
        /// from
        /// </param>
        /// <param name="propertyName">
        /// The name of the property to read and initialize the new
        /// variable with
        /// </param>
        /// <param name="subPropertyName">
        /// The name of the property on the property of the object
        /// </param>
        public void WriteVariableDeclarationWithPropertyReference(Type variableType, string variableName, string referenceName,
            string propertyName, string subPropertyName)
        {
            ParameterCheck.ValidateNotNull(variableType, "variableType");
            ParameterCheck.ValidateNotEmpty(variableName, "variableName");
            ParameterCheck.ValidateNotEmpty(referenceName, "referenceName");
            ParameterCheck.ValidateNotEmpty(propertyName, "propertyName");
			ParameterCheck.ValidateNotEmpty(subPropertyName, "subPropertyName");

            CodeVariableReferenceExpression referenceExpression = new CodeVariableReferenceExpression(referenceName);
            CodePropertyReferenceExpression propertyExpression = new CodePropertyReferenceExpression(referenceExpression, propertyName);
            // Two property hops: variableName = referenceName.propertyName.subPropertyName.
            CodePropertyReferenceExpression subPropertyExpression = new CodePropertyReferenceExpression(propertyExpression, subPropertyName);
            CodeVariableDeclarationStatement variableDeclarationStatement = new CodeVariableDeclarationStatement(variableType,
                variableName, subPropertyExpression);
            AddStatement(variableDeclarationStatement);
        }

        /// <summary>
        /// Write a variable declaration to initialize with the value of a
        /// property as indexed by a property.
        /// </summary>
        /// <param name="variableType">
        /// The type of the variable to be declared
        /// </param>
        /// <param name="variableName">
        /// The name of the variable
        /// </param>
        /// <param name="propertyName">
        /// The name of the property to read and initialize the new variable with
        /// </param>
        /// <param name="subPropertyName">
        /// The name of the sub-property
        /// </param>
        /// <param name="indexVariableName">
        /// The name of the index variable on the property.
        /// </param>
        public void WriteVariableDeclarationWithPropertyIndex(string variableType, string variableName, string propertyName, string subPropertyName, string indexVariableName)
        {
            ParameterCheck.ValidateNotEmpty(variableType, "variableType");
            ParameterCheck.ValidateNotEmpty(variableName, "variableName");
            ParameterCheck.ValidateNotEmpty(propertyName, "propertyName");
            ParameterCheck.ValidateNotEmpty(subPropertyName, "subPropertyName");
            ParameterCheck.ValidateNotEmpty(indexVariableName, "indexVariableName");

            // Unlike the other declarations, the chain starts at this, giving
            // this.propertyName.subPropertyName[index].
            CodeThisReferenceExpression thisExpression = new CodeThisReferenceExpression();
            CodePropertyReferenceExpression propertyExpression = new CodePropertyReferenceExpression(thisExpression, propertyName);
            CodePropertyReferenceExpression subPropertyExpression = new CodePropertyReferenceExpression(propertyExpression, subPropertyName);
            CodeVariableReferenceExpression indexExpression = new CodeVariableReferenceExpression(indexVariableName);
            // The indexer is applied to the sub-property, so that member must be an array or
            // expose an indexer taking this variable.
            CodeArrayIndexerExpression arrayIndexerExpression = new CodeArrayIndexerExpression(subPropertyExpression, indexExpression);
            CodeVariableDeclarationStatement variableDeclarationStatement = new CodeVariableDeclarationStatement(variableType,
                variableName, arrayIndexerExpression);
            AddStatement(variableDeclarationStatement);
        }

        #endregion Property Reference Variable Declaration

        #region Method Invocation Variable Declaration

        /// <summary>
        /// Write a variable declaration where the variable is set to the
        /// return value of a method call.
        /// </summary>
        /// <param name="variableType">
        /// The type of the variable to be declared
        /// </param>
        /// <param name="variableName">
        /// The name of the variable
        /// </param>
        /// <param name="referenceName">
        /// The name of the variable to be used to invoke the method
        /// </param>
        /// <param name="methodName">
        /// The name of the method to invoke
        /// </param>
        public void WriteVariableDeclarationWithInstanceMethodCall(Type variableType, string variableName, string referenceName, string methodName)
        {
            ParameterCheck.ValidateNotNull(variableType, "variableType");
            ParameterCheck.ValidateNotEmpty(variableName, "variableName");
            ParameterCheck.ValidateNotEmpty(referenceName, "referenceName");
            ParameterCheck.ValidateNotEmpty(methodName, "methodName");

            // Passes the shared empty array, which yields a call with no arguments.
            WriteVariableDeclarationWithInstanceMethodCall(variableType, variableName, referenceName, methodName,
                EmptyParameters);
        }

        /// <summary>
        /// Write a variable declaration where the variable is set to the return
        /// value of a method call passing a single parameter
        /// </summary>
        /// <param name="variableType">
        /// The type of the variable to be declared
        /// </param>
        /// <param name="variableName">
        /// The name of the variable
        /// </param>
        /// <param name="referenceName">
        /// The name of the variable to be used to invoke the method
        /// </param>
        /// <param name="methodName">
        /// The name of the method to invoke
        /// </param>
        /// <param name="parameterName">
        /// The name of the variable representing the parameter to pass
        /// to the method
        /// </param>
        public void WriteVariableDeclarationWithInstanceMethodCall(Type variableType, string variableName, string referenceName, string methodName,
            string parameterName)
        {
            ParameterCheck.ValidateNotNull(variableType, "variableType");
            ParameterCheck.ValidateNotEmpty(variableName, "variableName");
            ParameterCheck.ValidateNotEmpty(referenceName, "referenceName");
            ParameterCheck.ValidateNotEmpty(methodName, "methodName");
            ParameterCheck.ValidateNotEmpty(parameterName, "parameterName");

            WriteVariableDeclarationWithInstanceMethodCall(variableType, variableName, referenceName, methodName,
                new[] { parameterName });
        }

        /// <summary>
        /// Write a variable declaration where the variable is set to the return
        /// value of a method call passing multiple parameters
        /// </summary>
        /// <param name="variableType">
        /// The type of the variable to be declared
        /// </param>
        /// <param name="variableName">
        /// The name of the variable
        /// </param>
        /// <param name="referenceName">
        /// The name of the variable to be used to invoke the method
        /// </param>
        /// <param name="methodName">
        /// The name of the method to invoke
        /// </param>
        /// <param name="parameterNames">
        /// An array of variable names representing the parameters 
        /// to pass to the method
        /// </param>
        public void WriteVariableDeclarationWithInstanceMethodCall(Type variableType, string variableName, string referenceName, string methodName,
            string[] parameterNames)
        {
            ParameterCheck.ValidateNotNull(variableType, "variableType");
            ParameterCheck.ValidateNotEmpty(variableName, "variableName");
            ParameterCheck.ValidateNotEmpty(referenceName, "referenceName");
            ParameterCheck.ValidateNotEmpty(methodName, "methodName");
            ParameterCheck.ValidateNotNull(parameterNames, "parameterNames");

            CodeMethodInvokeExpression methodInvokeExpression = CreateInstanceMethodInvocation(referenceName, methodName, parameterNames);
            CodeVariableDeclarationStatement variableDeclarationStatement = new CodeVariableDeclarationStatement(variableType,
                variableName, methodInvokeExpression);
            AddStatement(variableDeclarationStatement);
        }

        /// <summary>
        /// Write a variable declaration where the variable is set to the return
        /// value of a method call passing a primitive parameter
        /// </summary>
        /// <param name="variableType">
        /// The type of the variable to be declared
        /// </param>
        /// <param name="variableName">
        /// The name of the variable
        /// </param>
        /// <param name="referenceName">
        /// The name of the variable to be used to invoke the method
        /// </param>
        /// <param name="methodName">
        /// The name of the method to invoke
        /// </param>
        /// <param name="parameterValue">
        /// The value of the parameter to be used in the primative expression
        /// </param>
        public void WriteVariableDeclarationWithInstanceMethodCallPrimitive(Type variableType, string variableName,
            string referenceName, string methodName, object parameterValue)
        {
            ParameterCheck.ValidateNotNull(variableType, "variableType");
            ParameterCheck.ValidateNotEmpty(variableName, "variableName");
            ParameterCheck.ValidateNotEmpty(referenceName, "referenceName");
            ParameterCheck.ValidateNotEmpty(methodName, "methodName");
            ParameterCheck.ValidateNotNull(parameterValue, "parameterValue");

            CodeVariableReferenceExpression variableReferenceExpression = new CodeVariableReferenceExpression(referenceName);
            CodeMethodReferenceExpression methodReferenceExpression = new CodeMethodReferenceExpression(variableReferenceExpression,
                methodName);
            // The argument is written as a literal, not as a variable reference. That is the
            // difference from the string-based overloads.
            CodePrimitiveExpression primitiveExpression = new CodePrimitiveExpression(parameterValue);
            CodeMethodInvokeExpression methodInvokeExpression = new CodeMethodInvokeExpression(methodReferenceExpression,
                primitiveExpression);
            CodeVariableDeclarationStatement variableDeclarationStatement = new CodeVariableDeclarationStatement(variableType,
                variableName, methodInvokeExpression);
            AddStatement(variableDeclarationStatement);
        }

        #endregion Method Invocation Variable Declaration

        #region Generic Conversion Statement

        /// <summary>
        /// Writes a statement to declare a variable as a result
        /// of a conversion call of the specified variable.  The conversion type
        /// can only be a primitive (string, int, uint, double, etc.) or a NI Enum.
        /// This type of conversion requires a reference to a library that can do
        /// primitive conversions to be included in the designer
        /// </summary>
        /// <param name="variableType">
        /// The type of the variable being generated
        /// </param>
        /// <param name="variableName">
        /// The name of the new variable
        /// </param>
        /// <param name="parameterName">
        /// The name of the variable being used for conversion
        /// </param>
        public void WriteVariableDeclarationWithConversion(
            Type variableType,
            string variableName, string parameterName)
        {
            ParameterCheck.ValidateNotNull(variableType, "variableType");
            ParameterCheck.ValidateNotEmpty(variableName, "variableName");
            ParameterCheck.ValidateNotEmpty(parameterName, "parameterName");

            // Emits NationalInstruments.DataConverter.Convert<T>(parameterName), so the generated
            // project must reference the library that defines that converter.
            CodeExpression conversionExpression = CreateGenericVariableConversion(parameterName, variableType);
            CodeVariableDeclarationStatement variableDeclarationStatement = new CodeVariableDeclarationStatement(variableType,
                variableName, conversionExpression);
            AddStatement(variableDeclarationStatement);
        }

        #endregion Generic Conversion Statement

        #region Collection Operations

        /// <summary>
        /// Add an arbitrary item to a collection
        /// </summary>
        /// <param name="collectionContainer">
        /// The name of the container for the collection
        /// </param>
        /// <param name="collectionName">
        /// The name of the collection to add to
        /// </param>
        /// <param name="objectName">
        /// The name of the object to add
        /// </param>
        public void WriteAddSingleObjectToCollectionInContainer(string collectionContainer, string collectionName, string objectName)
        {
            ParameterCheck.ValidateNotEmpty(collectionContainer, "collectionContainer");
            ParameterCheck.ValidateNotEmpty(collectionName, "collectionName");
            ParameterCheck.ValidateNotEmpty(objectName, "objectName");

            CodeVariableReferenceExpression containerExpression = new CodeVariableReferenceExpression(collectionContainer);
            CodePropertyReferenceExpression collectionExpression = new CodePropertyReferenceExpression(
                containerExpression, collectionName);
            CodeMethodReferenceExpression addMethodReference = new CodeMethodReferenceExpression(collectionExpression,
                "Add");
            CodeVariableReferenceExpression objectReferenceExpression = new CodeVariableReferenceExpression(objectName);
            // Add receives exactly one argument, the named object.
            CodeVariableReferenceExpression[] objectExpression = { objectReferenceExpression };
            CodeMethodInvokeExpression addMethodInvoke = new CodeMethodInvokeExpression(addMethodReference,
                objectExpression);
            CodeExpressionStatement statement = new CodeExpressionStatement(addMethodInvoke);
            AddStatement(statement);
        }

        /// <summary>
        /// Clear the elements of a collection
        /// </summary>
        /// <param name="collectionContainer">
        /// The name of the container for the collection
        /// </param>
        /// <param name="collectionName">
        /// The name of the collection to clear
        /// </param>
        public void WriteClearCollectionInContainer(string collectionContainer, string collectionName)
        {
            ParameterCheck.ValidateNotEmpty(collectionContainer, "collectionContainer");
            ParameterCheck.ValidateNotEmpty(collectionName, "collectionName");

            CodeVariableReferenceExpression containerExpression = new CodeVariableReferenceExpression(collectionContainer);
            CodePropertyReferenceExpression collectionExpression = new CodePropertyReferenceExpression(
                containerExpression, collectionName);
            CodeMethodReferenceExpression clearMethodReference = new CodeMethodReferenceExpression(collectionExpression,
                "Clear");
            // An empty argument array, so the call is written as Clear() with no arguments.
            CodeVariableReferenceExpression[] noParameters = new CodeVariableReferenceExpression[0];
            CodeMethodInvokeExpression clearMethodInvoke = new CodeMethodInvokeExpression(clearMethodReference,
                noParameters);
            CodeExpressionStatement statement = new CodeExpressionStatement(clearMethodInvoke);
            AddStatement(statement);
        }

        #endregion Collection Operations

        #region Error

        /// <summary>
        /// Writes a variable declaration that uses syntax to obtain the exception
        /// from the object source.
        /// </summary>
        /// <param name="variableName">
        /// The name of the variable for which this statement declares
        /// </param>
        /// <param name="className">
        /// The name of the variable that owns the property
        /// </param>
        /// <param name="propertyName">
        /// The name of the property to get the exception from
        /// </param>
        public void WriteGetDaqException(string variableName, string className, string propertyName)
        {
            ParameterCheck.ValidateNotEmpty(variableName, "variableName");
            ParameterCheck.ValidateNotEmpty(className, "className");
            ParameterCheck.ValidateNotEmpty(propertyName, "propertyName");

            CodeTypeReference daqExceptionType = new CodeTypeReference(typeof(DaqException));
            CodeVariableReferenceExpression objectReference = new CodeVariableReferenceExpression(className);
            CodePropertyReferenceExpression propertyReference = new CodePropertyReferenceExpression(objectReference, propertyName);
            // The property value is cast to DaqException. The generated code therefore throws
            // InvalidCastException at run time if the property holds some other exception type.
            CodeCastExpression cast = new CodeCastExpression(typeof(DaqException), propertyReference);
            CodeVariableDeclarationStatement variableDeclaration = new CodeVariableDeclarationStatement(daqExceptionType, variableName, cast);
            AddStatement(variableDeclaration);
        }

        #endregion Error

        #region Special To Type Declarations

        /// <summary>
        /// Write a variable declaration of a Random object.
        /// </summary>
        /// <param name="variableName">
        /// The name to give the variable.
        /// </param>
        public void WriteRandomGeneratorVariableDeclaration(string variableName)
        {
            ParameterCheck.ValidateNotEmpty(variableName, "variableName");

            var objectCreateExpression = new CodeObjectCreateExpression();
            // Sets CreateType on a blank create expression, which yields new Random() with no seed
            // argument.
            objectCreateExpression.CreateType = new CodeTypeReference(typeof(Random));
            var declaration = new CodeVariableDeclarationStatement(typeof(Random), variableName,
                objectCreateExpression);
            AddStatement(declaration);
        }

        #endregion Special To Type Declarations

        #region General Method Calls

        /// <summary>
        /// Write a method call with no parameters.
        /// </summary>
        /// <param name="referenceName">
        /// The name of the reference object.
        /// </param>
        /// <param name="methodName">
        /// The name of the method.
        /// </param>
        public void WriteInstanceMethodCall(string referenceName, string methodName)
        {
            ParameterCheck.ValidateNotEmpty(referenceName, "referenceName");
            ParameterCheck.ValidateNotEmpty(methodName, "methodName");

            CodeMethodInvokeExpression methodInvocation = CreateInstanceMethodInvocation(referenceName, methodName);
            // AddExpression lets the active context wrap the invocation as a statement.
            AddExpression(methodInvocation);
        }

        /// <summary>
        /// Write a method call.
        /// </summary>
        /// <param name="referenceName">
        /// The name of the reference object.
        /// </param>
        /// <param name="methodName">
        /// The name of the method.
        /// </param>
        /// <param name="parameterNames">
        /// The method parameter names.
        /// </param>
        public void WriteInstanceMethodCall(string referenceName, string methodName, params string[] parameterNames)
        {
            ParameterCheck.ValidateNotEmpty(referenceName, "referenceName");
            ParameterCheck.ValidateNotEmpty(methodName, "methodName");

            // With no extra names, params supplies an empty array, matching the two-argument
            // overload.
            CodeMethodInvokeExpression methodInvocation = CreateInstanceMethodInvocation(referenceName, methodName, parameterNames);
            AddExpression(methodInvocation);
        }

        #endregion General Method Calls

        #region Conditions

        /// <summary>
        /// Write the start of an if statement
        /// </summary>
        /// <param name="referenceName">
        /// The name of the variable to call the method from
        /// </param>
        /// <param name="propertyName">
        /// The name of the property to consider
        /// </param>
        public void WriteBeginConditionWithProperty(string referenceName, string propertyName)
        {
            ParameterCheck.ValidateNotEmpty(referenceName, "referenceName");
            ParameterCheck.ValidateNotEmpty(propertyName, "propertyName");

            CodeVariableReferenceExpression referenceExpression = new CodeVariableReferenceExpression(referenceName);
            CodePropertyReferenceExpression propertyExpression = new CodePropertyReferenceExpression(referenceExpression, propertyName);
            // The property itself is the condition, so in the generated code it must be of type
            // bool.
            CodeConditionStatement conditionStatement = new CodeConditionStatement();
            conditionStatement.Condition = propertyExpression;
            // Every statement written from now until WriteEndCondition goes into this if
            // statement's true branch.
            ConditionCodeWriterContext context = new ConditionCodeWriterContext(conditionStatement);
            _contextStack.Push(context);
        }

        /// <summary>
        /// Write the start of an if statement testing a property for a particular
        /// value.
        /// </summary>
        /// <param name="referenceName">
        /// The name of the variable to call the method from
        /// </param>
        /// <param name="propertyName">
        /// The name of the property to consider
        /// </param>
        /// <param name="value">
        /// The value to compare the property against
        /// </param>
        public void WriteBeginConditionWithPropertyEqualToValue(string referenceName, string propertyName, int value)
        {
            ParameterCheck.ValidateNotEmpty(referenceName, "referenceName");
            ParameterCheck.ValidateNotEmpty(propertyName, "propertyName");

            CodeVariableReferenceExpression referenceExpression = new CodeVariableReferenceExpression(referenceName);
            CodePropertyReferenceExpression propertyExpression = new CodePropertyReferenceExpression(referenceExpression, propertyName);
            // Emits referenceName.propertyName == value, with value written as an int literal.
            CodeBinaryOperatorExpression binaryOperatorExpression = new CodeBinaryOperatorExpression(propertyExpression,
                CodeBinaryOperatorType.ValueEquality, new CodePrimitiveExpression(value));
            CodeConditionStatement conditionStatement = new CodeConditionStatement();
            conditionStatement.Condition = binaryOperatorExpression;
            ConditionCodeWriterContext context = new ConditionCodeWriterContext(conditionStatement);
            _contextStack.Push(context);
        }

        /// <summary>
        /// Change the current statement being written to the else portion of an if
        /// statement
        /// </summary>
        /// <exception cref="T:NationalInstruments.DAQmx.ComponentModel.CodeWriterContextIsNotConditionException">
        /// Thrown if no if statement has yet been written
        /// </exception>
        public void WriteElseCondition()
        {
            // Only the innermost context is checked. An else is valid only when an if is the most
            // recent unclosed block, and not from inside a loop or try nested within it.
            ConditionCodeWriterContext context = _contextStack.Peek() as ConditionCodeWriterContext;
            if (context == null)
                throw ExceptionBuilder.CodeWriterContextIsNotCondition();

            // Only the routing changes. Calling this twice keeps writing to the false branch, and
            // an if that never gets an else keeps FalseStatements empty.
            context.State = ConditionCodeWriterContextState.FalseCondition;
        }

        /// <summary>
        /// End the current if statement
        /// </summary>
        /// <exception cref="T:NationalInstruments.DAQmx.ComponentModel.CodeWriterContextIsNotConditionException">
        /// Thrown if no if statement has been started yet
        /// </exception>
        public void WriteEndCondition()
        {
            ConditionCodeWriterContext context = _contextStack.Peek() as ConditionCodeWriterContext;
            if (context == null)
                throw ExceptionBuilder.CodeWriterContextIsNotCondition();

            // The order matters. The finished if is read before the pop, and added only after it,
            // so that it lands in the enclosing context instead of inside itself.
            CodeStatementCollection statements = context.GetStatements();
            _contextStack.Pop();
            foreach (CodeStatement statement in statements)
            {
                AddStatement(statement);
            }
        }

        #endregion Conditions

        #region Iterations

        /// <summary>
        /// Start writing statements into a for loop whose test expression
        /// retrieves a property over the current iteration
        /// </summary>
        /// <param name="counterName">
        /// The name of the int variable that counts the number of iterations
        /// </param>
        /// <param name="testReferenceName">
        /// The name of the variable containing the property for which to test
        /// against the counter property
        /// </param>
        /// <param name="testPropertyName">
        /// The name of the property for which to test against the counterProperty
        /// </param>
        public void WriteBeginForLoopWithPropertyTest(string counterName, string testReferenceName, string testPropertyName)
        {
            ParameterCheck.ValidateNotEmpty(counterName, "counterName");
            ParameterCheck.ValidateNotEmpty(testReferenceName, "testReferenceName");
            ParameterCheck.ValidateNotEmpty(testPropertyName, "testPropertyName");

            WriteBeginForLoopWithPropertyTest(counterName, testReferenceName, testPropertyName, DefaultIterationIncrementCount);
        }

        /// <summary>
        /// Start writing statements into a for loop whose test expression
        /// retrieves a property over the current iteration
        /// </summary>
        /// <param name="counterName">
        /// The name of the int variable that counts the number of iterations
        /// </param>
        /// <param name="testReferenceName">
        /// The name of the variable containing the property for which to test
        /// against the counter property
        /// </param>
        /// <param name="testPropertyName">
        /// The name of the property for which to test against the counterProperty
        /// </param>
        /// <param name="incrementCount">
        /// How much to increment the counter on each iteration
        /// </param>
        public void WriteBeginForLoopWithPropertyTest(string counterName, string testReferenceName, string testPropertyName, int incrementCount)
        {
            ParameterCheck.ValidateNotEmpty(counterName, "counterName");
            ParameterCheck.ValidateNotEmpty(testReferenceName, "testReferenceName");
            ParameterCheck.ValidateNotEmpty(testPropertyName, "testPropertyName");

            // The loop has the form for (int counter = 0; counter < ref.prop; counter = counter +
            // incrementCount).
            CodeIterationStatement iteration = new CodeIterationStatement();
            CodeVariableReferenceExpression counterExpression = new CodeVariableReferenceExpression(counterName);
            CodePrimitiveExpression zeroExpression = new CodePrimitiveExpression(0);
            CodeVariableDeclarationStatement counterDeclaration = new CodeVariableDeclarationStatement(typeof(int),
                counterName, zeroExpression);
            // The counter is declared in the loop header, so its name must not clash with a
            // variable already in scope.
            iteration.InitStatement = counterDeclaration;
            CodeVariableReferenceExpression testReferenceExpression = new CodeVariableReferenceExpression(testReferenceName);
            CodePropertyReferenceExpression testPropertyExpression = new CodePropertyReferenceExpression(testReferenceExpression,
                testPropertyName);
            CodeBinaryOperatorExpression testExpression = new CodeBinaryOperatorExpression(counterExpression, CodeBinaryOperatorType.LessThan,
                testPropertyExpression);
            iteration.TestExpression = testExpression;
            // For example, with incrementCount 2 and a property value of 5, the body runs for
            // counter = 0, 2 and 4.
            CodePrimitiveExpression oneExpression = new CodePrimitiveExpression(incrementCount);
            CodeBinaryOperatorExpression incrementExpression = new CodeBinaryOperatorExpression(counterExpression,
                CodeBinaryOperatorType.Add, oneExpression);
            CodeAssignStatement incrementStatement = new CodeAssignStatement(counterExpression, incrementExpression);
            iteration.IncrementStatement = incrementStatement;
            // Statements written until WriteEndForLoop become the loop body.
            IterationCodeWriterContext iterationContext = new IterationCodeWriterContext(iteration);
            _contextStack.Push(iterationContext);
        }

        /// <summary>
        /// Retrieve the length of a Dimension of array.
        /// </summary>
        /// <param name="counterName">
        /// The name of the int variable that counts the number of iterations
        /// </param>
        /// <param name="testReferenceName">
        /// The name of the variable containing the property for which to test
        /// against the counter property
        /// </param>
        /// <param name="dimension">
        /// The Dimension of array.
        /// </param>
        public void WriteBeginForLoopWithArrayGetLength(string counterName, string testReferenceName, string dimension)
        {
            ParameterCheck.ValidateNotEmpty(counterName, "counterName");
            ParameterCheck.ValidateNotEmpty(testReferenceName, "testReferenceName");
            ParameterCheck.ValidateNotEmpty(dimension, "dimension");

            WriteBeginForLoopWithArrayGetLength(counterName, testReferenceName, dimension, DefaultIterationIncrementCount);
        }

        /// <summary>
        /// Retrieve the length of a Dimension of array.
        /// </summary>
        /// <param name="counterName">
        /// The name of the int variable that counts the number of iterations
        /// </param>
        /// <param name="testReferenceName">
        /// The name of the variable containing the property for which to test
        /// against the counter property
        /// </param>
        /// <param name="dimension">
        /// The Dimension of array.
        /// </param>
        /// <param name="incrementCount">
        /// How much to increment the counter on each iteration
        /// </param>
        public void WriteBeginForLoopWithArrayGetLength(string counterName, string testReferenceName, string dimension,
            int incrementCount)
        {
            ParameterCheck.ValidateNotEmpty(counterName, "counterName");
            ParameterCheck.ValidateNotEmpty(testReferenceName, "testReferenceName");
            ParameterCheck.ValidateNotEmpty(dimension, "dimension");

            CodeIterationStatement iteration = new CodeIterationStatement();
            CodeVariableReferenceExpression counterExpression = new CodeVariableReferenceExpression(counterName);
            CodePrimitiveExpression zeroExpression = new CodePrimitiveExpression(0);
            CodeVariableDeclarationStatement counterDeclaration = new CodeVariableDeclarationStatement(typeof(int),
                counterName, zeroExpression);
            iteration.InitStatement = counterDeclaration;
            CodeVariableReferenceExpression testReferenceExpression = new CodeVariableReferenceExpression(testReferenceName);
            CodeVariableReferenceExpression testDimension = new CodeVariableReferenceExpression(dimension);
            // The bound is testReferenceName.GetLength(dimension), where dimension is a variable
            // in the generated code. It is re-evaluated on each test.
            CodeMethodInvokeExpression testMethodInvokeExpression = new CodeMethodInvokeExpression(testReferenceExpression,"GetLength",testDimension);
            
            CodeBinaryOperatorExpression testExpression = new CodeBinaryOperatorExpression(counterExpression, CodeBinaryOperatorType.LessThan,
                testMethodInvokeExpression);
            iteration.TestExpression = testExpression;
            CodePrimitiveExpression oneExpression = new CodePrimitiveExpression(incrementCount);
            CodeBinaryOperatorExpression incrementExpression = new CodeBinaryOperatorExpression(counterExpression,
                CodeBinaryOperatorType.Add, oneExpression);
            CodeAssignStatement incrementStatement = new CodeAssignStatement(counterExpression, incrementExpression);
            iteration.IncrementStatement = incrementStatement;
            IterationCodeWriterContext iterationContext = new IterationCodeWriterContext(iteration);
            _contextStack.Push(iterationContext);
        }
        /// <summary>
        /// End the current for loop
        /// </summary>
        /// <exception cref="T:NationalInstruments.DAQmx.ComponentModel.CodeWriterContextIsNotIterationException">
        /// Thrown if there is no for loop currently being writen
        /// </exception>
        public void WriteEndForLoop()
        {
            // Closing requires the innermost open block to be a loop, so blocks must be ended in
            // the reverse order of opening.
            IterationCodeWriterContext context = _contextStack.Peek() as IterationCodeWriterContext;
            if (context == null)
                throw ExceptionBuilder.CodeWriterContextIsNotIteration();

            // Read, then pop, then add: the finished loop becomes one statement of the enclosing
            // context.
            CodeStatementCollection statements = context.GetStatements();
            _contextStack.Pop();
            foreach (CodeStatement statement in statements)
            {
                AddStatement(statement);
            }
        }

        #endregion Iterations

        #region Throwing Exceptions

        /// <summary>
        /// Writes a statement to throw an exception with a default exception message
        /// </summary>
        /// <param name="exceptionType">
        /// The type of exception to throw
        /// </param>
        public void WriteThrowException(Type exceptionType)
        {
            ParameterCheck.ValidateNotNull(exceptionType, "execptionType");

            CodeTypeReference exceptionTypeReference = new CodeTypeReference(exceptionType);
            // No constructor arguments, so the exception's default message is used.
            CodeObjectCreateExpression constructExpression = new CodeObjectCreateExpression(exceptionTypeReference);
            CodeThrowExceptionStatement throwExpression = new CodeThrowExceptionStatement(constructExpression);
            AddStatement(throwExpression);
        }

        /// <summary>
        /// Writes a statement to throw an exception with a descriptive exception
        /// message
        /// </summary>
        /// <param name="exceptionType">
        /// The type of exception to throw
        /// </param>
        /// <param name="exceptionMessage">
        /// The message to display with the exception
        /// </param>
        public void WriteThrowException(Type exceptionType, string exceptionMessage)
        {
            ParameterCheck.ValidateNotNull(exceptionType, "execptionType");
            ParameterCheck.ValidateNotNull(exceptionMessage, "execptionMessage");

            CodePrimitiveExpression exceptionMessageExpression = new CodePrimitiveExpression(exceptionMessage);
            CodeTypeReference exceptionTypeReference = new CodeTypeReference(exceptionType);
            CodeObjectCreateExpression constructExpression = new CodeObjectCreateExpression(
                exceptionTypeReference, exceptionMessageExpression);
            CodeThrowExceptionStatement throwExpression = new CodeThrowExceptionStatement(constructExpression);
            AddStatement(throwExpression);
        }

        #endregion Throwing Exceptions

        #region Try Blocks

        /// <summary>
        /// Start writing into a try block
        /// </summary>
        public void WriteTryBlock()
        {
            // Statements go to the try body until WriteCatchClause or WriteFinally switches the
            // target.
            _contextStack.Push(new TryCodeWriterContext());
        }

        /// <summary>
        /// Adds a new catch clause
        /// </summary>
        /// <param name="type">
        /// The type to catch
        /// </param>
        /// <param name="localName">
        /// The name for the exception object
        /// </param>
        /// <exception cref="T:NationalInstruments.DAQmx.ComponentModel.CodeWriterInvalidContextStackStateException">
        /// Thrown if there is no try block currently being written
        /// </exception>
        public void WriteCatchClause(Type type, string localName)
        {
            TryCodeWriterContext context = _contextStack.Peek() as TryCodeWriterContext;
            if (context == null)
                throw ExceptionBuilder.CodeWriterInvalidContextStackState();

            // Each call adds another catch clause. Later statements go to the newest clause until
            // the next switch.
            context.AddCatchClause(type, localName);
        }

        /// <summary>
        /// Writing the statements of the finally block
        /// </summary>
        /// <exception cref="T:NationalInstruments.DAQmx.ComponentModel.CodeWriterInvalidContextStackStateException">
        /// Thrown if there is no try block currently being written
        /// </exception>
        public void WriteFinally()
        {
            TryCodeWriterContext context = _contextStack.Peek() as TryCodeWriterContext;
            if (context == null)
                throw ExceptionBuilder.CodeWriterInvalidContextStackState();

            // After this, statements go to the finally block. A later WriteCatchClause switches
            // the target back to the new catch clause.
            context.Finally();
        }

        /// <summary>
        /// End the try block
        /// </summary>
        /// <exception cref="T:NationalInstruments.DAQmx.ComponentModel.CodeWriterInvalidContextStackStateException">
        /// Thrown if there is no try block currently being written
        /// </exception>
        public void WriteEndTry()
        {
            TryCodeWriterContext context = _contextStack.Peek() as TryCodeWriterContext;
            if (context == null)
                throw ExceptionBuilder.CodeWriterInvalidContextStackState();

            // Same read, pop, add order as the other end methods. The whole try/catch/finally
            // enters the enclosing context as one statement.
            CodeStatementCollection statements = context.GetStatements();
            _contextStack.Pop();
            foreach (CodeStatement statement in statements)
            {
                AddStatement(statement);
            }
        }

        #endregion Try Blocks

        #endregion Writing Actual Statements

        #region Accessing Results

        /// <summary>
        /// Retrieve the statements written so far
        /// </summary>
        /// <exception cref="T:NationalInstruments.DAQmx.ComponentModel.CodeWriterMustBeInNormalContextException">
        /// Thrown if not all the code constructs have been closed
        /// </exception>
        /// <returns>
        /// A collection of the statements that have been written
        /// </returns>
        public CodeStatementCollection GetCodeStatements()
        {
            // A count above one means an if, loop or try is still open. Its contents would be
            // missing from the result, so this is refused.
            if (_contextStack.Count != 1)
                throw ExceptionBuilder.CodeWriterMustBeInNormalContext();
            // Returns the base context's live collection. Statements written after this call also
            // appear in it.
            return _contextStack.Peek().GetStatements();
        }

        #endregion Accessing Results

        #endregion Public Methods

        #region Private Methods

        #region Statement And Expression Creation

        /// <summary>
        /// Write an expression.
        /// </summary>
        /// <param name="expression">
        /// The expression to write.
        /// </param>
        private void AddExpression(CodeExpression expression)
        {
            ParameterCheck.ValidateNotNull(expression, "expression");
            // The constructor's base context is never popped, so this check does not trip in
            // normal use.
            if (_contextStack.Count <= 0)
                throw ExceptionBuilder.CodeWriterInvalidContextStackState();
            _contextStack.Peek().AddExpression(expression);
        }

        /// <summary>
        /// Write a statement.
        /// </summary>
        /// <param name="statement">
        /// The statement to write.
        /// </param>
        private void AddStatement(CodeStatement statement)
        {
            ParameterCheck.ValidateNotNull(statement, "statement");
            if (_contextStack.Count <= 0)
                throw ExceptionBuilder.CodeWriterInvalidContextStackState();
            // The innermost context decides the destination: the plain list, an if branch, a loop
            // body, or a part of a try.
            _contextStack.Peek().AddStatement(statement);
        }

        #endregion Statement And Expression Creation

        #region Code DOM Element Creation

        #region Method Invocation Helpers

        /// <summary>
        /// Create an expression representing an instance method call on
        /// a variable.
        /// </summary>
        /// <param name="variableName">
        /// The name of the variable which owns the method.
        /// </param>
        /// <param name="methodName">
        /// The name of the method to call.
        /// </param>
        /// <returns>
        /// Code DOM expression.
        /// </returns>
        private static CodeMethodInvokeExpression CreateInstanceMethodInvocation(string variableName, string methodName)
        {
            ParameterCheck.ValidateNotEmpty(variableName, "variableName");
            ParameterCheck.ValidateNotEmpty(methodName, "methodName");

            return CreateInstanceMethodInvocation(variableName, methodName, EmptyParameters);
        }

        /// <summary>
        /// Create an expression representing an instance method call on
        /// a variable with a single parameter.
        /// </summary>
        /// <param name="variableName">
        /// The name of the variable which owns the method.
        /// </param>
        /// <param name="methodName">
        /// The name of the method to call.
        /// </param>
        /// <param name="parameterName">
        /// The name of the method parameter.
        /// </param>
        /// <returns>
        /// Code DOM expression.
        /// </returns>
        private static CodeMethodInvokeExpression CreateInstanceMethodInvocation(string variableName, string methodName, string parameterName)
        {
            ParameterCheck.ValidateNotEmpty(variableName, "variableName");
            ParameterCheck.ValidateNotEmpty(methodName, "methodName");
            ParameterCheck.ValidateNotEmpty(parameterName, "parameterName");

            return CreateInstanceMethodInvocation(variableName, methodName, new[] { parameterName });
        }

        /// <summary>
        /// Create an expression representing an instance method call on
        /// a variable with more than one parameter.
        /// </summary>
        /// <param name="variableName">
        /// The name of the variable which owns the method.
        /// </param>
        /// <param name="methodName">
        /// The name of the method to call.
        /// </param>
        /// <param name="parameterNames">
        /// The names of the method parameters.
        /// </param>
        /// <returns>
        /// Code DOM expression.
        /// </returns>
        private static CodeMethodInvokeExpression CreateInstanceMethodInvocation(string variableName, string methodName, string[] parameterNames)
        {
            ParameterCheck.ValidateNotEmpty(variableName, "variableName");
            ParameterCheck.ValidateNotEmpty(methodName, "methodName");
            ParameterCheck.ValidateNotNull(parameterNames, "parameterNames");

            CodeVariableReferenceExpression variableExpression = new CodeVariableReferenceExpression(variableName);
            CodeMethodReferenceExpression methodExpression = new CodeMethodReferenceExpression(variableExpression, methodName);
            // Every name becomes a variable reference in the same order. For example, {"a","b"}
            // gives v.m(a, b).
            CodeExpression[] parameterExpression = new CodeExpression[parameterNames.Length];
            for (int i = 0; i < parameterNames.Length; i++)
            {
                parameterExpression[i] = new CodeVariableReferenceExpression(parameterNames[i]);
            }
            return new CodeMethodInvokeExpression(methodExpression, parameterExpression);
        }

        /// <summary>
        /// Create a method invocation that does not require a variable.
        /// </summary>
        /// <param name="methodType">
        /// The type of the class that the method is defined in.
        /// </param>
        /// <param name="methodName">
        /// The name of the method to invoke.
        /// </param>
        /// <returns>
        /// A new CodeMethodInvokeExpression representing the method call.
        /// </returns>
        private static CodeMethodInvokeExpression CreateStaticMethodInvocation(Type methodType, string methodName)
        {
            ParameterCheck.ValidateNotNull(methodType, "methodType");
            ParameterCheck.ValidateNotEmpty(methodName, "methodName");

            return CreateStaticMethodInvocation(methodType, methodName, EmptyParameters);
        }

        /// <summary>
        /// Create a method invocation that does not require a variable.
        /// </summary>
        /// <param name="methodType">
        /// The type of the class that the method is defined in.
        /// </param>
        /// <param name="methodName">
        /// The name of the method to invoke.
        /// </param>
        /// <param name="parameterName">
        /// The name of the single parameter to pass to the method.
        /// </param>
        /// <returns>
        /// A new CodeMethodInvokeExpression representing the method call.
        /// </returns>
        private static CodeMethodInvokeExpression CreateStaticMethodInvocation(Type methodType, string methodName, string parameterName)
        {
            ParameterCheck.ValidateNotNull(methodType, "methodType");
            ParameterCheck.ValidateNotEmpty(methodName, "methodName");
            ParameterCheck.ValidateNotEmpty(parameterName, "parameterName");

            return CreateStaticMethodInvocation(methodType, methodName, new[] { parameterName });
        }

        /// <summary>
        /// Create a method invocation that does not require a variable.
        /// </summary>
        /// <param name="methodType">
        /// The type of the class that the method is defined in.
        /// </param>
        /// <param name="methodName">
        /// The name of the method to invoke.
        /// </param>
        /// <param name="parameterNames">
        /// The names of the variables to pass as parameters to the method.
        /// </param>
        /// <returns>
        /// A new CodeMethodInvokeExpression representing the method call.
        /// </returns>
        private static CodeMethodInvokeExpression CreateStaticMethodInvocation(Type methodType, string methodName, string[] parameterNames)
        {
            ParameterCheck.ValidateNotNull(methodType, "methodType");
            ParameterCheck.ValidateNotEmpty(methodName, "methodName");
            ParameterCheck.ValidateNotNull(parameterNames, "parameterNames");

            // The method is called on the type, not on an instance, giving Type.methodName(args).
            CodeTypeReferenceExpression typeExpression = new CodeTypeReferenceExpression(methodType);
            CodeMethodReferenceExpression methodExpression = new CodeMethodReferenceExpression(typeExpression, methodName);
            CodeExpression[] parameterExpressions = new CodeExpression[parameterNames.Length];
            for (int i = 0; i < parameterNames.Length; i++)
            {
                parameterExpressions[i] = new CodeVariableReferenceExpression(parameterNames[i]);
            }
            return new CodeMethodInvokeExpression(methodExpression, parameterExpressions);
        }

        #endregion Method Invocation Helpers

        #region Array 1D Set Helpers

        /// <summary>
        /// Create an expression representing an index of a 1-dimensional array.
        /// </summary>
        /// <param name="arrayName">
        /// The name of the array.
        /// </param>
        /// <param name="indexVariableName">
        /// The name of the variable representing the index.
        /// </param>
        /// <returns>
        /// A new CodeArrayIndexerExpression.
        /// </returns>
        private static CodeArrayIndexerExpression CreateArray1DIndexExpression(string arrayName, string indexVariableName)
        {
            ParameterCheck.ValidateNotEmpty(arrayName, "arrayName");
            ParameterCheck.ValidateNotEmpty(indexVariableName, "indexVariableName");

            CodeVariableReferenceExpression arrayVariable = new CodeVariableReferenceExpression(arrayName);
            CodeVariableReferenceExpression indexVariable = new CodeVariableReferenceExpression(indexVariableName);
            CodeVariableReferenceExpression[] indexVariables = new[] { indexVariable };
            return new CodeArrayIndexerExpression(arrayVariable, indexVariables);
        }

        /// <summary>
        /// Create an expression representing an index of a 2-dimensional array.
        /// </summary>
        /// <param name="arrayName">
        /// The name of the array.
        /// </param>
        /// <param name="indexVariableName1">
        /// The name of the first dimension index variable.
        /// </param>
        /// <param name="indexVariableName2">
        /// The name of the second dimension index variable.
        /// </param>
        /// <returns>
        /// A new CodeArrayIndexerExpression.
        /// </returns>
        private static CodeArrayIndexerExpression CreateArray2DIndexExpression(string arrayName, string indexVariableName1, string indexVariableName2)
        {
            ParameterCheck.ValidateNotEmpty(arrayName, "arrayName");
            ParameterCheck.ValidateNotEmpty(indexVariableName1, "indexVariableName1");
            ParameterCheck.ValidateNotEmpty(indexVariableName2, "indexVariableName2");

            CodeVariableReferenceExpression arrayVariable = new CodeVariableReferenceExpression(arrayName);
            CodeVariableReferenceExpression indexVariable1 = new CodeVariableReferenceExpression(indexVariableName1);
            CodeVariableReferenceExpression indexVariable2 = new CodeVariableReferenceExpression(indexVariableName2);
            CodeVariableReferenceExpression[] indexVariables = new[] { indexVariable1, indexVariable2 };
            return new CodeArrayIndexerExpression(arrayVariable, indexVariables);
        }

        #endregion Array 1D Set Helpers

        #region Data Conversion Helpers

        /// <summary>
        /// Create an expression that is the result of a data conversion
        /// from one variable to a particular type.  This type of conversion requires
        /// a library reference to be included that performs the conversion.  This is 
        /// used when converting to a simple type (string, int, uint, double or
        /// an NI Enum).
        /// </summary>
        /// <param name="variableName">
        /// The name of the variable to be the source of the conversion.
        /// </param>
        /// <param name="conversionType">
        /// The output data type of the conversion.
        /// </param>
        /// <returns>
        /// A CodeMethodInvokeExpression of the call to be used in the conversion.
        /// </returns>
        private static CodeExpression CreateGenericVariableConversion(string variableName, Type conversionType)
        {
            ParameterCheck.ValidateNotEmpty(variableName, "variableName");
            ParameterCheck.ValidateNotNull(conversionType, "conversionType");

            // The converter is named by a string, not a Type, so this project needs no
            // compile-time reference to it. The generated code does need one.
            CodeTypeReferenceExpression conversionTypeExpression = new CodeTypeReferenceExpression(CodeWriter.TypeName.DataConverter);
            CodeTypeReference genericTypeReference = new CodeTypeReference(conversionType);
            // The type argument on the method reference yields the generic form Convert<T>(...).
            CodeMethodReferenceExpression conversionMethodReference = new CodeMethodReferenceExpression(conversionTypeExpression,
                MethodName.Convert, genericTypeReference);
            CodeVariableReferenceExpression thisExpression = new CodeVariableReferenceExpression(variableName);
            return new CodeMethodInvokeExpression(conversionMethodReference, thisExpression);
        }

        /// <summary>
        /// Create an expression that is the result of a data conversion
        /// from one variable to a particular type.  This type of conversion requires
        /// a library reference to be included that performs the conversion.  This is 
        /// used when converting to a simple type (string, int, uint, double or
        /// an NI Enum).
        /// </summary>
        /// <param name="variableName">
        /// The name of the variable to be the source of the conversion.
        /// </param>
        /// <param name="conversionType">
        /// The output data type of the conversion.
        /// </param>
        /// <returns>
        /// A CodeCastExpression wrapping the call to be used in the conversion.
        /// </returns>
        private static CodeExpression CreateNonGenericVariableConversion(string variableName, Type conversionType)
        {
            ParameterCheck.ValidateNotEmpty(variableName, "variableName");
            ParameterCheck.ValidateNotNull(conversionType, "conversionType");

            CodeTypeReferenceExpression conversionTypeExpression = new CodeTypeReferenceExpression(CodeWriter.TypeName.DataConverter);
            CodeMethodReferenceExpression conversionMethodReference = new CodeMethodReferenceExpression(conversionTypeExpression,
                MethodName.Convert);
            CodeVariableReferenceExpression thisExpression = new CodeVariableReferenceExpression(variableName);
            // The non-generic form passes typeof(T) as a second argument and casts the object
            // result, e.g. (int)Convert(x, typeof(int)).
            CodeTypeOfExpression conversionTypeExpression2 = new CodeTypeOfExpression(conversionType);
            CodeMethodInvokeExpression conversionResultExpression = new CodeMethodInvokeExpression(conversionMethodReference,
                thisExpression, conversionTypeExpression2);
            return new CodeCastExpression(conversionType, conversionResultExpression);
        }

        #endregion Data Conversion Helpers

        #region Array Creation Helpers

        /// <summary>
        /// Create an expression that has the effect of an array create expression for
        /// a two-dim array with different dimension lengths.
        /// </summary>
        /// <param name="arrayType">
        /// The type of the array.
        /// </param>
        /// <param name="referenceName">
        /// The name of the variable that references the result of buffer size.
        /// </param>
        /// <param name="propertyName1">
        /// The name of the first property on the reference variable giving an array dimension length.
        /// </param>
        /// <param name="propertyName2">
        /// The name of the second property on the reference variable giving an array dimension length.
        /// </param>
        /// <returns>
        /// A CodeExpression with the given array type.
        /// </returns>
        private static CodeExpression CreateArrayCreationExpression2D(Type arrayType, string referenceName,
            string propertyName1, string propertyName2)
        {
            ParameterCheck.ValidateNotNull(arrayType, "arrayType");
            ParameterCheck.ValidateNotEmpty(referenceName, "referenceName");
            ParameterCheck.ValidateNotEmpty(propertyName1, "propertyName1");
            ParameterCheck.ValidateNotEmpty(propertyName2, "propertyName2");

            if (!arrayType.IsArray)
                throw ExceptionBuilder.TypeArgumentMustBeArray();
            CodeTypeReferenceExpression typeExpression = new CodeTypeReferenceExpression(typeof(Array));
            // Builds (T[,])Array.CreateInstance(typeof(E), ref.p1, ref.p2). The cast is needed
            // because CreateInstance returns Array.
            CodeMethodReferenceExpression methodExpression = new CodeMethodReferenceExpression(typeExpression, MethodName.CreateInstance);
            // GetElementType on a rectangular array type such as double[,] gives double, which is
            // the element type CreateInstance needs.
            CodeTypeOfExpression elementTypeExpression = new CodeTypeOfExpression(arrayType.GetElementType());
            CodeVariableReferenceExpression referenceExpression = new CodeVariableReferenceExpression(referenceName);
            CodePropertyReferenceExpression propertyExpression1 = new CodePropertyReferenceExpression(referenceExpression, propertyName1);
            CodePropertyReferenceExpression propertyExpression2 = new CodePropertyReferenceExpression(referenceExpression, propertyName2);
            CodeMethodInvokeExpression methodInvocationExpression = new CodeMethodInvokeExpression(methodExpression, elementTypeExpression, propertyExpression1,
                propertyExpression2);
            // The cast uses the full array type, so arrayType's rank should match the two lengths
            // passed in.
            return new CodeCastExpression(arrayType, methodInvocationExpression);
        }

        #endregion Array Creation Helpers

        #endregion Code DOM Element Creation

        #endregion Private Methods

        #region Context Classes

        /// <summary>
        /// Represents the current context for code writing.
        /// </summary>
        private abstract class CodeWriterContext
        {
            /// <summary>
            /// Add an expression to the context.
            /// </summary>
            /// <param name="expression">
            /// The expression to add.
            /// </param>
            public abstract void AddExpression(CodeExpression expression);

            /// <summary>
            /// Add a statement to the context.
            /// </summary>
            /// <param name="statement">
            /// The statement to add.
            /// </param>
            public abstract void AddStatement(CodeStatement statement);

            /// <summary>
            /// Retrieve a collection of the statements
            /// created thus far in this context
            /// </summary>
            public abstract CodeStatementCollection GetStatements();
        }

        /// <summary>
        /// The default context for writing code statements.
        /// </summary>
        private class NormalCodeWriterContext : CodeWriterContext
        {
            private CodeStatementCollection _statements;

            /// <summary>
            /// Construct a normal context.
            /// </summary>
            public NormalCodeWriterContext()
            {
                _statements = new CodeStatementCollection();
            }

            /// <summary>
            /// Add an expression.
            /// </summary>
            /// <param name="expression">
            /// The expression to add.
            /// </param>
            public override void AddExpression(CodeExpression expression)
            {
                ParameterCheck.ValidateNotNull(expression, "expression");
                // CodeStatementCollection.Add wraps a bare expression in a
                // CodeExpressionStatement.
                _statements.Add(expression);
            }

            /// <summary>
            /// Add a statement.
            /// </summary>
            /// <param name="statement">
            /// The statement to add.
            /// </param>
            public override void AddStatement(CodeStatement statement)
            {
                ParameterCheck.ValidateNotNull(statement, "statement");
                _statements.Add(statement);
            }

            /// <summary>
            /// Get all the added statements.
            /// </summary>
            /// <returns>
            /// The statements added.
            /// </returns>
            public override CodeStatementCollection GetStatements()
            {
                // The live collection is returned, not a copy.
                return _statements;
            }
        }

        /// <summary>
        /// An if statement context for code writing.
        /// </summary>
        private class ConditionCodeWriterContext : CodeWriterContext
        {
            private CodeConditionStatement _conditionStatement;
            private ConditionCodeWriterContextState _state;

            /// <summary>
            /// Construct a new Condition context using the associated condition
            /// statement.
            /// </summary>
            /// <param name="conditionStatement">
            /// Statement whose condition to consider in generating code.
            /// </param>
            public ConditionCodeWriterContext(CodeConditionStatement conditionStatement)
            {
                ParameterCheck.ValidateNotNull(conditionStatement, "conditionStatement");
                _conditionStatement = conditionStatement;
                // A new if always starts by writing its true branch. WriteElseCondition is the
                // only way to reach the false branch.
                _state = ConditionCodeWriterContextState.TrueCondition;
            }

            /// <summary>
            /// Set or get the state of this context.  The state indicates whether
            /// the context is adding to the true or false side of the statement.
            /// </summary>
            public ConditionCodeWriterContextState State
            {
                get { return _state; }
                set { _state = value; }
            }

            /// <summary>
            /// Add an expression to the condition clause based on the state of the
            /// context
            /// </summary>
            /// <param name="expression">
            /// The expression to add
            /// </param>
            public override void AddExpression(CodeExpression expression)
            {
                ParameterCheck.ValidateNotNull(expression, "expression");
                switch (_state)
                {
                    case ConditionCodeWriterContextState.TrueCondition:
                        _conditionStatement.TrueStatements.Add(expression);
                        break;
                    case ConditionCodeWriterContextState.FalseCondition:
                        _conditionStatement.FalseStatements.Add(expression);
                        break;
                    default:
                        throw ExceptionBuilder.UnaccountedConditionCodeWriterContextState();
                }
            }

            /// <summary>
            /// Add a statement based on the state of the context
            /// </summary>
            /// <param name="statement">
            /// The statement to add
            /// </param>
            public override void AddStatement(CodeStatement statement)
            {
                ParameterCheck.ValidateNotNull(statement, "statement");
                switch (_state)
                {
                    case ConditionCodeWriterContextState.TrueCondition:
                        _conditionStatement.TrueStatements.Add(statement);
                        break;
                    case ConditionCodeWriterContextState.FalseCondition:
                        _conditionStatement.FalseStatements.Add(statement);
                        break;
                    default:
                        throw ExceptionBuilder.UnaccountedConditionCodeWriterContextState();
                }
            }

            /// <summary>
            /// Retrieve the statements in the Condition clause
            /// </summary>
            public override CodeStatementCollection GetStatements()
            {
                // Wraps the single compound if statement so the end method can add it to the
                // parent context like any other statement.
                CodeStatementCollection retVal = new CodeStatementCollection();
                retVal.Add(_conditionStatement);
                return retVal;
            }
        }

        /// <summary>
        /// An iteration context for code writing
        /// </summary>
        private class IterationCodeWriterContext : CodeWriterContext
        {
            private CodeIterationStatement _iterationStatement;

            /// <summary>
            /// Construct a context using the associated iteration statement
            /// </summary>
            /// <param name="iterationStatement">
            /// The iteration statement to consider in generating its code
            /// </param>
            public IterationCodeWriterContext(CodeIterationStatement iterationStatement)
            {
                ParameterCheck.ValidateNotNull(iterationStatement, "iterationStatement");
                _iterationStatement = iterationStatement;
            }

            /// <summary>
            /// Add an expression to the iteration clause
            /// </summary>
            /// <param name="expression">
            /// The expression to add
            /// </param>
            public override void AddExpression(CodeExpression expression)
            {
                ParameterCheck.ValidateNotNull(expression, "expression");
                _iterationStatement.Statements.Add(expression);
            }

            /// <summary>
            /// Add a statement to the iteration clause
            /// </summary>
            /// <param name="statement">
            /// The statement to add
            /// </param>
            public override void AddStatement(CodeStatement statement)
            {
                ParameterCheck.ValidateNotNull(statement, "statement");
                _iterationStatement.Statements.Add(statement);
            }

            /// <summary>
            /// Retrieve the statements in the iteration clause
            /// </summary>
            public override CodeStatementCollection GetStatements()
            {
                // The whole loop, with its header and body, is handed back as one statement.
                CodeStatementCollection retVal = new CodeStatementCollection();
                retVal.Add(_iterationStatement);
                return retVal;
            }
        }

        /// <summary>
        /// A try block context for code writing
        /// </summary>
        private class TryCodeWriterContext : CodeWriterContext
        {
            /// <summary>
            /// Tracks which part of the try statement receives new statements.
            /// </summary>
            private enum TryState
            {
                Try,
                Catch,
                Finally
            }

            private CodeTryCatchFinallyStatement _tryStatement;
            private TryState _state;
            /// <summary>
            /// Holds the most recently added catch clause. Statements written in the Catch state go
            /// only to this clause.
            /// </summary>
            private CodeCatchClause _currentCatch;

            /// <summary>
            /// Construct a new try context
            /// </summary>
            public TryCodeWriterContext()
            {
                _tryStatement = new CodeTryCatchFinallyStatement();
                // A new try context always starts writing into the try body.
                _state = TryState.Try;
            }

            /// <summary>
            /// Add a catch clause to the current try statement
            /// </summary>
            /// <param name="type">
            /// The type to catch
            /// </param>
            /// <param name="localName">
            /// The name for the variable associated with the catch
            /// </param>
            public void AddCatchClause(Type type, string localName)
            {
                // The local name is the exception variable visible inside this catch body.
                _currentCatch = new CodeCatchClause(localName, new CodeTypeReference(type));
                _tryStatement.CatchClauses.Add(_currentCatch);
                _state = TryState.Catch;
            }

            /// <summary>
            /// Signal that we are going to start adding statements to the finally
            /// clause
            /// </summary>
            public void Finally()
            {
                _state = TryState.Finally;
            }

            /// <summary>
            /// Add an expression to the current clause of the try statement
            /// </summary>
            /// <param name="expression">
            /// The expression to add
            /// </param>
            public override void AddExpression(CodeExpression expression)
            {
                ParameterCheck.ValidateNotNull(expression, "expression");
                switch (_state)
                {
                    case TryState.Try:
                        _tryStatement.TryStatements.Add(expression);
                        break;
                    case TryState.Catch:
                        _currentCatch.Statements.Add(expression);
                        break;
                    case TryState.Finally:
                        _tryStatement.FinallyStatements.Add(expression);
                        break;
                }
            }

            /// <summary>
            /// Add a statement to the current clause of the try statement
            /// </summary>
            /// <param name="statement">
            /// The statement to add
            /// </param>
            public override void AddStatement(CodeStatement statement)
            {
                ParameterCheck.ValidateNotNull(statement, "statement");
                switch (_state)
                {
                    case TryState.Try:
                        _tryStatement.TryStatements.Add(statement);
                        break;
                    case TryState.Catch:
                        _currentCatch.Statements.Add(statement);
                        break;
                    case TryState.Finally:
                        _tryStatement.FinallyStatements.Add(statement);
                        break;
                }
            }

            /// <summary>
            /// Retrieve the statements representing the entire try block
            /// </summary>
            public override CodeStatementCollection GetStatements()
            {
                // The whole try/catch/finally is returned as one statement for the parent context.
                CodeStatementCollection retVal = new CodeStatementCollection();
                retVal.Add(_tryStatement);
                return retVal;
            }
        }

        #endregion Context Classes

        #region Constant Values

        /// <summary>
        /// The method name used with the MessageBox type reference to build MessageBox.Show(...).
        /// </summary>
        private const string ShowMethodName = "Show";

        /// <summary>
        /// The known types to check against.
        /// </summary>
        private static class TypeName
        {
            /// <summary>
            /// The fully qualified name is used so the generated code resolves it without a using
            /// directive.
            /// </summary>
            public const string DataConverter = "NationalInstruments.DataConverter";
            public const string Convert = "Convert";
        }

        /// <summary>
        /// The known method names to check against
        /// </summary>
        private static class MethodName
        {
            public const string Convert = "Convert";
            public const string CreateInstance = "CreateInstance";
            public const string ToStringLocal = "ToString";
        }

        /// <summary>
        /// The known states of the condition code writer
        /// </summary>
        private enum ConditionCodeWriterContextState
        {
            TrueCondition,
            FalseCondition
        }

        #endregion Constant Values
    }
}
