/*
 * Wires two shell commands to the MATLAB document editor: one sets the library path and one
 * toggles whether the definition is a function. Each command pairs an update method with an
 * execute method, and both find the MatlabViewModel through the edit site's DataContext. The
 * update method runs first. It disables the command when there is no definition, copies the
 * current value into the parameter, and allows the command only when the view model is not
 * read-only. The execute method then writes the parameter's value back inside a user transaction,
 * labelled with the command's display name.
 */
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Matlab.Resources;
using NationalInstruments.Restricted.Matlab.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System.Windows;

namespace NationalInstruments.Restricted.Matlab.Design
{
    public static class MatlabCommands
    {
        internal const string MatlabInterfaceUniqueIdPrefix = "NI.MatlabInterface:";

        private const string MatlabCommandsUniqueIdPrefix = MatlabInterfaceUniqueIdPrefix + "MatlabCommands.";

        /// <summary>
        /// These fields are built by static factory methods when the class is first used, so every
        /// document shares the same two command instances.
        /// </summary>
        public static readonly ICommandEx MatlabNameCommand = CreateMatlabName();
        public static readonly ICommandEx ToggleIsFunctionCommand = CreateIsFunction();

        private static void ExecuteMatlabName(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            if ((site?.EditControl as FrameworkElement)?.DataContext is MatlabViewModel viewModel)
            {
                var matlabDefinition = viewModel.MatlabDefinition;
                // The cast to TextCommandParameter throws if the shell passes another parameter
                // type. Making the change inside TransactUser records it as a single user edit
                // with the file-path label.
                matlabDefinition?.TransactionManager.TransactUser(LocalizedStrings.MatlabCommandDisplayName_FilePath, () => viewModel.PlatformSpecificPathToLibrary = ((TextCommandParameter)parameter).Text);
            }
        }

        private static bool UpdateMatlabName(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            MatlabViewModel viewModel = (site?.EditControl as FrameworkElement)?.DataContext as MatlabViewModel;
            if (viewModel?.MatlabDefinition == null)
            {
                return false;
            }
            // Only a ShellPathSelector visual is configured. The parser comes from the
            // definition's target display formatter, and the browse dialog opens at the currently
            // stored path.
            if (parameter.AssociatedVisual is ShellPathSelector pathSelector)
            {
                pathSelector.PathParser = NationalInstruments.Core.PathParserFactory.CreateOrGetPathParser(
                    NationalInstruments.MocCommon.Core.PathTargetHelper.GetTargetDisplayFormatter(viewModel.MatlabDefinition));
                pathSelector.InitialDirectory = viewModel.PlatformSpecificPathToLibrary;
            }
            // The current path is pushed into the parameter on every update, so the editor always
            // shows the view model's value rather than stale text.
            TextCommandParameter.SetText(parameter, viewModel.PlatformSpecificPathToLibrary);
            return !viewModel.IsReadOnly;
        }

        private static void ExecuteToggleIsFunction(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var matlabDefinition = ((site?.EditControl as FrameworkElement)?.DataContext as MatlabViewModel)?.MatlabDefinition;
            // The new value is computed by negating the current IsFunction inside the transaction,
            // so each execution flips the flag once.
            matlabDefinition?.TransactionManager.TransactUser(LocalizedStrings.MatlabCommandDisplayName_IsFunction, () => matlabDefinition.IsFunction = !matlabDefinition.IsFunction);
        }

        private static bool UpdateToggleIsFunction(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var viewModel = (site?.EditControl as FrameworkElement)?.DataContext as MatlabViewModel;
            var matlabDefinition = viewModel?.MatlabDefinition;
            if (matlabDefinition == null)
            {
                return false;
            }
            // The checkbox state mirrors IsFunction. Returning false when the definition is null
            // also leaves the checkbox disabled.
            CheckableCommandParameter.SetChecked(parameter, matlabDefinition.IsFunction);
            return !viewModel.IsReadOnly;
        }

        private static ICommandEx CreateMatlabName()
        {
            return new ShellRelayCommand(ExecuteMatlabName, UpdateMatlabName) 
            {
                UniqueId = MatlabInterfaceUniqueIdPrefix + nameof(MatlabNameCommand),
                LabelTitle = LocalizedStrings.MatlabCommandDisplayName_FilePath
            };
        }

        private static ICommandEx CreateIsFunction()
        {
            return new ShellRelayCommand(ExecuteToggleIsFunction, UpdateToggleIsFunction) 
            {
                UniqueId = MatlabCommandsUniqueIdPrefix + nameof(ToggleIsFunctionCommand),
                LabelTitle = LocalizedStrings.MatlabCommandDisplayName_IsFunction,
                UIType = "checkBox"
            }.SetParameter(null);
        }

    }
}
