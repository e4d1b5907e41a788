using System;
using NationalInstruments.MeasurementStudio;
using NationalInstruments.MeasurementStudio.Interfaces80;

namespace NationalInstruments.DAQmx.ComponentModel.Design
{
    /// <summary>
    /// Used when building exceptions to throw.
    /// </summary>
    public static class ExceptionBuilder
    {
        /// <summary>
        /// Gets the default suggestion.
        /// </summary>
        static string DefaultSuggestion { get { return PublicResources.ContactNationalInstruments; } }

        #region Method

        /// <summary>
        /// Builds MissingServiceException with the specified type argument as its missing service type.
        /// </summary>
        /// <typeparam name="TService">The missing service type.</typeparam>
        public static Exception MissingService<TService>()
        {
            // Uses the same suggestion string that DefaultSuggestion returns, but tags the error
            // as ErrorType.Service, while the message-only builders below use ErrorType.Default.
            var exception = new ServiceException(typeof(TService), PublicResources.ContactNationalInstruments, ErrorType.Service);

            // Trace only null-checks the exception and hands it back. Nothing is thrown here;
            // callers write "throw ExceptionBuilder.X()", as TaskComboBox does.
            return Trace(exception);
        }

        /// <summary>
        /// Builds ObjectDisposedException with specified type argument as its type.
        /// </summary>
        /// <param name="obj">The object is disposed.</param>
        /// <returns>ObjectDisposedException instance.</returns>
        public static Exception ObjectDisposed(object obj)
        {
            // Must run before obj.GetType(). A null obj would otherwise fail with a
            // NullReferenceException instead of the parameter check.
            ParameterCheck.ValidateNotNull(obj, "obj");

            // The object name reported is the runtime type's full name, such as
            // "Namespace.Outer+Inner" for a nested type, not a variable or instance name.
            return Trace(new ObjectDisposedException(obj.GetType().FullName));
        }

        /// <summary>
        /// Builds <see cref="System.ArgumentException"/> with the message indicating the type argument must be array.
        /// </summary>
        /// <returns>ArgumentException instance.</returns>
        public static Exception TypeArgumentMustBeArray()
        {
            // Built with only a message and no parameter name, so the exception does not say which
            // type argument was rejected.
            var exception = new ArgumentException(ExceptionMessage.TypeArgumentMustBeArray);

            return Trace(exception);
        }

        /// <summary>
        /// Builds <see cref="MStudioException"/> with the message indicating the referenced project is not a VSproject.
        /// </summary>
        /// <returns>MStudioException instance.</returns>
        public static Exception ProjectReferenceIsNotVSProject()
        {
            // Like the other message-only builders, this passes just the resource text. The
            // suggestion always falls back to DefaultSuggestion, and the type is always
            // ErrorType.Default.
            return CreateMStudioException(ExceptionMessage.ProjectReferenceIsNotVSProject);
        }

        /// <summary>
        /// Builds <see cref="MStudioException"/> with the message indicating the VS project references is null.
        /// </summary>
        /// <returns>MStudioException instance.</returns>
        public static Exception VSProjectReferencesIsNull()
        {
            // The message comes from the current resource culture, so its text depends on the UI
            // culture in effect when the builder runs, not when the error is caught.
            return CreateMStudioException(ExceptionMessage.VSProjectReferencesIsNull);
        }

        /// <summary>
        /// Builds <see cref="MStudioException"/> with the message indicating the CodeWriter's context is not a ConditionContext.
        /// </summary>
        /// <returns>MStudioException instance.</returns>
        public static Exception CodeWriterContextIsNotCondition()
        {
            // The builders that produce a fresh exception on every call can be thrown more than
            // once without sharing stack-trace state.
            return CreateMStudioException(ExceptionMessage.CodeWriterContextIsNotCondition);
        }

        /// <summary>
        /// Builds <see cref="MStudioException"/> with the message indicating the CodeWriter's context is not an IterationContext.
        /// </summary>
        /// <returns>MStudioException instance.</returns>
        public static Exception CodeWriterContextIsNotIteration()
        {
            return CreateMStudioException(ExceptionMessage.CodeWriterContextIsNotIteration);
        }

        /// <summary>
        /// Builds <see cref="MStudioException"/> with the message indicating the CodeWriter's context is not in NormalContext.
        /// </summary>
        /// <returns>MStudioException instance.</returns>
        public static Exception CodeWriterMustBeInNormalContext()
        {
            return CreateMStudioException(ExceptionMessage.CodeWriterMustBeInNormalContext);
        }

        /// <summary>
        /// Builds <see cref="MStudioException"/> with the message indicating the CodeWriter's context stack has become is invalid state.
        /// </summary>
        /// <returns>MStudioException instance.</returns>
        public static Exception CodeWriterInvalidContextStackState()
        {
            return CreateMStudioException(ExceptionMessage.CodeWriterInvalidContextStackState);
        }

        /// <summary>
        /// Builds <see cref="MStudioException"/> with the message indicating condition's code writer context state is unaccounted for.
        /// </summary>
        /// <returns>MStudioException instance.</returns>
        public static Exception UnaccountedConditionCodeWriterContextState()
        {
            return CreateMStudioException(ExceptionMessage.UnaccountedConditionCodeWriterContextState);
        }

        /// <summary>
        /// Builds <see cref="MStudioException"/> with the message indicating the specified component type for the DaqComponentDesigner is invalid.
        /// </summary>
        /// <returns>MStudioException instance.</returns>
        public static Exception DaqComponentDesignerInvalidComponentType()
        {
            return CreateMStudioException(ExceptionMessage.DaqComponentDesignerInvalidComponentType);
        }

        /// <summary>
        /// Builds <see cref="MStudioException"/> with the message indicating fails to retrieve PropertyDescriptor.
        /// </summary>
        /// <returns>MStudioException instance.</returns>
        public static Exception FailedToRetrievePropertyDescriptor()
        {
            return CreateMStudioException(ExceptionMessage.FailedToRetrievePropertyDescriptor);
        }

        /// <summary>
        /// Builds <see cref="MStudioException"/> with the message indicating fails to create associated UI.
        /// </summary>
        /// <returns>MStudioException instance.</returns>
        public static Exception DaqComponentDesignerFailedToCreateUI()
        {
            return CreateMStudioException(ExceptionMessage.DaqComponentDesignerFailedToCreateUI);
        }

        /// <summary>
        /// Builds <see cref="MStudioException"/> with the message indicating the WizardSettings doesn't contain the expect entry.
        /// </summary>
        /// <returns>MStudioException instance.</returns>
        public static Exception WizardSettingsDoesNotContainExpectedEntry()
        {
            return CreateMStudioException(ExceptionMessage.WizardSettingsDoesNotContainExpectedEntry);
        }

        /// <summary>
        /// Builds <see cref="MStudioException"/> with the message indicating the wizard setting is an incorrect type.
        /// </summary>
        /// <returns>MStudioException instance.</returns>
        public static Exception WizardSettingIsIncorrectType()
        {
            return CreateMStudioException(ExceptionMessage.WizardSettingIsIncorrectType);
        }

        /// <summary>
        /// Builds <see cref="MStudioException"/> with the message indicating the reference is not the expected type.
        /// </summary>
        /// <returns>MStudioException instance.</returns>
        public static Exception ReferenceIsNotExpectedType()
        {
            return CreateMStudioException(ExceptionMessage.ReferenceIsNotExpectedType);
        }

        /// <summary>
        /// Builds <see cref="MStudioException"/> with the message indicating failure to retrieve the <see cref="DaqComponent"/>'s toolbox bitmap.
        /// </summary>
        /// <returns>MStudioException instance.</returns>
        public static Exception FailedToRetrieveDaqComponentBitmap()
        {
            return CreateMStudioException(ExceptionMessage.FailedToRetrieveDaqComponentBitmap);
        }

        /// <summary>
        /// Builds <see cref="MStudioException"/> with the message indicating failure to retrieve the <see cref="TypeReference"/>.
        /// </summary>
        /// <returns>MStudioException instance.</returns>
        public static Exception FailedToRetrieveTypeReference()
        {
            return CreateMStudioException(ExceptionMessage.FailedToRetrieveTypeReference);
        }

        /// <summary>
        /// Builds <see cref="MStudioException"/> with the message indicating failure to Create Component's instance.
        /// </summary>
        /// <returns>MStudioException instance.</returns>
        public static Exception FailedToCreateComponentInstance()
        {
            return CreateMStudioException(ExceptionMessage.FailedToCreateComponentInstance);
        }

        /// <summary>
        /// Builds <see cref="MStudioException"/> with the message indicating the context value is unaccounted for.
        /// </summary>
        /// <returns>MStudioException instance.</returns>
        public static Exception UnaccountedViewContextValue()
        {
            return CreateMStudioException(ExceptionMessage.UnaccountedViewContextValue);
        }

        /// <summary>
        /// Builds <see cref="MStudioException"/> with the message indicating the specified <see cref="EventDescriptor"/> contains
        /// a null object.
        /// </summary>
        /// <returns></returns>
        public static Exception FailedToRetrieveEventDescriptor()
        {
            return CreateMStudioException(ExceptionMessage.FailedToRetrieveEventDescriptor);
        }

        /// <summary>
        /// Builds <see cref="MStudioException"/> with the message indicating the event <see cref="MonitoredMethod"/> is not a <see cref="MethodInfo"/>.
        /// </summary>
        /// <returns></returns>
        public static Exception FailedToRetrieveEventMethodInfo()
        {
            return CreateMStudioException(ExceptionMessage.FailedToRetrieveEventMethodInfo);
        }

        /// <summary>
        /// Builds <see cref="MStudioException"/> with the message indicating failure to determine event delegate's type.
        /// </summary>
        /// <returns></returns>
        public static Exception FailedToDetermineEventDelegateType()
        {
            return CreateMStudioException(ExceptionMessage.FailedToDetermineEventDelegateType);
        }

        /// <summary>
        /// Builds <see cref="MStudioException"/> with the message indicating failure to determine the wizard used to configure a component with the specified
        /// component template id.
        /// </summary>
        /// <returns></returns>
        public static Exception FailedToDetermineWizardForComponentTemplateId()
        {
            return CreateMStudioException(ExceptionMessage.FailedToDetermineWizardForComponentTemplateId);
        }

        /// <summary>
        /// Builds <see cref="MStudioException"/> wiht the message indicating failure to retrieve the <see cref="DesignerWizard"/>'s constructor.
        /// </summary>
        /// <returns></returns>
        public static Exception FailedToRetrieveDesignerWizardConstructor()
        {
            return CreateMStudioException(ExceptionMessage.FailedToRetrieveDesignerWizardConstructor);
        }

        /// <summary>
        /// Builds <see cref="MStudioException"/> wiht the message indicating failure to create the specified <see cref="DesignerWizard"/>.
        /// </summary>
        /// <returns></returns>
        public static Exception FailedToCreateDesignerWizard()
        {
            return CreateMStudioException(ExceptionMessage.FailedToCreateDesignerWizard);
        }

        /// <summary>
        /// Builds <see cref="MStudioException"/> wiht the message indicating the designer is not windows forms designer.
        /// </summary>
        /// <returns></returns>
        public static Exception DesignerIsNotWindowsFormsDesigner()
        {
            return CreateMStudioException(ExceptionMessage.DesignerIsNotWindowsFormsDesigner);
        }

        /// <summary>
        /// Builds <see cref="MStudioException"/> wiht the message indicating failure to retrieve the
        /// <see cref= "CodeTypeDeclaration" /> from the designer host.
        /// </summary>
        /// <returns></returns>
        public static Exception FailedToRetrieveCodeTypeDeclarationFromDesignerHost()
        {
            return CreateMStudioException(ExceptionMessage.FailedToRetrieveCodeTypeDeclarationFromDesignerHost);
        }

        /// <summary>
        /// Builds <see cref="MStudioException"/> with the message indicating failure to retrieve the <see cref="CodeDomProvider"/> from the
        /// designer host.
        /// </summary>
        /// <returns></returns>
        public static Exception FailedToRetrieveCodeDomProviderFromDesignerHost()
        {
            return CreateMStudioException(ExceptionMessage.FailedToRetrieveCodeDomProviderFromDesignerHost);
        }

        /// <summary>
        /// Builds <see cref="MStudioException"/> wiht the message indicating failure to determine the specified reference name.
        /// </summary>
        /// <returns></returns>
        public static Exception FailedToDetermineSpecifiedReferenceName()
        {
            return CreateMStudioException(ExceptionMessage.FailedToDetermineSpecifiedReferenceName);
        }

        /// <summary>
        /// Builds <see cref="ArgumentException"/> with the message indicating the specified event handler name is duplicate.
        /// </summary>
        /// <returns></returns>
        public static Exception EventHandlerNameArgumentIsDuplicate()
        {
            // Returned as an ArgumentException rather than an MStudioException, so it carries no
            // suggestion and no ErrorType.
            var exception = new ArgumentException(ExceptionMessage.EventHandlerNameArgumentIsDuplicate);

            return Trace(exception);
        }

        /// <summary>
        /// Builds <see cref="ArgumentException"/> with the message indicating the specified event hanlder name is invalid.
        /// </summary>
        /// <returns></returns>
        public static Exception EventHandlerNameArgumetnIsInvalid()
        {
            // Same shape as the duplicate-name builder: an ArgumentException carrying only the
            // localized message.
            var exception = new ArgumentException(ExceptionMessage.EventHandlerNameArgumetnIsInvalid);

            return Trace(exception);
        }

        /// <summary>
        /// Builds <see cref="MStudioException"/> with the message indicating failure to retrieve the <see cref="DesignSurface"/> from
        /// the designer host.
        /// </summary>
        /// <returns></returns>
        public static Exception FailedToRetrieveDesignSurfaceFromDesignerHost()
        {
            return CreateMStudioException(ExceptionMessage.FailedToRetrieveDesignSurfaceFromDesignerHost);
        }

        /// <summary>
        /// Builds <see cref="MStudioException"/> with the message indicating failure to retrieve the <see cref="DesignerDocData"/> from
        /// the designer host.
        /// </summary>
        /// <returns></returns>
        public static Exception FailedToRetrieveDesignerDocDataFromDesignerHost()
        {
            return CreateMStudioException(ExceptionMessage.FailedToRetrieveDesignerDocDataFromDesignerHost);
        }

        /// <summary>
        /// Builds <see cref="MStudioException"/> with the message indicating failure to retrieve the <see cref="EventProperty"/> from the
        /// associated <see cref="EventDescriptor"/>
        /// </summary>
        /// <returns></returns>
        public static Exception FailedToRetrieveEventPropertyFromDescriptor()
        {
            return CreateMStudioException(ExceptionMessage.FailedToRetrieveEventPropertyFromDescriptor);
        }

        /// <summary>
        /// Builds <see cref="MStudioException"/> with the message indicating failure to retrieve the <see cref="ProjectItem"/> from the Designer Host.
        /// </summary>
        /// <returns></returns>
        public static Exception FailedToRetrieveProjectItemFromDesignerHost()
        {
            return CreateMStudioException(ExceptionMessage.FailedToRetrieveProjectItemFromDesignerHost);
        }

        /// <summary>
        /// Builds <see cref="MStudioException"/> with the message indicating failure to retrieve the <see cref="FileCodeModel"/> from the specified <see cref="ProjectItem"/>.
        /// </summary>
        /// <returns></returns>
        public static Exception FailedToRetrieveFileCodeModelForProjectItem()
        {
            return CreateMStudioException(ExceptionMessage.FailedToRetrieveFileCodeModelForProjectItem);
        }
        /// <summary>
        /// Builds <see cref="MStudioException"/> with the message indicating failure to retrieve the <see cref="CodeClass"/>.
        /// </summary>
        /// <returns></returns>
        public static Exception FailedToRetrieveCodeClassForProjectItem()
        {
            return CreateMStudioException(ExceptionMessage.FailedToRetrieveCodeClassForProjectItem);
        }

        /// <summary>
        /// Builds <see cref="MStudioException"/> with the message indicating the wizard UI was created without the wizard.
        /// </summary>
        /// <returns></returns>
        public static Exception WizardUICreatedWithoutWizard()
        {
            return CreateMStudioException(ExceptionMessage.WizardUICreatedWithoutWizard);
        }

        /// <summary>
        /// Builds <see cref="MStudioException"/> with the message indicating the data display member type is unaccounted for.
        /// </summary>
        /// <returns></returns>
        public static Exception UnaccountedDataDisplayMemberType()
        {
            return CreateMStudioException(ExceptionMessage.UnaccountedDataDisplayMemberType);
        }

        /// <summary>
        /// With the message indicating the designer wizard mode is unaccounted for.
        /// </summary>
        /// <returns></returns>
        public static Exception UnaccountedDesignerWizardMode()
        {
            return CreateMStudioException(ExceptionMessage.UnaccountedDesignerWizardMode);
        }

        /// <summary>
        /// With the message indicating the type of the control used is unsupported.
        /// </summary>
        /// <returns></returns>
        public static Exception UnsupportedControlDataType()
        {
            return CreateMStudioException(ExceptionMessage.UnsupportedControlDataType);
        }

        /// <summary>
        /// With the message indicating the type of the designer used is unsupported.
        /// </summary>
        /// <returns></returns>
        public static Exception UnsupportedDesignerType()
        {
            return CreateMStudioException(ExceptionMessage.UnsupportedDesignerType);
        }

        /// <summary>
        /// With the message indicating failure to add the project referneces.
        /// </summary>
        /// <returns></returns>
        public static Exception FailedToAddProjectReferences()
        {
            return CreateMStudioException(ExceptionMessage.FailedToAddProjectReferences);
        }

        /// <summary>
        /// With the message indicating failure to retrieve the <see cref="DaqComponent"/>'s <see cref="Type"/>.
        /// </summary>
        /// <returns></returns>
        public static Exception FailedToRetrieveDaqComponentType()
        {
            return CreateMStudioException(ExceptionMessage.FailedToRetrieveDaqComponentType);
        }

        /// <summary>
        /// With the message indicating failure to retrieve the <see cref="DaqComponent"/>'s <see cref="DaqComponentDesigner"/>.
        /// </summary>
        /// <returns></returns>
        public static Exception FailedToRetrieveDaqComponentDesigner()
        {
            return CreateMStudioException(ExceptionMessage.FailedToRetrieveDaqComponentDesigner);
        }

        /// <summary>
        /// With the message indicating the expect control is not of the expected type.
        /// </summary>
        /// <returns></returns>
        public static Exception WizardControlIsNotExpectedControlType()
        {
            return CreateMStudioException(ExceptionMessage.WizardControlIsNotExpectedControlType);
        }

        /// <summary>
        /// With the message indicating failure to retrieve the designer for the project item.
        /// </summary>
        /// <returns></returns>
        public static Exception FailedToRetrieveFormProjectItem()
        {
            return CreateMStudioException(ExceptionMessage.FailedToRetrieveFormProjectItem);
        }

        /// <summary>
        /// With the message indicating failure to retrieve the designer corresponding to the window.
        /// </summary>
        /// <returns></returns>
        public static Exception FailedToRetrieveDesignerHostFromWindow()
        {
            return CreateMStudioException(ExceptionMessage.FailedToRetrieveDesignerHostFromWindow);
        }

        /// <summary>
        /// With the message indicating failure to open the window for the project item.
        /// </summary>
        /// <returns></returns>
        public static Exception FailedToOpenWindowForProjectItem()
        {
            return CreateMStudioException(ExceptionMessage.FailedToOpenWindowForProjectItem);
        }

        /// <summary>
        /// With the message indicating the Mxb creation option is unaccounted for.
        /// </summary>
        /// <returns></returns>
        public static Exception UnaccountedMxbCreationOption()
        {
            return CreateMStudioException(ExceptionMessage.UnaccountedMxbCreationOption);
        }

        /// <summary>
        /// With the message indicating failure to retrieve the method's info from the type.
        /// </summary>
        /// <returns></returns>
        public static Exception FailedToRetrieveMethodInfoFromType()
        {
            return CreateMStudioException(ExceptionMessage.FailedToRetrieveMethodInfoFromType);
        }
		
        /// <summary>
        /// With the message indicating failure to retrieve the Property's info from the type.
        /// </summary>
        /// <returns></returns>
        public static Exception FailedToRetrievePropertyInfoFromType()
        {
            return CreateMStudioException(ExceptionMessage.FailedToRetrievePropertyInfoFromType);
        }

        /// <summary>
        /// With the message indicating failure to retrieve the reference for the <see cref="DaqComponent"/>'s <see cref="Type"/>'s
        /// assembly.
        /// </summary>
        /// <returns></returns>
        public static Exception FailedToRetrieveDaqComponentReference()
        {
            return CreateMStudioException(ExceptionMessage.FailedToRetrieveDaqComponentReference);
        }

        /// <summary>
        /// With the message indicating failure to retrieve the <see cref="DaqComponentTemplateInfo"/>.
        /// </summary>
        /// <returns></returns>
        public static Exception FailedToRetriveDaqComponentTemplateInfo()
        {
            return CreateMStudioException(ExceptionMessage.FailedToRetriveDaqComponentTemplateInfo);
        }

        /// <summary>
        /// With the message indicating the received Language is not supported.
        /// </summary>
        /// <returns></returns>
        public static Exception LanguageNotSupported()
        {
            return CreateMStudioException(ExceptionMessage.LanguageNotSupported);
        }

        /// <summary>
        /// With the message indicationg Name already used by another control.
        /// </summary>
        /// <returns></returns>
        public static Exception DuplicateControlName()
        {
            // The resource text for this message holds a '{0}' placeholder. Nothing here fills it
            // in, so the text is passed on exactly as the resource lookup returns it.
            return CreateMStudioException(ExceptionMessage.DuplicateControlName);
        }

        #region CreateException

        /// <summary>
        /// Shared path for every builder that has no suggestion of its own, so all of them get
        /// DefaultSuggestion.
        /// </summary>
        private static Exception CreateMStudioException(string message)
        {
            // ExceptionMessage properties return whatever ResourceManager.GetString yields, and
            // that is null when a key is missing from the resources. This check is where such a
            // lookup result is examined before an exception is built from it.
            ParameterCheck.ValidateNotEmpty(message, "message");

            // DefaultSuggestion is read on every call rather than cached, so it follows the
            // current resource culture.
            return CreateException(message, DefaultSuggestion);
        }

        private static Exception CreateException(string message, string suggestion)
        {
            ParameterCheck.ValidateNotEmpty(message, "message");
            // Null is rejected here, so the empty-string test below only ever sees a non-null
            // value.
            ParameterCheck.ValidateNotNull(suggestion, "suggestion");

            // Only an empty suggestion reaches this branch. It is replaced with the default so the
            // exception never carries a blank suggestion.
            if (string.IsNullOrEmpty(suggestion))
            {
                suggestion = DefaultSuggestion;
            }

            // The exception is returned unthrown. Throwing is left to the caller, so the stack
            // trace starts at the throw site, not here.
            var exception = new MStudioException(message, suggestion, ErrorType.Default);

            return exception;
        }

        #endregion

        /// <summary>
        /// Validates and returns the specified exception.
        /// </summary>
        /// <param name="e">The exception to return.</param>
        private static Exception Trace(Exception e)
        {
            // This is the only work Trace does. Keep it side-effect free, because every
            // ArgumentException and ObjectDisposedException builder routes through it.
            ParameterCheck.ValidateNotNull(e, "e");

            return e;
        }
        #endregion
    }
}
