namespace NationalInstruments.DAQmx.ComponentModel.Design
{
    using NationalInstruments.DAQmx.ComponentModel;
    using NationalInstruments.DAQmx.Internal;

    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Diagnostics;
    using System.Globalization;
    using System.Reflection;
    using System.Resources;
    using System.Text;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;

    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class Resources
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((object.ReferenceEquals(resourceMan, null)))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("NationalInstruments.DAQmx.ComponentModel.Design.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string DesignerActionAutoCommitTaskDisplayName
        {
            get
            {
                return ResourceManager.GetString("DesignerActionAutoCommitTaskDisplayName", resourceCulture);
            }
        }

        internal static string DesignerActionGenerateUIDescription
        {
            get
            {
                return ResourceManager.GetString("DesignerActionGenerateUIDescription", resourceCulture);
            }
        }

        internal static string DesignerActionGenerateUIDisplayName
        {
            get
            {
                return ResourceManager.GetString("DesignerActionGenerateUIDisplayName", resourceCulture);
            }
        }

        internal static string DesignerActionNumberOfSamplesToReadDisplayName
        {
            get
            {
                return ResourceManager.GetString("DesignerActionNumberOfSamplesToReadDisplayName", resourceCulture);
            }
        }

        internal static string DesignerActionNumberOfSamplesToWriteDisplayName
        {
            get
            {
                return ResourceManager.GetString("DesignerActionNumberOfSamplesToWriteDisplayName", resourceCulture);
            }
        }

        internal static string DesignerActionSampleClockTimeoutDisplayName
        {
            get
            {
                return ResourceManager.GetString("DesignerActionSampleClockTimeoutDisplayName", resourceCulture);
            }
        }

        internal static string DesignerActionShowHelpDescription
        {
            get
            {
                return ResourceManager.GetString("DesignerActionShowHelpDescription", resourceCulture);
            }
        }

        internal static string DesignerActionShowHelpDisplayName
        {
            get
            {
                return ResourceManager.GetString("DesignerActionShowHelpDisplayName", resourceCulture);
            }
        }

        internal static string DesignerExceptionAction
        {
            get
            {
                return ResourceManager.GetString("DesignerExceptionAction", resourceCulture);
            }
        }

        internal static string DesignerWizardDescription
        {
            get
            {
                return ResourceManager.GetString("DesignerWizardDescription", resourceCulture);
            }
        }

        internal static string DesignerWizardDialogTitle
        {
            get
            {
                return ResourceManager.GetString("DesignerWizardDialogTitle", resourceCulture);
            }
        }

        internal static string DesignerWizardTitle
        {
            get
            {
                return ResourceManager.GetString("DesignerWizardTitle", resourceCulture);
            }
        }

        internal static string DigitalOutputRegenErrorMessage
        {
            get
            {
                return ResourceManager.GetString("DigitalOutputRegenErrorMessage", resourceCulture);
            }
        }

        internal static string ErrorHandlerCaption
        {
            get
            {
                return ResourceManager.GetString("ErrorHandlerCaption", resourceCulture);
            }
        }

        internal static string TodoHandleDaqErrors
        {
            get
            {
                return ResourceManager.GetString("TodoHandleDaqErrors", resourceCulture);
            }
        }

        internal static string TodoPopulateDataToWrite
        {
            get
            {
                return ResourceManager.GetString("TodoPopulateDataToWrite", resourceCulture);
            }
        }

        internal static string ToolboxItemDescription
        {
            get
            {
                return ResourceManager.GetString("ToolboxItemDescription", resourceCulture);
            }
        }

        internal static string ToolboxItemDialogNoComponents
        {
            get
            {
                return ResourceManager.GetString("ToolboxItemDialogNoComponents", resourceCulture);
            }
        }

        internal static string ToolboxItemDialogTitle
        {
            get
            {
                return ResourceManager.GetString("ToolboxItemDialogTitle", resourceCulture);
            }
        }

        internal static string ToolboxItemDisplayName
        {
            get
            {
                return ResourceManager.GetString("ToolboxItemDisplayName", resourceCulture);
            }
        }

        internal static string ToolboxItemExceptionAction
        {
            get
            {
                return ResourceManager.GetString("ToolboxItemExceptionAction", resourceCulture);
            }
        }

        internal static string ToolboxItemTitle
        {
            get
            {
                return ResourceManager.GetString("ToolboxItemTitle", resourceCulture);
            }
        }

        internal static string WizardDescriptionAsynchronousRead
        {
            get
            {
                return ResourceManager.GetString("WizardDescriptionAsynchronousRead", resourceCulture);
            }
        }

        internal static string WizardDescriptionAsynchronousWrite
        {
            get
            {
                return ResourceManager.GetString("WizardDescriptionAsynchronousWrite", resourceCulture);
            }
        }

        internal static string WizardDescriptionDataGridViewName
        {
            get
            {
                return ResourceManager.GetString("WizardDescriptionDataGridViewName", resourceCulture);
            }
        }

        internal static string WizardDescriptionErrorHandler
        {
            get
            {
                return ResourceManager.GetString("WizardDescriptionErrorHandler", resourceCulture);
            }
        }

        internal static string WizardDescriptionGenerateErrorHandler
        {
            get
            {
                return ResourceManager.GetString("WizardDescriptionGenerateErrorHandler", resourceCulture);
            }
        }

        internal static string WizardDescriptionGraphName
        {
            get
            {
                return ResourceManager.GetString("WizardDescriptionGraphName", resourceCulture);
            }
        }

        internal static string WizardDescriptionLedArrayName
        {
            get
            {
                return ResourceManager.GetString("WizardDescriptionLedArrayName", resourceCulture);
            }
        }

        internal static string WizardDescriptionNumericEditArrayName
        {
            get
            {
                return ResourceManager.GetString("WizardDescriptionNumericEditArrayName", resourceCulture);
            }
        }

        internal static string WizardDescriptionNumericEditName
        {
            get
            {
                return ResourceManager.GetString("WizardDescriptionNumericEditName", resourceCulture);
            }
        }

        internal static string WizardDescriptionReadButtonName
        {
            get
            {
                return ResourceManager.GetString("WizardDescriptionReadButtonName", resourceCulture);
            }
        }

        internal static string WizardDescriptionReadClickHandler
        {
            get
            {
                return ResourceManager.GetString("WizardDescriptionReadClickHandler", resourceCulture);
            }
        }

        internal static string WizardDescriptionReadCompletedHandler
        {
            get
            {
                return ResourceManager.GetString("WizardDescriptionReadCompletedHandler", resourceCulture);
            }
        }

        internal static string WizardDescriptionStateChangedHandler
        {
            get
            {
                return ResourceManager.GetString("WizardDescriptionStateChangedHandler", resourceCulture);
            }
        }

        internal static string WizardDescriptionSwitchArrayName
        {
            get
            {
                return ResourceManager.GetString("WizardDescriptionSwitchArrayName", resourceCulture);
            }
        }

        internal static string WizardDescriptionSwitchName
        {
            get
            {
                return ResourceManager.GetString("WizardDescriptionSwitchName", resourceCulture);
            }
        }

        internal static string WizardDescriptionUpdateUIMethodName
        {
            get
            {
                return ResourceManager.GetString("WizardDescriptionUpdateUIMethodName", resourceCulture);
            }
        }

        internal static string WizardDescriptionWriteButtonName
        {
            get
            {
                return ResourceManager.GetString("WizardDescriptionWriteButtonName", resourceCulture);
            }
        }

        internal static string WizardDescriptionWriteClickHandler
        {
            get
            {
                return ResourceManager.GetString("WizardDescriptionWriteClickHandler", resourceCulture);
            }
        }

        internal static string WizardDescriptionWriteCompletedHandler
        {
            get
            {
                return ResourceManager.GetString("WizardDescriptionWriteCompletedHandler", resourceCulture);
            }
        }

        internal static string WizardDisplayNameAsynchronousRead
        {
            get
            {
                return ResourceManager.GetString("WizardDisplayNameAsynchronousRead", resourceCulture);
            }
        }

        internal static string WizardDisplayNameAsynchronousWrite
        {
            get
            {
                return ResourceManager.GetString("WizardDisplayNameAsynchronousWrite", resourceCulture);
            }
        }

        internal static string WizardDisplayNameDataGridViewName
        {
            get
            {
                return ResourceManager.GetString("WizardDisplayNameDataGridViewName", resourceCulture);
            }
        }

        internal static string WizardDisplayNameErrorHandler
        {
            get
            {
                return ResourceManager.GetString("WizardDisplayNameErrorHandler", resourceCulture);
            }
        }

        internal static string WizardDisplayNameGenerateErrorHandler
        {
            get
            {
                return ResourceManager.GetString("WizardDisplayNameGenerateErrorHandler", resourceCulture);
            }
        }

        internal static string WizardDisplayNameGraphName
        {
            get
            {
                return ResourceManager.GetString("WizardDisplayNameGraphName", resourceCulture);
            }
        }

        internal static string WizardDisplayNameLedArrayName
        {
            get
            {
                return ResourceManager.GetString("WizardDisplayNameLedArrayName", resourceCulture);
            }
        }

        internal static string WizardDisplayNameNumericEditArrayName
        {
            get
            {
                return ResourceManager.GetString("WizardDisplayNameNumericEditArrayName", resourceCulture);
            }
        }

        internal static string WizardDisplayNameNumericEditName
        {
            get
            {
                return ResourceManager.GetString("WizardDisplayNameNumericEditName", resourceCulture);
            }
        }

        internal static string WizardDisplayNameReadButtonName
        {
            get
            {
                return ResourceManager.GetString("WizardDisplayNameReadButtonName", resourceCulture);
            }
        }

        internal static string WizardDisplayNameReadClickHandler
        {
            get
            {
                return ResourceManager.GetString("WizardDisplayNameReadClickHandler", resourceCulture);
            }
        }

        internal static string WizardDisplayNameReadCompletedHandler
        {
            get
            {
                return ResourceManager.GetString("WizardDisplayNameReadCompletedHandler", resourceCulture);
            }
        }

        internal static string WizardDisplayNameStateChangedHandler
        {
            get
            {
                return ResourceManager.GetString("WizardDisplayNameStateChangedHandler", resourceCulture);
            }
        }

        internal static string WizardDisplayNameSwitchArrayName
        {
            get
            {
                return ResourceManager.GetString("WizardDisplayNameSwitchArrayName", resourceCulture);
            }
        }

        internal static string WizardDisplayNameSwitchName
        {
            get
            {
                return ResourceManager.GetString("WizardDisplayNameSwitchName", resourceCulture);
            }
        }

        internal static string WizardDisplayNameUpdateUIMethodName
        {
            get
            {
                return ResourceManager.GetString("WizardDisplayNameUpdateUIMethodName", resourceCulture);
            }
        }

        internal static string WizardDisplayNameWriteButtonName
        {
            get
            {
                return ResourceManager.GetString("WizardDisplayNameWriteButtonName", resourceCulture);
            }
        }

        internal static string WizardDisplayNameWriteClickHandler
        {
            get
            {
                return ResourceManager.GetString("WizardDisplayNameWriteClickHandler", resourceCulture);
            }
        }

        internal static string WizardDisplayNameWriteCompletedHandler
        {
            get
            {
                return ResourceManager.GetString("WizardDisplayNameWriteCompletedHandler", resourceCulture);
            }
        }
    }
}


namespace NationalInstruments.DAQmx.Internal
{
    using System;

    /// <summary>
    /// Class containing mstudio product-wide assembly level version and beta expiration information
    /// </summary>
    internal class MStudioAssemblyInfo
    {
        /// <summary>
        /// MStudio product-wide configuration version 
        /// </summary>
        public const string Version = "18.5.45.1";

        #region Beta Expiration Code

        internal static readonly DateTime StartDate = new DateTime(0, 0, 0);
        internal static readonly DateTime ExpireDate = new DateTime(0, 0, 0);

        // Is Beta Expired
        // 
        // Return: True if the current date lies outside the beta period
        public static bool IsBetaExpired()
        {
            DateTime dt = DateTime.Now;
            if (dt >= ExpireDate || dt < StartDate)
            {
                return true;
            }
            return false;
        }
        #endregion
    }
}
