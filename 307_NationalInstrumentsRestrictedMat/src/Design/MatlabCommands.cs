using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted.Matlab.Interop;
using NationalInstruments.Restricted.Matlab.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Matlab.Design
{
    /// <summary>
    /// Implements the Matlab commands
    /// </summary>
    public static class MatlabCommands
    {
        /// <summary>
        /// Command ids are built from this prefix. MatlabNameCommand uses it directly, while the
        /// other commands add the "MatlabCommands." segment, so renaming either constant changes
        /// every id built from it.
        /// </summary>
        internal const string MatlabInterfaceUniqueIdPrefix = "NI.MatlabInterface:";
        private const string MatlabCommandsUniqueIdPrefix = MatlabInterfaceUniqueIdPrefix + "MatlabCommands.";

        // Command fields
        #region Command Fields

        /// <summary>
        /// Matlab name
        /// </summary>
        public static readonly ICommandEx MatlabNameCommand = new ShellRelayCommand(
            ExecuteMatlabName,
            UpdateMatlabName)
        {
            UniqueId = MatlabInterfaceUniqueIdPrefix + "MatlabNameCommand",
            LabelTitle = LocalizedStrings.MatlabCommandDisplayName_FilePath
        };

        #endregion

        /// <summary>
        /// Type of file (script or function)
        /// </summary>
        public static readonly ICommandEx FileTypeCommand = new ShellRelayCommand(
            ExecuteFileType,
            UpdateFileType)
        {
            UniqueId = MatlabCommandsUniqueIdPrefix + "FileTypeCommand",
            UIType = "radioGroup",
            LabelTitle = LocalizedStrings.MatlabCommandDisplayName_FileType
        };

        /// <summary>
        /// Add function to file
        /// </summary>
        public static readonly ICommandEx AddFunctionCommand = new ShellRelayCommand(
            AddEntryPoint,
            CanAddEntryPoint)
        {
            UniqueId = MatlabCommandsUniqueIdPrefix + "AddFunctionCommand",
            UIType = "button",
            LabelTitle = LocalizedStrings.MatlabDocument_AddFunctionButtonContent
        };

        /// <summary>
        /// Command for opening Matlab to edit the file
        /// </summary>
        public static readonly ICommandEx OpenInMatlabCommand = new ShellRelayCommand(
            OpenInMatlab,
            CanOpenInMatlab)
        {
            UniqueId = MatlabCommandsUniqueIdPrefix + "OpenInMatlabCommand",
            UIType = "button",
            LabelTitle = LocalizedStrings.MatlabDocument_OpenInMatlabButtonContent
        };

        #region Execute methods
        // Handle commands
        private static void ExecuteMatlabName(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Nothing happens unless the edit control's DataContext is a MatlabViewModel that has
            // a definition.
            if ((((FrameworkElement)site.EditControl).DataContext as MatlabViewModel) is
                { } viewModel &&
                viewModel.MatlabDefinition is { } definition)
            {
                // The path change runs as a user transaction on the definition's transaction
                // manager, under the label "Set matlab name".
                definition.TransactionManager.TransactUser(
                    "Set matlab name",
                    () =>
                    {
                        // The path is set through the view model, not on the definition directly.
                        // A parameter that is not a TextCommandParameter throws here.
                        viewModel.PlatformSpecificPathToLibrary = ((TextCommandParameter)parameter).Text;
                    });
            }
        }

        /// <summary>
        /// Returns false when there is no definition. Otherwise it re-pushes the current path to
        /// the visual and the parameter on every update.
        /// </summary>
        private static bool UpdateMatlabName(ICommandParameter parameter,
            ICompositionHost host, DocumentEditSite site)
        {
            if ((((FrameworkElement)site.EditControl).DataContext as MatlabViewModel)
                is not { MatlabDefinition: not null} viewModel)
            {
                return false;
            }

            // Only a ShellPathSelector visual gets the target's path parser and an initial
            // directory; other visuals get only the text.
            if (parameter.AssociatedVisual is ShellPathSelector ps)
            {
                ps.PathParser = viewModel.MatlabDefinition.GetPathParserForCurrentTarget();
                ps.InitialDirectory = viewModel.PlatformSpecificPathToLibrary;
            }
            // Keeps the displayed text in step with the view model after edits made elsewhere.
            TextCommandParameter.SetText(parameter, viewModel.PlatformSpecificPathToLibrary);
            return true;
        }

        private static void ExecuteFileType(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Parameters of any other type are ignored.
            if (parameter is not ChoiceCommandParameter choiceParameter)
            {
                return;
            }

            if ((((FrameworkElement)site.EditControl).DataContext as MatlabViewModel) is
                { } viewModel &&
                viewModel.MatlabDefinition is { } definition)
            {
                definition.TransactionManager.TransactUser(
                    "Toggle is function",
                    () =>
                    {
                        // Chosen is unboxed to bool. The choices built in UpdateFileType hold
                        // false for script and true for function.
                        definition.IsFunction = (bool)choiceParameter.Chosen;
                    });
            }
        }

        private static bool UpdateFileType(ICommandParameter parameter,
            ICompositionHost host, DocumentEditSite site)
        {
            // This is a direct cast, so a parameter of another type throws. Only a null parameter
            // reaches the false return.
            var choiceParameter = (ChoiceCommandParameter)parameter;
            if (choiceParameter == null)
            {
                return false;
            }

            if ((((FrameworkElement)site.EditControl).DataContext as MatlabViewModel) is
                { MatlabDefinition: { } definition })
            {
                // Choices are created only once per parameter and reused on later updates.
                choiceParameter.Choices ??= new ChoiceCommandParameterChoice[]
                {
                            new ChoiceCommandParameterChoice(
                                false,
                                PlatformImage.NullImage,
                                LocalizedStrings.MatlabCommandDisplayName_Script),
                            new ChoiceCommandParameterChoice(
                                true,
                                PlatformImage.NullImage,
                                LocalizedStrings.MatlabCommandDisplayName_Function)
                };

                // Equals compares the boxed bool values. With the two choices above, exactly one
                // matches IsFunction; if the choices were set elsewhere and none matched, First
                // would throw.
                choiceParameter.SelectedChoice = choiceParameter.Choices.First(
                    choice => Equals(choice.Value, definition.IsFunction));
                return true;
            }

            return false;
        }

        /// <summary>
        /// Parameter must be the MatlabViewModel. Every new entry point starts with the name
        /// "funcName".
        /// </summary>
        private static void AddEntryPoint(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            ((MatlabViewModel)parameter.Parameter).AddMatlabEntryPoint("funcName");
        }

        private static bool CanAddEntryPoint(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // There is no harm in being able to add an entry point because the Matlab Document is not currently working
            // under the constraints that would make an entry point cause an error in the project.
            return true;
        }

        private static void OpenInMatlab(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Parameter must be the MatlabViewModel; it is also used after the activity completes.
            var viewModel = (MatlabViewModel)parameter.Parameter;

            // This disables the form while while the user is editing the file
            viewModel.OnMatlabCallBegin();
            // The path is read now, so the activity uses the value at the time of the click.
            var path = viewModel.MatlabDefinition.PlatformSpecificPathToLibrary;
            // Runs under the MatlabSession affinity and is not awaited. Completion is reported
            // only through OnMatlabCallComplete at the end of OpenInMatlabAsync.
            viewModel.ActivityManager.RunActivityAsync(
                LabVIEWResourceAffinities.MatlabSession,
                AsyncTaskPriority.UIPriority,
                nameof(OpenInMatlabAsync),
                () => OpenInMatlabAsync(path, viewModel)).IgnoreAwait();
        }

        private static bool CanOpenInMatlab(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Check to see if another Matlab command is currently being executed.  If so, we cannot do another one now
            // since Matlab does not allow concurrent commands to run
            return !MatlabSessionManager.IsWaitingForMatlab(host);
        }

        /// <summary>
        /// This coordinates with the UI thread to open and edit the file in a normal Matlab window without the running
        /// updating the window not responding
        /// </summary>
        /// <param name="path">the file to open</param>
        /// <param name="viewModel">the document's view model</param>
        private static async Task OpenInMatlabAsync(string path, MatlabViewModel? viewModel)
        {
            string? userMessage = null;
            string? userDetail = null;
            string? executeError = null;
            try
            {
                // Exclusive access covers both cd and edit. It is released when the try block
                // exits, before switching to the UI thread.
                using var session = MatlabSessionManager.BeginExclusiveAccess(viewModel!.Host);

                // A blank path runs no command but still completes with no message, which
                // re-enables the form.
                if (!string.IsNullOrWhiteSpace(path))
                {
                    // A relative path skips cd, so MATLAB resolves the name against its current
                    // folder.
                    if (LongPath.IsPathRooted(path))
                    {
                        // Change directory to make we the path of our file
                        var directory = LongPath.GetDirectoryName(path);
                        // Single quotes are doubled so the folder stays one quoted argument, for
                        // example it's becomes it''s.
                        executeError = MatlabSession.GetExceuteError(session.Execute("cd '" + EscapeMatlabText(directory) + "'"));
                        if (!string.IsNullOrEmpty(executeError))
                        {
                            // Caught below, where executeError becomes the detail shown to the
                            // user.
                            throw new MatlabInteropException(LocalizedStrings.MatlabInteropException_FailedToCd, null);
                        }
                    }

                    //Perform the edit
                    var fileName = LongPath.GetFileName(path);
                    executeError = MatlabSession.GetExceuteError(session.Execute("edit '" + EscapeMatlabText(fileName) + "'"));
                    if (!string.IsNullOrEmpty(executeError))
                    {
                        throw new MatlabInteropException(LocalizedStrings.MatlabInteropException_FailedToOpenFile, null);
                    }
                }
            }
            // this should only ever happen if Matlab window was closed.
            catch (Exception ex) when (ex is SystemException)
            {
                // No detail text is passed in this case.
                userMessage = LocalizedStrings.MatlabInteropException_FailedToOpen;
            }
            catch (MatlabInteropException ex)
            {
                userMessage = ex.Message;
                // This holds MATLAB's error text from whichever step failed.
                userDetail = executeError;
            }

            // This allows the user to edit the form once Matlab has closed
            // Everything past this point is supposed to be on the UI thread
            await viewModel.Host.ContinueOnUI();

            // Always reached, on success or failure, so the form never stays disabled.
            viewModel.OnMatlabCallComplete(userMessage, userDetail);

            // Forces CanOpenInMatlab and the other commands to be re-evaluated now that the
            // session is free.
            CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>
        /// Doubles single quotes so the text can be placed inside a quoted Matlab argument
        /// </summary>
        private static string? EscapeMatlabText(string? text)
        {
            // O'Brien becomes O''Brien; null stays null.
            return text?.Replace("'", "''");
        }
        #endregion

    }

}
