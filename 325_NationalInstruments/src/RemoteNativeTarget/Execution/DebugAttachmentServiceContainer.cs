/*
 * Groups the services one debug attach session needs around a debug-target scope: the attachable,
 * the application loader, and lazily resolved envoy services for attaching, connecting, compiling
 * and locating component debug files. Callers set OriginalApplicationEnvoy before reading the
 * debug files locator, and ConnectToDebugServiceAsync must finish before the session services are
 * used. Disposing the container releases the locator and deletes the debug target.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.MocCommon.Components.Execution;
using NationalInstruments.Core;
using System;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;
using NationalInstruments.RemoteNativeTarget.SourceModel;
using NationalInstruments.Restricted.RemoteNativeTarget.Execution;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;
using NationalInstruments.RemoteNativeTarget.Compiler;
using NationalInstruments.Compiler;
using NationalInstruments.NativeTarget.Compiler;

namespace NationalInstruments.RemoteNativeTarget.Execution
{
    internal sealed class DebugAttachmentServiceContainer : Disposable
    {
        private ComponentDebugFilesLocator _componentDebugFilesLocator;

        public DebugAttachmentServiceContainer(ITargetScopeService debugTargetScope, IDebugAttachable applicationAttachable,
            IDebugTargetApplicationLoader debugTargetApplicationLoader)
        {
            DebugTargetScope = debugTargetScope;
            DebugAttachable = applicationAttachable;
            DebugTargetApplicationLoader = debugTargetApplicationLoader;
        }

        public ITargetScopeService DebugTargetScope { get; }

        /// <summary>
        /// Optional; when set, it is searched first for the debug files locator provider.
        /// </summary>
        public Envoy OriginalApplicationEnvoy { get; set; }

        public IDebugAttachable DebugAttachable { get; }

        public IApplicationAttachDebugService ApplicationAttachDebugService =>
            GetDebugTargetEnvoyService<IApplicationAttachDebugService>();

        public IInteractiveSessionConnectionService InteractiveSessionConnectionService =>
            GetDebugTargetEnvoyService<IInteractiveSessionConnectionService>();

        internal BuiltApplicationDebugTargetCompilerServices DebugCompilerService => (BuiltApplicationDebugTargetCompilerServices)GetDebugTargetEnvoyService<ITargetCompilerServices>();

        /// <summary>
        /// Caches the locator on its first non-null result; if no provider is found the result
        /// stays null and is resolved again on the next read.
        /// </summary>
        public ComponentDebugFilesLocator ComponentDebugFilesLocator =>
            _componentDebugFilesLocator ??
            (_componentDebugFilesLocator = ComponentDebugFilesLocatorProviderService?.GetComponentDebugFilesLocator(DebugAttachable));

        /// <summary>
        /// Prefers the original application envoy's provider and falls back to the debug-target
        /// envoy, where FirstOrDefault yields null when neither has one.
        /// </summary>
        private IComponentDebugFilesLocatorProviderService ComponentDebugFilesLocatorProviderService =>
            GetOriginalApplicationEnvoyService<IComponentDebugFilesLocatorProviderService>() ??
            ((IQualifiedScopeService) DebugTargetScope).Envoy.QueryService<IComponentDebugFilesLocatorProviderService>().FirstOrDefault();

        /// <summary>
        /// Looking up the remote debug port first is required before the interactive session
        /// connection is opened; cancellation is checked before any remote work starts.
        /// </summary>
        public async Task ConnectToDebugServiceAsync(string debugServiceName, CompileCancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCanceled();

            await RemoteDebugPortLookup.LookupRemoteDebugPortAsync(debugServiceName, cancellationToken);

            await RemoteNativeTarget.SourceModel.BuiltApplicationDebugTargetUtilities.ConnectToBuiltApplicationDebugTargetAsync(
                InteractiveSessionConnectionService,
                cancellationToken);
        }

        private NationalInstruments.Restricted.RemoteNativeTarget.Protocol.IRemoteDebugPortLookup RemoteDebugPortLookup => GetDebugTargetEnvoyService<NationalInstruments.Restricted.RemoteNativeTarget.Protocol.IRemoteDebugPortLookup>();

        public Task<IDictionary<string, RemoteNativeTarget.Protocol.ComponentDebugInfo>> GetRunningApplicationComponentInfosAsync(CompileCancellationToken cancellationToken)
        {
            return GetDebugTargetEnvoyService<IProtocolChannelManagementService>().GetRunningApplicationComponentInfosAsync(cancellationToken);
        }

        public IDebugTargetApplicationLoader DebugTargetApplicationLoader { get; }

        /// <summary>
        /// First() throws when the debug-target envoy exposes no service of type T, so every
        /// property built on this helper fails hard rather than returning null.
        /// </summary>
        private T GetDebugTargetEnvoyService<T>() where T : class =>
            ((IQualifiedScopeService) DebugTargetScope).Envoy.QueryService<T>().First();

        /// <summary>
        /// Returns null both when no original envoy is set and when it lacks the service.
        /// </summary>
        private T GetOriginalApplicationEnvoyService<T>() where T : class =>
            OriginalApplicationEnvoy?.QueryService<T>().FirstOrDefault();

        /// <summary>
        /// The locator is disposed before the debug-target scope is deleted, and the locator is
        /// only disposed if it was ever created.
        /// </summary>
        protected override void DisposeManagedResources()
        {
            base.DisposeManagedResources();
            _componentDebugFilesLocator?.Dispose();
            RemoteNativeTarget.SourceModel.BuiltApplicationDebugTargetUtilities.DeleteDebugTarget(DebugTargetScope);
        }
    }
}
