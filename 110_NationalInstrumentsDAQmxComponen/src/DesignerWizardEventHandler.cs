using System;
using System.CodeDom;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Reflection;
using NationalInstruments.MeasurementStudio;

namespace NationalInstruments.DAQmx.ComponentModel.Design
{
    /// <summary>
    /// A Designer Wizard event handler object.
    /// </summary>
    internal class DesignerWizardEventHandler
    {
        private const string DelegateMethodInvoke = "Invoke";
        private IComponent _component;
        private string _eventName;
        private string _handlerName;
        private CodeStatementCollection _handlerStatements;

        /// <summary>
        /// Creates a new instance of the <c>DesignerWizardEventHandler</c>
        /// class based on the specified parameters.
        /// </summary>
        /// <param name="component">The component to which the event belongs.</param>
        /// <param name="eventName">The name of the event for which a handler is to be created.</param>
        /// <param name="handlerName">The name of the event handler.</param>
        /// <param name="handlerStatements">The statements to execute in the event handler.</param>
        public DesignerWizardEventHandler(IComponent component, string eventName, string handlerName, CodeStatementCollection handlerStatements)
        {
            ParameterCheck.ValidateNotNull(component, "component");
            ParameterCheck.ValidateNotEmpty(eventName, "eventName");
            ParameterCheck.ValidateNotEmpty(handlerName, "handlerName");
            ParameterCheck.ValidateNotNull(handlerStatements, "handlerStatements");
            _component = component;
            _eventName = eventName;
            _handlerName = handlerName;
            _handlerStatements = handlerStatements;
        }

        /// <summary>
        /// Gets the component.
        /// </summary>
        /// <value>The component.</value>
        public IComponent Component
        {
            get
            {
                return _component;
            }
        }

        /// <summary>
        /// Gets the name of the event.
        /// </summary>
        /// <value>The name of the event.</value>
        public string EventName
        {
            get
            {
                return _eventName;
            }
        }

        /// <summary>
        /// Gets the name of the handler.
        /// </summary>
        /// <value>The name of the handler.</value>
        public string HandlerName
        {
            get
            {
                return _handlerName;
            }
        }

        /// <summary>
        /// Gets the handler statements.
        /// </summary>
        /// <value>The handler statements.</value>
        public CodeStatementCollection HandlerStatements
        {
            get
            {
                return _handlerStatements;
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
            codeMemberMethod.Name = HandlerName;
            MethodInfo delegateInfo = GetDelegateInfo();
            if (delegateInfo == null)
            {
                throw ExceptionBuilder.FailedToRetrieveEventMethodInfo();
            }

            if (delegateInfo != null)
            {
                codeMemberMethod.ReturnType = new CodeTypeReference(delegateInfo.ReturnType);
                foreach (ParameterInfo parameterInfo in delegateInfo.GetParameters())
                {
                    CodeParameterDeclarationExpression param = new CodeParameterDeclarationExpression(parameterInfo.ParameterType, parameterInfo.Name);
                    codeMemberMethod.Parameters.Add(param);
                }
            }

            foreach (CodeStatement statement in HandlerStatements)
            {
                codeMemberMethod.Statements.Add(statement);
            }

            return codeMemberMethod;
        }

        /// <summary>
        /// Gets the delegate info.
        /// </summary>
        /// <returns>The delegate info.</returns>
        private MethodInfo GetDelegateInfo()
        {
            MethodInfo delegateInfo = null;
            EventDescriptor eventDescriptor = TypeDescriptor.GetEvents(Component)[EventName];
            if (eventDescriptor == null)
            {
                throw ExceptionBuilder.FailedToRetrieveEventDescriptor();
            }

            Type delegateType = eventDescriptor.EventType;
            if (delegateType == null)
            {
                throw ExceptionBuilder.FailedToDetermineEventDelegateType();
            }

            delegateInfo = delegateType.GetMethod(DelegateMethodInvoke);
            if (delegateInfo == null)
            {
                throw ExceptionBuilder.FailedToRetrieveEventMethodInfo();
            }

            return delegateInfo;
        }
    }
}
