using System;
using System.ComponentModel.Design;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ComponentEditor.Design;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.Design;
using NationalInstruments.FeatureToggles;
using NationalInstruments.SourceModel;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Defines the standard base class for a component subtypes that produce built artifacts
    /// that are produced by compiling or linking source and shippable inputs.
    /// </summary>
    public abstract class BuildableComponentSubtype : ComponentSubtype, IBuildableComponentSubtype
    {
        /// <summary>
        /// Builds the component associated with the given <see cref="ComponentConfigurationReference"/>.
        /// </summary>
        /// <param name="componentConfigurationReference">The <see cref="ComponentConfigurationReference"/> to build.</param>
        /// <param name="cancellationToken">The <see cref="CompileCancellationToken"/> to use.</param>
        /// <param name="progressToken">The <see cref="ProgressToken"/> to use.</param>
        /// <returns>A <see cref="Task"/> that returns a value representing the success state of the build.</returns>
        public async Task<bool> BuildAsync(
            ComponentConfigurationReference componentConfigurationReference,
            CompileCancellationToken cancellationToken,
            ProgressToken progressToken)
        {
            // The version is raised before anything is built, so every build runs against the new
            // number. If raising it overflows, no build is attempted at all.
            try
            {
                componentConfigurationReference.GetComponentDefinition().AutoIncrementBuildVersion();
            }
            catch (OverflowException ex)
            {
                // An overflow is shown to the user instead of being thrown. The progress token is
                // then marked canceled, so callers see a canceled build rather than an exception.
                NIMessageBox.Show(ex.Message, LocalizedStrings.BuildCannotAutoIncrementVersionTitle);
                progressToken.MarkCanceled();
                // As on the success path, the returned result comes from the progress token, here
                // after it was marked canceled.
                return await progressToken;
            }

            // A false from the core build is returned directly. On true, the final result is still
            // taken from the progress token, so the state recorded there decides it.
            if (await BuildCoreAsync(componentConfigurationReference, cancellationToken, progressToken))
            {
                return await progressToken;
            }
            return false;
        }

        /// <summary>
        /// Builds the component associated with the given <see cref="ComponentConfigurationReference"/>.
        /// </summary>
        /// <param name="componentConfigurationReference">The <see cref="ComponentConfigurationReference"/> to build.</param>
        /// <param name="cancellationToken">The <see cref="CompileCancellationToken"/> to use.</param>
        /// <param name="progressToken">The <see cref="ProgressToken"/> to use.</param>
        /// <returns>A <see cref="Task"/> that returns a value representing the success state of the build.</returns>
        protected virtual async Task<bool> BuildCoreAsync(
            ComponentConfigurationReference componentConfigurationReference,
            CompileCancellationToken cancellationToken,
            ProgressToken progressToken)
        {
            // Edits are synchronized across linked contexts before the component is built, so the
            // build sees the current edits. This runs as a UI activity only when the scheduler
            // finds it necessary.
            await componentConfigurationReference.Host.GetSharedExportedValue<ScheduledActivityManager>().RunUIActivityIfNecessaryAsync("Synchronize edits across contexts",
                () => componentConfigurationReference.ComponentEnvoy.Project.SynchronizeEditsAcrossLinkedContextsAsync("Build Component"));
            // The build is logged with this subtype's XML name before the envoy build starts, so
            // it is logged even when that build then fails.
            ComponentsCeipHelpers.LogMessage(ComponentsCeipHelpers.ComponentBuilt, XmlName);
            return await componentConfigurationReference.ComponentEnvoy.BuildComponentAsync(cancellationToken, progressToken);
        }

        /// <summary>
        /// Gets an <see cref="BuildId"/> representing the build of the given <see cref="ComponentConfiguration"/>.
        /// </summary>
        /// <param name="componentConfiguration">The <see cref="ComponentConfiguration"/> for which to compute the <see cref="BuildId"/>.</param>
        /// <returns>The <see cref="BuildId"/>.</returns>
        public abstract BuildId CreateBuildId(ComponentConfiguration componentConfiguration);

        /// <summary>
        /// Gets a value indicating whether this <see cref="BuildableComponentSubtype" />
        /// supports the build monitor API.
        /// </summary>
        /// <value>
        /// <see langword="true"/> if the build monitor API is supported;
        /// otherwise, <see langword="false"/>.
        /// </value>
        /// <remarks>
        /// By default, returns <see langword="false"/>.
        /// Derived classes wishing to opt in to the behavior given by this method should
        /// override and return <see langword="true"/>.
        /// </remarks>
        public virtual bool SupportsBuildMonitorApi => false;

        /// <summary>
        /// Gets the output file path for the given componentConfiguration.
        /// </summary>
        /// <param name="componentConfiguration">The <see cref="ComponentConfiguration"/> to consider.</param>
        /// <returns>The output directory.</returns>
        public abstract string GetOutputTopLevelFilePath(ComponentConfiguration componentConfiguration);

        /// <summary>
        /// Gets a value indicating whether a Windows icon file can be specified for this
        /// <see cref="BuildableComponentSubtype" /> on the given <see cref="ComponentConfiguration" />.
        /// </summary>
        /// <param name="componentConfiguration">The <see cref="ComponentConfiguration" /> to consider.</param>
        /// <returns><see langword="true"/> if the user icon property can be edited, otherwise <see langword="false"/>.</returns>
        public virtual bool IsUserIconSupported(ComponentConfiguration componentConfiguration)
        {
            // Subtypes opt in to a user icon by overriding this for the configurations that allow
            // one.
            return false;
        }

        /// <summary>
        /// Adds commands for interactively built component subtypes to the given <see cref="ICommandPresentationContext" />.
        /// </summary>
        /// <param name="context">The <see cref="ICommandPresentationContext" /> to fill.</param>
        /// <param name="parameter">The associated parameter that will be set on the supplied commands.</param>
        /// <remarks>
        /// Derived classes that desire additional or custom behavior such as additional buttons or menus
        /// should override this method and call the base version. The base version adds the build command
        /// and, when built application debugging is enabled, groups it with the run command.
        /// </remarks>
        public virtual void AddInteractiveBuildCommandsToToolBar(ICommandPresentationContext context, object parameter)
        {
            // Overrides that add buttons or menus should call this base method so the build
            // command stays on the toolbar.
            AddBuildCommandsToToolbar(context, parameter);
        }

        /// <summary>
        /// Adds commands for interactively built component subtypes to the given <see cref="ICommandPresentationContext" />.
        /// </summary>
        /// <param name="context">The <see cref="ICommandPresentationContext" /> to fill.</param>
        /// <param name="parameter">The associated parameter that will be set on the supplied commands.</param>
        internal static void AddBuildCommandsToToolbar(ICommandPresentationContext context, object parameter)
        {
            // With built application debugging enabled, build becomes a split button whose
            // drop-down offers both build and run.
            if (CompilerFeatureToggles.IsBuiltApplicationDebuggingEnabled)
            {
                using (context.AddGroup(BuildComponentCommand.ForToolBarButton.SetParameter(parameter), SplitButtonLayoutFactory.ForToolBar))
                {
                    context.Add(BuildComponentCommand.ForToolBarDropDownChoice.SetParameter(parameter));
                    context.Add(RunApplicationCommand.ForToolBarDropDownChoice.SetParameter(parameter));
                }
            }
            else
            {
                // If built application debugging is not supported only the button is created with no drop-down
                context.Add(BuildComponentCommand.ForToolBarButton.SetParameter(parameter));
            }
        }
    }
}
