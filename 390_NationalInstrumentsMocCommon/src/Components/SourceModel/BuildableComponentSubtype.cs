using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Windows.Controls;
using NationalInstruments.Compiler;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PackageManagement.SourceModel;
using NationalInstruments.PanelCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// A BuildableComponentSubtype is a ComponentSubtype that adds a Build API.
    /// </summary>
    public abstract class BuildableComponentSubtype : ComponentSubtype, IBuildableComponentSubtype
    {
        /// <summary>
        /// Gets the output top level file path given the <see cref="ComponentConfiguration"/>.
        /// The output top level file path is the path where the file to run or build lives.
        /// </summary>
        /// <returns>Output top level file path</returns>
        public abstract string GetOutputTopLevelFilePath(ComponentConfiguration componentConfiguration);

        /// <summary>
        /// Indicates if the Verification and Build monitor API is supported for this component. By default, this is
        /// disabled. Subtypes can opt into this behavior.
        /// </summary>
        public virtual bool SupportsBuildMonitorApi => false;

        #region Ownership
        /// <summary>
        /// Determines whether the component subtype supports having a user-specified icon.
        /// </summary>
        /// <param name="componentConfiguration">The component configuration</param>
        /// <returns>True if user-specified icons are supported.</returns>
        public virtual bool IsUserIconSupported(ComponentConfiguration componentConfiguration)
        {
            return false;
        }

        /// <summary>
        /// Multithreaded build entry point.
        /// </summary>
        /// <param name="componentConfigurationReference">Asset to build.</param>
        /// <param name="cancellationToken">The cancellation token to request cancellation of the build.</param>
        /// <param name="progressToken">The progress token to report progress and halt or cancel the operation.</param>
        /// <returns>
        /// True if build did not encounter any errors; otherwise false.
        /// </returns>
        public async Task<bool> BuildAsync(ComponentConfigurationReference componentConfigurationReference, CompileCancellationToken cancellationToken, ProgressToken progressToken)
        {
            Verifier.Verify(componentConfigurationReference.Configuration != null,
                ExceptionGenerator.Argument, "componentConfigurationReference");

            try
            {
                // The version is raised before anything is built, so a failed or cancelled build
                // still leaves the incremented version on the definition.
                ComponentDefinitionExtensions.AutoIncrementBuildVersion(componentConfigurationReference.GetComponentDefinition());
            }
            catch (OverflowException ex)
            {
                // An overflowing version number stops the build with a message box instead of an
                // unhandled exception.
                NIMessageBox.Show(ex.Message, LocalizedStrings.BuildCannotAutoIncrementVersionTitle);

                // Marking the token cancelled and then awaiting it returns the token's result,
                // which reports this as not succeeded rather than as a plain false.
                progressToken.MarkCanceled();
                return await progressToken;
            }

            // Edits from linked contexts are synchronized on the UI activity before building, so
            // the build sees the current state of every context.
            await componentConfigurationReference.Host.GetSharedExportedValue<IScheduledActivityManager>().RunUIActivityIfNecessaryAsync("Synchronize edits across contexts",
                () => componentConfigurationReference.ComponentEnvoy.Project.SynchronizeEditsAcrossLinkedContextsAsync("Build Component"));

            // A false result returns immediately; only a true core build waits on the progress
            // token, whose outcome can still turn success into failure or cancellation.
            bool buildResult = await this.BuildCoreAsync(componentConfigurationReference, cancellationToken, progressToken);
            if (!buildResult)
                return false;

            return await progressToken;
        }

        /// <summary>
        /// Handles building for the given component subtype.
        /// </summary>
        /// <param name="componentConfigurationReference">Asset to build.</param>
        /// <param name="cancellationToken">The cancellation token to request cancellation of the build.</param>
        /// <param name="progressToken">The progress token to report progress and halt or cancel the operation.</param>
        /// <returns>True if the build succeeded. False if the build failed or was cancelled.</returns>
        protected virtual async Task<bool> BuildCoreAsync(ComponentConfigurationReference componentConfigurationReference, CompileCancellationToken cancellationToken, ProgressToken progressToken)
        {
            // Usage is logged each time this default build runs, before the envoy builds, whether
            // or not the build then succeeds.
            ComponentsCeipHelpers.LogMessage(ComponentsCeipHelpers.ComponentBuilt, this.XmlName);
            return await componentConfigurationReference.ComponentEnvoy.BuildComponentAsync(cancellationToken, progressToken);
        }

        /// <summary>
        /// Creates the build ID for the build completion event.
        /// </summary>
        /// <param name="componentConfiguration">The configuration of the component to build.</param>
        public virtual BuildId CreateBuildId(ComponentConfiguration componentConfiguration)
        {
            // The build ID depends only on the subtype identifier, so two configurations with the
            // same identifier produce equal IDs.
            return new BuildId(componentConfiguration.ComponentSubtypeIdentifier);
        }
        #endregion

        /// <summary>
        /// Indicates whether the component can be debugged.
        /// </summary>
        public virtual bool SupportsDebugging => true;

        /// <summary>
        /// Indicates whether the component can be run.
        /// </summary>
        public virtual bool SupportsRunning => true;
    }
}
