using System;
using System.Windows.Forms;

using Microsoft.VisualStudio.Shell.Interop;

namespace NationalInstruments.MeasurementStudio.VisualStudio.Shell
{
    /// <summary>
    /// Provides controlled access to a VsMessageBox of a Visual Studio package.
    /// </summary>
    public static class VsMessageBox
    {
        /// <summary>
        /// These are the Win32 dialog result codes that ShowMessageBox returns; GetResult maps them
        /// to DialogResult.
        /// </summary>
        private const int IDOK = 1;
        private const int IDCANCEL = 2;
        private const int IDABORT = 3;
        private const int IDRETRY = 4;
        private const int IDIGNORE = 5;
        private const int IDYES = 6;
        private const int IDNO = 7;

        private const string UnknownSwitchCase = "Unknown switch case";

        private static DialogResult InternalShow(IServiceProvider serviceProvider,
                                                 string text,
                                                 string caption,
                                                 MessageBoxButtons buttons,
                                                 MessageBoxIcon icon,
                                                 MessageBoxDefaultButton defaultButton,
                                                 uint helpContextID)
        {
            ParameterCheck.NoValidation(serviceProvider, "serviceProvider");
            ParameterCheck.NoValidation(text, "text");
            ParameterCheck.NoValidation(caption, "caption");
            ParameterCheck.ValidateEnum(buttons, "buttons");
            ParameterCheck.ValidateEnum(icon, "icon");
            ParameterCheck.ValidateEnum(defaultButton, "defaultButton");
            ParameterCheck.ValidateRange(helpContextID, 0UL, UInt32.MaxValue, "helpContextID");

            // With no provider, or no UI shell service, the plain Windows Forms box is shown, and
            // the help context id is ignored.
            IVsUIShell uiShell = null;
            if (null != serviceProvider)
                uiShell = serviceProvider.GetService(typeof(SVsUIShell)) as IVsUIShell;

            if (null == uiShell)
                return MessageBox.Show(text, caption, buttons, icon, defaultButton);

            // Values not listed in the switches fall back to OK, the first button and no icon.
            OLEMSGBUTTON messageButtons = GetButtons(buttons);
            OLEMSGDEFBUTTON msgDefButton = GetDefaultButton(defaultButton);
            OLEMSGICON messageIcon = GetIcon(icon);

            // An empty GUID together with the zero first argument means no help class or owner is
            // specified.
            Guid guid = Guid.Empty;
            int result;

            // Passing an empty string as the help file means no help file is set.
            uiShell.ShowMessageBox(0, ref guid, caption, text, String.Empty,
                                   helpContextID, messageButtons, msgDefButton,
                                   messageIcon, 0, out result);

            return GetResult(result);
        }

        private static OLEMSGBUTTON GetButtons(MessageBoxButtons buttons)
        {
            ParameterCheck.ValidateEnum(buttons, "buttons");

            // OK is the fallback for any value the switch does not list.
            OLEMSGBUTTON messageButtons = OLEMSGBUTTON.OLEMSGBUTTON_OK;
            switch (buttons)
            {
                case MessageBoxButtons.OK:
                    messageButtons = OLEMSGBUTTON.OLEMSGBUTTON_OK;
                    break;
                case MessageBoxButtons.OKCancel:
                    messageButtons = OLEMSGBUTTON.OLEMSGBUTTON_OKCANCEL;
                    break;
                case MessageBoxButtons.RetryCancel:
                    messageButtons = OLEMSGBUTTON.OLEMSGBUTTON_RETRYCANCEL;
                    break;
                case MessageBoxButtons.YesNo:
                    messageButtons = OLEMSGBUTTON.OLEMSGBUTTON_YESNO;
                    break;
                case MessageBoxButtons.YesNoCancel:
                    messageButtons = OLEMSGBUTTON.OLEMSGBUTTON_YESNOCANCEL;
                    break;
                case MessageBoxButtons.AbortRetryIgnore:
                    messageButtons = OLEMSGBUTTON.OLEMSGBUTTON_ABORTRETRYIGNORE;
                    break;
            }

            return messageButtons;
        }

        private static OLEMSGDEFBUTTON GetDefaultButton(MessageBoxDefaultButton defaultButton)
        {
            ParameterCheck.ValidateEnum(defaultButton, "defaultButton");

            // The first button is the fallback for any value the switch does not list.
            OLEMSGDEFBUTTON messageDefaultButton = OLEMSGDEFBUTTON.OLEMSGDEFBUTTON_FIRST;
            switch (defaultButton)
            {
                case MessageBoxDefaultButton.Button1:
                    messageDefaultButton = OLEMSGDEFBUTTON.OLEMSGDEFBUTTON_FIRST;
                    break;
                case MessageBoxDefaultButton.Button2:
                    messageDefaultButton = OLEMSGDEFBUTTON.OLEMSGDEFBUTTON_SECOND;
                    break;
                case MessageBoxDefaultButton.Button3:
                    messageDefaultButton = OLEMSGDEFBUTTON.OLEMSGDEFBUTTON_THIRD;
                    break;
            }

            return messageDefaultButton;
        }

        private static OLEMSGICON GetIcon(MessageBoxIcon icon)
        {
            ParameterCheck.ValidateEnum(icon, "icon");

            OLEMSGICON messageIcon = OLEMSGICON.OLEMSGICON_NOICON;
            // In Windows Forms, Hand, Stop and Error share one value, as do Asterisk and
            // Information, and Exclamation and Warning. So each case also covers its aliases.
            switch (icon)
            {
                case MessageBoxIcon.Hand:
                    messageIcon = OLEMSGICON.OLEMSGICON_CRITICAL;
                    break;
                case MessageBoxIcon.Asterisk:
                    messageIcon = OLEMSGICON.OLEMSGICON_INFO;
                    break;
                case MessageBoxIcon.None:
                    messageIcon = OLEMSGICON.OLEMSGICON_NOICON;
                    break;
                case MessageBoxIcon.Question:
                    messageIcon = OLEMSGICON.OLEMSGICON_QUERY;
                    break;
                case MessageBoxIcon.Exclamation:
                    messageIcon = OLEMSGICON.OLEMSGICON_WARNING;
                    break;
            }

            return messageIcon;
        }

        private static DialogResult GetResult(int result)
        {
            ParameterCheck.ValidateRange(result, Int32.MinValue, Int32.MaxValue, "result");

            // Any code outside 1 to 7 becomes None.
            DialogResult dialogResult = DialogResult.None;
            switch (result)
            {
                case IDOK:
                    dialogResult = DialogResult.OK;
                    break;
                case IDCANCEL:
                    dialogResult = DialogResult.Cancel;
                    break;
                case IDABORT:
                    dialogResult = DialogResult.Abort;
                    break;
                case IDRETRY:
                    dialogResult = DialogResult.Retry;
                    break;
                case IDIGNORE:
                    dialogResult = DialogResult.Ignore;
                    break;
                case IDYES:
                    dialogResult = DialogResult.Yes;
                    break;
                case IDNO:
                    dialogResult = DialogResult.No;
                    break;
            }

            return dialogResult;
        }

        /// <summary>
        /// Displays a message box in front of any objects that own the specified 
        /// window, and on the Visual Studio environment, using the specified button.
        /// </summary>
        /// <param name="serviceProvider">
        /// Some environmental service provider. This parameter allows hostable
        /// controls to pass in the service provider of their current environment.
        /// Passing in null shows a standard Windows Forms message box instead.
        /// </param>
        /// <param name="message">
        /// The text to display in the message box.
        /// </param>
        /// <returns>
        /// One of the <c>System.Windows.Forms.DialogResult</c> values.
        /// </returns>
        public static DialogResult Show(IServiceProvider serviceProvider,
                                        string message)
        {
            ParameterCheck.NoValidation(serviceProvider, "serviceProvider");
            ParameterCheck.NoValidation(message, "message");

            // The caption always comes from the product resource; callers cannot supply one
            // through these overloads.
            return InternalShow(serviceProvider, message, PublicResources.NationalInstruments,
                MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0);
        }

        /// <summary>
        /// Displays a message box in front of any objects that own the specified 
        /// window, and on the Visual Studio environment, using the specified button.
        /// </summary>
        /// <param name="serviceProvider">
        /// Some environmental service provider. This parameter allows hostable
        /// controls to pass in the service provider of their current environment.
        /// Passing in null shows a standard Windows Forms message box instead.
        /// </param>
        /// <param name="message">
        /// The text to display in the message box.
        /// </param>
        /// <param name="buttons">
        /// One of the <c>System.Windows.Form.MessageBoxButton</c>.
        /// </param>
        /// <returns>
        /// One of the <c>System.Windows.Forms.DialogResult</c> values.
        /// </returns>
        public static DialogResult Show(IServiceProvider serviceProvider,
                                        string message,
                                        MessageBoxButtons buttons)
        {
            ParameterCheck.NoValidation(serviceProvider, "serviceProvider");
            ParameterCheck.NoValidation(message, "message");
            ParameterCheck.ValidateEnum(buttons, "buttons");

            return InternalShow(serviceProvider, message, PublicResources.NationalInstruments,
                buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0);
        }

        /// <summary>
        /// Displays a message box in front of any objects that own the specified 
        /// window, and on the Visual Studio environment, using the specified button.
        /// </summary>
        /// <param name="serviceProvider">
        /// Some environmental service provider. This parameter allows hostable
        /// controls to pass in the service provider of their current environment.
        /// Passing in null shows a standard Windows Forms message box instead.
        /// </param>
        /// <param name="message">
        /// The text to display in the message box.
        /// </param>
        /// <param name="icon">
        /// One of the <c>System.Windows.Form.MessageBoxIcon</c>.
        /// </param>
        /// <returns>
        /// One of the <c>System.Windows.Forms.DialogResult</c> values.
        /// </returns>
        public static DialogResult Show(IServiceProvider serviceProvider,
                                        string message,
                                        MessageBoxIcon icon)
        {
            ParameterCheck.NoValidation(serviceProvider, "serviceProvider");
            ParameterCheck.NoValidation(message, "message");
            ParameterCheck.ValidateEnum(icon, "icon");

            return InternalShow(serviceProvider, message, PublicResources.NationalInstruments,
                MessageBoxButtons.OK, icon, MessageBoxDefaultButton.Button1, 0);
        }

        /// <summary>
        /// Displays a message box in front of any objects that own the specified 
        /// window, and on the Visual Studio environment, using the specified button.
        /// </summary>
        /// <param name="serviceProvider">
        /// Some environmental service provider. This parameter allows hostable
        /// controls to pass in the service provider of their current environment.
        /// Passing in null shows a standard Windows Forms message box instead.
        /// </param>
        /// <param name="message">
        /// The text to display in the message box.
        /// </param>
        /// <param name="buttons">
        /// One of the <c>System.Windows.Form.MessageBoxButton</c>.
        /// </param>
        /// <param name="icon">
        /// One of the <c>System.Windows.Form.MessageBoxIcon</c>.
        /// </param>
        /// <returns>
        /// One of the <c>System.Windows.Forms.DialogResult</c> values.
        /// </returns>
        public static DialogResult Show(IServiceProvider serviceProvider,
                                        string message,
                                        MessageBoxButtons buttons,
                                        MessageBoxIcon icon)
        {
            ParameterCheck.NoValidation(serviceProvider, "serviceProvider");
            ParameterCheck.NoValidation(message, "message");
            ParameterCheck.ValidateEnum(buttons, "buttons");
            ParameterCheck.ValidateEnum(icon, "icon");

            return InternalShow(serviceProvider, message, PublicResources.NationalInstruments,
                buttons, icon, MessageBoxDefaultButton.Button1, 0);
        }

        /// <summary>
        /// Displays a message box in front of any objects that own the specified 
        /// window, and on the Visual Studio environment, using the specified button.
        /// </summary>
        /// <param name="serviceProvider">
        /// Some environmental service provider. This parameter allows hostable
        /// controls to pass in the service provider of their current environment.
        /// Passing in null shows a standard Windows Forms message box instead.
        /// </param>
        /// <param name="message">
        /// The text to display in the message box.
        /// </param>
        /// <param name="buttons">
        /// One of the <c>System.Windows.Forms.MessageBoxButton</c> values for the
        /// message box.
        /// </param>
        /// <param name="icon">
        /// One of the <c>System.Windows.Forms.MessageBoxIcon</c> values for the
        /// message box.
        /// </param>
        /// <param name="defaultButton">
        /// One of the <c>System.Windows.Forms.MessageBoxDefaultButton</c> values
        /// for the message box.
        /// </param>
        /// <returns>
        /// One of the <c>System.Windows.Forms.DialogResult</c> values.
        /// </returns>
        public static DialogResult Show(IServiceProvider serviceProvider,
                                        string message, 
                                        MessageBoxButtons buttons, 
                                        MessageBoxIcon icon, 
                                        MessageBoxDefaultButton defaultButton)
        {
            ParameterCheck.NoValidation(serviceProvider, "serviceProvider");
            ParameterCheck.NoValidation(message, "message");
            ParameterCheck.ValidateEnum(buttons, "buttons");
            ParameterCheck.ValidateEnum(icon, "icon");
            ParameterCheck.ValidateEnum(defaultButton, "defaultButton");
            
            return InternalShow(serviceProvider, message, 
                PublicResources.NationalInstruments, buttons, icon, defaultButton, 0);
        }
    }
}
