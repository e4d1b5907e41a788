using System;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// A <see cref="ShellRelayCommand"/> that encapsulates the logic for running an application.
    /// </summary>
    public class RunApplicationCommand : ShellRelayCommand
    {
        private enum RunApplicationCommandUsage
        {
            ToolBarDropDownChoice,
            RightRailDefaultGroup
        }

        /// <summary>
        /// A <see cref="RunApplicationCommand"/> for the toolbar's drop down choice command.
        /// </summary>
        public static readonly RunApplicationCommand ForToolBarDropDownChoice =
            new RunApplicationCommand(RunApplicationCommandUsage.ToolBarDropDownChoice);

        /// <summary>
        /// A <see cref="RunApplicationCommand"/> for the right rail's default command group.
        /// </summary>
        public static readonly RunApplicationCommand ForRightRailDefaultGroup =
            new RunApplicationCommand(RunApplicationCommandUsage.RightRailDefaultGroup);

        private RunApplicationCommand(RunApplicationCommandUsage usage) :
            base(StartRun, CanRun)
        {
            // The usage name goes into UniqueId, so the two shared instances keep distinct command
            // IDs.
            UniqueId = $"NI.AppBuilder:{usage}RunCommand";
            LabelTitle = LocalizedStrings.Commands_Run;
            // Placed just after the build command in weight order, so Run appears directly after
            // Build.
            Weight = BuildComponentCommand.ForToolBarDropDownChoice.Weight + 0.01;
        }

        /// <summary>
        /// Determines whether "Run" can be executed.
        /// </summary>
        /// <param name="componentEnvoy">The <see cref="ComponentDefinition"/> owned by the current <see cref="ComponentEditorViewModel"/>.</param>
        /// <returns><c>true</c> if...it can be executed; otherwise, <c>false</c>.</returns>
        public static bool CanRun(Envoy? componentEnvoy)
        {
            // Run needs a known component type of Application and must also pass the build check,
            // because it always builds first.
            return componentEnvoy != null &&
                   ComponentExtensions.TryGetComponentTypeUnsafe(componentEnvoy, out var type) &&
                   type == ComponentType.Application &&
                   BuildComponentCommand.CanBuild(componentEnvoy);
        }

        /// <summary>
        /// Builds an application and runs it.
        /// </summary>
        /// <param name="componentEnvoy">The <see cref="ComponentDefinition"/> owned by the current <see cref="ComponentEditorViewModel"/>.</param>
        /// <param name="host">A <see cref="ICompositionHost"/>.</param>
        /// <param name="site">A <see cref="DocumentEditSite"/>.</param>
        public static async Task<bool> StartRunAsync(Envoy componentEnvoy, ICompositionHost host, DocumentEditSite site)
        {
            // Nothing is launched unless the build succeeds; a failed build returns false without
            // running.
            var buildSuccess = await BuildComponentCommand.BuildComponentAsync(componentEnvoy, host, site);
            if (buildSuccess)
            {
                try
                {
                    // A new token is created here, so nothing in this method cancels the launch.
                    await ComponentExtensions.GetAssociatedComponentDefinition(componentEnvoy).RunApplicationAsync(new CompileCancellationToken());
                }
                catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                {
                    Log.ReportErrorInternal(3739381416u, e,
                        $"Failed to launch the built application: {e.Message}");
                    return false;
                }
            }
            return buildSuccess;
        }

        private static bool CanRun(ICommandParameter parameter, ICompositionHost host, DocumentEditSite? site)
        {
            if (site == null)
                return false;

            if (parameter == null || parameter.Parameter == null)
                return false;

            // A parameter that is not a ComponentEditorViewModel makes this cast throw, whereas
            // StartRunAsync checks the type first.
            var viewModel = (ComponentEditorViewModel)parameter.Parameter;
            return CanRun(viewModel.ComponentDefinition?.ReferencingEnvoy);
        }

        private static Task StartRunAsync(ICommandParameter parameter, ICompositionHost host, DocumentEditSite? site)
        {
            Verifier.VerifyArgumentIsNotNull(parameter, nameof(parameter));
            Verifier.VerifyArgumentIsNotNull(host, nameof(host));
            Verifier.VerifyArgumentIsNotNull(site, nameof(site));
            Verifier.VerifyValueIsOfType<ComponentEditorViewModel>(parameter.Parameter, nameof(parameter.Parameter));
            return StartRunAsync(((ComponentEditorViewModel) parameter.Parameter).ComponentDefinition.ReferencingEnvoy, host, site);
        }

        private static void StartRun(ICommandParameter parameter, ICompositionHost host, DocumentEditSite? site)
        {
            // Fire-and-forget: the command returns at once, and the result of the run is not
            // observed.
            StartRunAsync(parameter, host, site).IgnoreAwait();
        }
    }
}
