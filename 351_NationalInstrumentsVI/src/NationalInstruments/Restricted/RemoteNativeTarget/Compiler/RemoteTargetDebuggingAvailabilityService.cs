using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.Restricted.SourceModel.Envoys;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// Created for envoys bound to either keyword, and exposes the debugging-availability interface
    /// for them.
    /// </summary>
    [ProvidedInterface(typeof(IDebuggingCommandsAvailability))]
    [ExportEnvoyServiceFactory(typeof(ITargetedEnvoyInitialization))]
    [BindsToKeyword("BuiltApplicationDebugTarget", "NationalInstruments.RemoteNativeTarget.SourceModel")]
    [BindsToKeyword("RemoteExecutionTarget")]
    internal class RemoteTargetDebuggingAvailabilityServiceInitialization : EnvoyServiceFactory
    {
        /// <summary>
        /// Creates the RemoteTargetDebuggingAvailabilityService.
        /// </summary>
        protected override EnvoyService CreateService()
        {
            return new RemoteTargetDebuggingAvailabilityService();
        }
    }

    /// <summary>
    /// This class will check the availability of debug commands (works for LV targets, not yet ported for RTH)
    /// </summary>
    internal class RemoteTargetDebuggingAvailabilityService : EnvoyService, IDebuggingCommandsAvailability, ITargetedEnvoyInitialization
    {
        #region Private Members
        /// <summary>
        /// RemoteTargetVI Binding keyword.
        /// </summary>
        public const string RemoteTargetVIKeyword = "RemoteTargetVI";
        /// <summary>
        /// One shared instance, so Append, Contains and Except below all compare against the same
        /// keyword.
        /// </summary>
        private readonly BindingKeyword _remoteTargetVIKeyword = new BindingKeyword(RemoteTargetVIKeyword);
        #endregion

        #region IDebuggingCommandsAvailability Implementation
        /// <summary>
        /// Checks if debugging commands are allowed based on if the envoy has a RemoteTargetVI binding keyword.
        /// RemoteTargetVI indicates that the parent is a remote target.
        /// GV's inside remote targets of reentrant VI's should not be debuggable because debugging commands
        /// browse application code. In this case the application is the remote target and SourceBrowse 
        /// is not allowed.
        /// </summary>
        /// <param name="envoy">The Envoy to see if restricted debugging.</param>
        /// <returns>True for can debug and false for restricted debugging.</returns>
        public bool CanExecuteDebuggingCommands(Envoy envoy)
        {
            // Anything that is not a VI is never restricted.
            var vi = envoy.ReferenceDefinition as VirtualInstrument;
            if (vi == null)
            {
                return true;
            }

            if (!vi.IsReentrant)
            {
                // If the VI isn't reentrant we don't have to check
                // any other binding keywords and can return true.
                return true;
            }

            // Only a reentrant VI carrying the RemoteTargetVI keyword loses debugging commands.
            return !envoy.BindingKeywords.Contains(_remoteTargetVIKeyword);
        }

        /// <summary>
        /// The debugging commands of the service's envoy follow <see cref="CanExecuteDebuggingCommands(Envoy)"/>.
        /// </summary>
        public bool CanExecuteDebuggingCommands(object sender, object commandParameter, NationalInstruments.Shell.DocumentEditSite editSite)
        {
            return CanExecuteDebuggingCommands(AssociatedEnvoy);
        }

        /// <summary>
        /// The debugging commands of a diagram flag (a probe, a breakpoint) follow <see cref="CanExecuteDebuggingCommands(Envoy)"/>
        /// for the flag's envoy.
        /// </summary>
        public bool CanExecuteDebuggingCommands(NationalInstruments.SourceModel.DiagramFlag diagramFlag)
        {
            return CanExecuteDebuggingCommands(diagramFlag.Envoy);
        }

        /// <inheritdoc />
        DebuggingCommandsAvailability IDebuggingCommandsAvailability.CanRetainWireValues()
        {
            return CanRetainWireValues() ? DebuggingCommandsAvailability.Supported : DebuggingCommandsAvailability.NotSupported;
        }

        /// <summary>
        /// Checks if wire values can be retained.
        /// GV's inside remote targets of reentrant VI's do not store wire values.
        /// </summary>
        /// <returns>True for retaining wire values and false for not.</returns>
        public bool CanRetainWireValues()
        {
            // Returns false for every envoy, because this service has no envoy to check.
            return false;
        }
        #endregion

        #region ITargetedEnvoyInitialization Members

        /// <inheritdoc cref="ITargetedEnvoyInitialization.FilterTargetedBindingKeywords"/>
        public IEnumerable<BindingKeyword> FilterTargetedBindingKeywords(Envoy envoy, IEnumerable<BindingKeyword> existingKeywords, IEnumerable<BindingKeyword> keywordsToFilter, bool forAdd)
        {
            // Removal passes the keywords through unchanged; only an add gains RemoteTargetVI.
            if (!forAdd)
            {
                return keywordsToFilter;
            }

            // Every targeted add tags the envoy with RemoteTargetVI. That tag is what binds the
            // reentrancy observer and what CanExecuteDebuggingCommands looks for.
            return keywordsToFilter.Append(_remoteTargetVIKeyword);
        }

        /// <inheritdoc cref="ITargetedEnvoyInitialization.InverseFilterTargetedBindingKeywords"/>
        public IEnumerable<BindingKeyword> InverseFilterTargetedBindingKeywords(Envoy envoy, IEnumerable<BindingKeyword> keywords)
        {
            // Reverses the tag added above. Except is set-based, so duplicate keywords in the
            // input also collapse to one.
            return keywords.Except(new[] { _remoteTargetVIKeyword });
        }

        #endregion
    }
}
