using System;
using System.CodeDom;
using NationalInstruments.MeasurementStudio;

namespace NationalInstruments.DAQmx.ComponentModel.Design
{
    /// <summary>
    /// A Designer Wizard method object.
    /// </summary>
    internal class DesignerWizardMethod
    {
        private const string DelegateMethodInvoke = "Invoke";
        private string _methodName;
        private Type[] _paramTypes;
        private string[] _paramNames;
        private CodeStatementCollection _methodStatements;

        /// <summary>
        /// Creates a new instance of the <c>DesignerWizardMethod</c>
        /// class based on the specified parameters.
        /// </summary>
        /// <param name="methodName">The name of the method.</param>
        /// <param name="paramTypes">The parameters types of the method.</param>
        /// <param name="paramNames">The parameters names of the method.</param>
        /// <param name="methodStatements">The statements to execute in the method.</param>
        public DesignerWizardMethod(string methodName, Type[] paramTypes, string[] paramNames, CodeStatementCollection methodStatements)
        {
            ParameterCheck.ValidateNotEmpty(methodName, "methodName");
            ParameterCheck.ValidateNotNull(methodStatements, "methodStatements");
            _methodName = methodName;
            _paramTypes = paramTypes;
            _paramNames = paramNames;
            _methodStatements = methodStatements;
        }

        /// <summary>
        /// Gets the name of the method.
        /// </summary>
        /// <value>The name of the method.</value>
        public string MethodName
        {
            get
            {
                return _methodName;
            }
        }

        /// <summary>
        /// Gets the parameter types.
        /// </summary>
        /// <value>The parameter types.</value>
        public Type[] ParamTypes
        {
            get
            {
                return _paramTypes;
            }
        }

        /// <summary>
        /// Gets the parameter names.
        /// </summary>
        /// <value>The parameter names.</value>
        public string[] ParamNames
        {
            get
            {
                return _paramNames;
            }
        }

        /// <summary>
        /// Gets the method statements.
        /// </summary>
        /// <value>The method statements.</value>
        public CodeStatementCollection MethodStatements
        {
            get
            {
                return _methodStatements;
            }
        }

        /// <summary>
        /// Gets the preview code member method.
        /// </summary>
        /// <returns>The preview code member method.</returns>
        public CodeMemberMethod GetPreviewCodeMemberMethod()
        {
            CodeMemberMethod codeMemberMethod = new CodeMemberMethod();
            codeMemberMethod.Attributes = MemberAttributes.Private;
            codeMemberMethod.Name = MethodName;
            for (int i = 0; i < ParamTypes.Length && i < ParamNames.Length; i++)
            {
                CodeParameterDeclarationExpression param = new CodeParameterDeclarationExpression(ParamTypes[i], ParamNames[i]);
                codeMemberMethod.Parameters.Add(param);
            }

            foreach (CodeStatement statement in MethodStatements)
            {
                codeMemberMethod.Statements.Add(statement);
            }

            return codeMemberMethod;
        }
    }
}
