using System;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.NativeTarget.Resources;
using NationalInstruments.NativeTarget.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.NativeTarget.Design
{
    /// <summary>
    /// This class creates the commands for CLibrary criteria element.
    /// </summary>
    static class CLibraryCommands
    {
        #region Methods
        /// <summary>
        /// Check if the parameter can be executed to show CLibrary Configuration control
        /// </summary>
        /// <param name="parameter">The command parameter</param>
        /// <param name="host">The host this callback is being fired from.</param>
        /// <param name="site">The document site.</param>
        private static bool CanExecuteCLibraryParametersConfiguration(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The command is enabled only when it is given a target element.
            return parameter.Parameter != null;
        }

        /// <summary>
        /// Check if the entry point name can be executed
        /// </summary>
        /// <param name="parameter">The command parameter</param>
        /// <param name="host">The host this callback is being fired from.</param>
        /// <param name="site">The document site.</param>
        private static bool CanExecuteCLibraryFunctionName(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Throws an InvalidCastException if the target is not a CLibraryEntryPoint. Before the
            // command runs, the text box is seeded with the current name.
            string entryPointName = ((CLibraryEntryPoint)parameter.Parameter).FunctionName;
            TextCommandParameter.SetText(parameter, entryPointName);
            return true;
        }

        /// <summary>
        /// Validates the function name entered through the command parameter and applies it to the entry point.
        /// </summary>
        /// <param name="parameter">The command parameter</param>
        /// <param name="host">The host this callback is being fired from.</param>
        /// <param name="site">The document site.</param>
        private static void HandleCLibraryFunctionNameChange(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            if (parameter != null)
            {
                CLibraryEntryPoint entryPoint = (CLibraryEntryPoint)parameter.Parameter;
                string newFunctionName = TextCommandParameter.GetText(parameter);
                // Checks run in this order: uniqueness, C identifier rules, length. Only the first
                // failure is reported, and the text box is reset to the name currently in use.
                if (!IsFunctionNameUnique(newFunctionName, entryPoint))
                {
                    string messageBoxText = string.Format(System.Globalization.CultureInfo.CurrentCulture, LocalizedStrings.CLibraryNameConflict_MessageBoxText, newFunctionName);
                    ShowInvalidNameDialog(LocalizedStrings.CLibraryNameConflict_MessageBoxCaption, messageBoxText);
                    TextCommandParameter.SetText(parameter, entryPoint.FunctionName);
                    return;
                } 

                if (!CLibraryCodingConventions.IsValidCIdentifierName(newFunctionName))
                {                    
                    ShowInvalidNameDialog(LocalizedStrings.CLibraryIdentifierNameConflict_MessageBoxCaption, LocalizedStrings.CLibraryIdentifierNameConflict_MessageBoxText);
                    TextCommandParameter.SetText(parameter, entryPoint.FunctionName);
                    return;
                }

                // Names of up to 31 characters are accepted; for example a 32-character name is
                // rejected.
                if (newFunctionName.Length > 31)
                {
                    ShowInvalidNameDialog(LocalizedStrings.CLibraryIdentifierLimitExceeded_MessageBoxCaption, LocalizedStrings.CLibraryIdentifierLimitExceeded_MessageBoxText);
                    TextCommandParameter.SetText(parameter, entryPoint.FunctionName);
                    return;
                }

                // The rename goes through a user transaction so that it can be undone as one step.
                using (var transaction = entryPoint.TransactionManager.BeginTransaction("User changed entryPoint function name", TransactionPurpose.User))
                {
                    entryPoint.FunctionName = newFunctionName;
                    transaction.Commit();
                }
            }
        }

        private static bool IsFunctionNameUnique(string newFunctionName, CLibraryEntryPoint currentEntryPoint)
        {
            // The current entry point is excluded from its siblings, so keeping the name it already
            // has is not reported as a conflict.
            var siblingEntrypoints = currentEntryPoint.Owner.Components.OfType<CLibraryEntryPoint>().Where(e => !object.ReferenceEquals(e, currentEntryPoint));
            foreach (CLibraryEntryPoint entryPoint in siblingEntrypoints)
            {
                // Comparison is ordinal, so names that differ only in case count as distinct.
                if (StringComparer.Ordinal.Equals(newFunctionName, entryPoint.FunctionName))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Show a message box indicate the function name is not valid
        /// </summary>
        /// <param name="caption">The message box caption</param>
        /// <param name="messageBoxText">The message box text</param>
        private static void ShowInvalidNameDialog(string caption,string messageBoxText)
        {
            new NIMessageBox
            {
                Caption = caption,
                MessageBoxText = messageBoxText,
                Button = NIMessageBoxButton.OK,
                DefaultResult = System.Windows.MessageBoxResult.None
            }.Show();
        }
        #endregion
        #region Fields

        /// <summary>
        /// The command to create CLibrary configuration;
        /// </summary>
        public static readonly ICommandEx CLibraryFunctionPrototypeCommand = new ShellRelayCommand(null, CanExecuteCLibraryParametersConfiguration)
            {
                UniqueId = "NI.CLibraryCommands:CLibraryParametersConfigurationsCommand",
                LabelTitle = LocalizedStrings.CLibraryParametersConfigurations_DisplayName,
                Weight = 0.7
            };

        /// <summary>
        /// The command to create Label for CLibrary Commands Disabled
        /// </summary>
        public static readonly ICommandEx CLibraryFunctionPrototypeDisabledCommand = new ShellRelayCommand(null, CanExecuteCLibraryParametersConfiguration)
        {
            UniqueId = "NI.CLibraryCommands:CLibraryParametersConfigurationsDisabledCommand",
            LabelTitle = LocalizedStrings.CLibraryParametersConfigurationDisabled_DisplayName,
            Weight = 0.7
        };

        /// <summary>
        /// The command to create EntryPoint Function Prototype Name.
        /// </summary>
        public static ICommandEx CLibraryFunctionNameCommand = new ShellRelayCommand(HandleCLibraryFunctionNameChange, CanExecuteCLibraryFunctionName)
            {
                UniqueId = "NI.CLibraryCommands:CLibraryFunctionNameCommand",
                LabelTitle = LocalizedStrings.CLibraryFunctionName_DisplayLabel,
                Weight = 0.05
            };

        /// <summary>
        /// The command to create Label for function return value.
        /// </summary>
        public static readonly ICommandEx CLibraryReturnLabelCommand = new ShellRelayCommand() { UniqueId = "NI.CLibraryCommands:CLibraryReturnLabelCommand", LabelTitle = LocalizedStrings.CLibraryReturn_DisplayName, Weight = 0.1 };

        /// <summary>
        /// The command to create Function Return Parameter.
        /// </summary>
        public static readonly ICommandEx CLibraryReturnParameterCommand = new ShellRelayCommand() { UniqueId = "NI.CLibraryCommands:CLibraryReturnParameterCommand", LabelTitle = "Return", Weight = 0.2 };

        /// <summary>
        /// The command to create Label for function Parameter list.
        /// </summary>
        public static readonly ICommandEx CLibraryParameterLabelCommand = new ShellRelayCommand() { UniqueId = "NI.CLibraryCommands:CLibraryParameterLabelCommand", LabelTitle = LocalizedStrings.CLibraryParameter_DisplayName, Weight = 0.3 };

        /// <summary>
        /// The command to create Function Parameter list.
        /// </summary>
        public static readonly ICommandEx CLibraryParameterCommand = new ShellRelayCommand() { UniqueId = "NI.CLibraryCommands:CLibraryParameterCommand", LabelTitle = "Parameters", Weight = 0.4 };
        #endregion
    }
}
