using NationalInstruments.Core;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// This exports command environment specific commands to the pure standard C# Document Editor.
    /// </summary>
    [ExportPushCommandContent]
    [BindsToKeyword("NationalInstruments.ComponentEditor.Design.ComponentDocumentEditControl")]
    public class NativeContentProvider : PushCommandContent
    {
        /// <summary>
        /// Prefix for every command UniqueId this provider defines.
        /// </summary>
        private static readonly string _uniqueIdPrefix = "NI.NativeContentProvider:";
        /// <summary>
        /// Compared with ApplicationComponentSubtype.GetTargetType; the runtime checkboxes appear
        /// only for this target.
        /// </summary>
        private const string WindowsTarget = "Windows";

        #region Group Commands
        
        /// <summary>
        /// This command is a replacement for a labeled group.
        /// It is custom because it needs its child commands to be all grid aligned.
        /// The Configuration pane does not support grid row spanning, and so we are using single column
        /// commands for the following commands.
        /// </summary>
        public static readonly ICommandEx RuntimeGroup = new ShellRelayCommand()
        {
            LabelTitle = LocalizedStrings.Commands_RuntimeGroup,
            UniqueId = _uniqueIdPrefix + nameof(RuntimeGroup),
            Weight = 0.20f,
        };

        #endregion Group Commands

        #region Command Definitions

        /// <summary>
        /// Command to enable the background execution warning.
        /// </summary>
        public static readonly ICommandEx EnableBackgroundExecutionWarningCommand = new ShellRelayCommand(HandleEnableBackgroundExecutionWarning, CanEnableBackgroundExecutionWarning)
        {
            LabelTitle = LocalizedStrings.Commands_EnableBackgroundExecutionWarning,
            UniqueId = _uniqueIdPrefix + nameof(EnableBackgroundExecutionWarningCommand),
        };

        /// <summary>
        /// Command to enable the splash screen on launch.
        /// </summary>
        public static readonly ICommandEx EnableSplashScreenOnLaunchCommand = new ShellRelayCommand(HandleEnableSplashScreenOnLaunch, CanEnableSplashScreenOnLaunch)
        {
            LabelTitle = LocalizedStrings.Commands_EnableSplashScreenOnLaunch,
            UniqueId = _uniqueIdPrefix + nameof(EnableSplashScreenOnLaunchCommand),
        };

        #endregion Command Definitions

        #region PushCommandContent Overrides

        /// <summary>
        /// This method is used to add command to "command launching environment" 
        /// (command tool strip & button bar) and also to the UI of environment which supports advanced ui.
        /// </summary>
        /// <param name="context">This is a push command content creation context</param>
        /// <param name="document">The document to base command availability on (should not be null)</param>
        public override void CreateCommandContentForDocument(ICommandPresentationContext context, Document document)
        {
            base.CreateCommandContentForDocument(context, document);

            // Any missing link gives null: a document that is not a ComponentDocument, no editor
            // view model, or no configuration in edit. The null skips all content below.
            var viewModel = (document as ComponentDocument)?.ComponentEditorViewModel?.InEditConfigurationViewModel;
            if (viewModel?.ComponentViewModel?.ComponentDefinition.ComponentType == ComponentType.Application)
            {
                using (context.AddConfigurationPaneContent())
                {
                    // Both runtime options apply only to applications that target Windows; other
                    // targets get no runtime group.
                    if (ApplicationComponentSubtype.GetTargetType(document.Envoy) == WindowsTarget)
                    {
                        using (context.AddGroup(RuntimeGroup))
                        {
                            // The configuration view model travels as the command parameter.
                            // GetApplicationProperties casts it back, so it must stay a
                            // ComponentConfigurationViewModel.
                            var backgroundExecutionWarningCommand = EnableBackgroundExecutionWarningCommand.SetParameter(viewModel);
                            context.Add(backgroundExecutionWarningCommand, design: CheckBoxFactory.ForConfigurationPane);

                            var splashScreenCommand = EnableSplashScreenOnLaunchCommand.SetParameter(viewModel);
                            context.Add(splashScreenCommand, design: CheckBoxFactory.ForConfigurationPane);
                        }
                    }
                }
            }
        }
        #endregion PushCommandContent Overrides

        #region Command Handlers
        private static void HandleEnableBackgroundExecutionWarning(ICommandParameter parameter, Composition.ICompositionHost host, DocumentEditSite site)
        {
            // Only checkbox invocations carry the new checked state; any other parameter is
            // ignored.
            var checkableParameter = parameter as CheckableCommandParameter;
            if (checkableParameter == null)
            {
                return;
            }
            var properties = GetApplicationProperties(parameter);
            if (properties == null)
            {
                return;
            }
            // The property is set inside a named transaction that is committed at once, so the
            // change is recorded as one step.
            using (var transaction = properties.TransactionManager.BeginTransaction("Set enable background execution warning"))
            {
                properties.EnableBackgroundExecutionWarning = checkableParameter.IsChecked.Value;
                transaction.Commit();
            }
        }

        private static void HandleEnableSplashScreenOnLaunch(ICommandParameter parameter, Composition.ICompositionHost host, DocumentEditSite site)
        {
            var checkableParameter = parameter as CheckableCommandParameter;
            if (checkableParameter == null)
            {
                return;
            }
            var properties = GetApplicationProperties(parameter);
            if (properties == null)
            {
                return;
            }
            using (var transaction = properties.TransactionManager.BeginTransaction("Set enable splash screen"))
            {
                properties.EnableSplashScreenOnLaunch = checkableParameter.IsChecked.Value;
                transaction.Commit();
            }
        }

        /// <summary>
        /// Besides enabling the command, this pushes the stored value into the checkbox, so the
        /// check mark follows the current property value.
        /// </summary>
        private static bool CanEnableBackgroundExecutionWarning(ICommandParameter parameter, Composition.ICompositionHost host, DocumentEditSite site)
        {
            var properties = GetApplicationProperties(parameter);
            if (properties == null)
            {
                return false;
            }
            CheckableCommandParameter.SetChecked(parameter, properties.EnableBackgroundExecutionWarning);
            return true;
        }

        private static bool CanEnableSplashScreenOnLaunch(ICommandParameter parameter, Composition.ICompositionHost host, DocumentEditSite site)
        {
            var properties = GetApplicationProperties(parameter);
            // Unlike the background-run option, the splash screen option is also disabled while
            // the active document is locked.
            if (properties == null || site.ActiveDocument.IsLocked)
            {
                return false;
            }
            CheckableCommandParameter.SetChecked(parameter, properties.EnableSplashScreenOnLaunch);
            return true;
        }

        /// <summary>
        /// Returns null when the configuration, its subtype properties, or the native application
        /// type is missing. A parameter of any other non-null type throws InvalidCastException.
        /// </summary>
        private static NativeApplicationComponentSubtypeProperties GetApplicationProperties(ICommandParameter parameter)
        {
            return ((ComponentConfigurationViewModel)parameter.Parameter)?.ComponentConfiguration?.ComponentSubtypeProperties as
                NativeApplicationComponentSubtypeProperties;
        }
        #endregion Command Handlers
    }
}
