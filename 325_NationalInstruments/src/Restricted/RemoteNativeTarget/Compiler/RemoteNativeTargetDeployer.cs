/*
 * Deploys built packages to a remote target, choosing the path by package type: empty,
 * shared-library and .NET interface packages send nothing, components are installed as target
 * packages, and VI or type images are sent over the protocol. Image sends use a logical channel
 * registered for two reply opcodes. The channel's method builder and each batch operation share
 * one mediator, so a download operation finishes when the mediator raises the matching ack. The
 * base deployer tracks which runtime names are on the target; each path records a name only after
 * it succeeds, and unloading removes names. Attach calls are forwarded to an inner attach handler.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget;
using NationalInstruments.NativeTarget.Compiler;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.RemoteNativeTarget.Compiler;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.Resources;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// Deploys built packages to the remote native target over its protocol: a VI or type image goes down in a
    /// download-image message and is deployed once the target acknowledges it with error code 0; a built
    /// application goes down as an installed package. It is also the target's attach handler.
    /// </summary>
    internal class RemoteNativeTargetDeployer : NativeTargetDeployer, IAttachHandler
    {
        /// <summary>
        /// One instance is shared by the channel's method builder and every batch operation this
        /// deployer creates, so an operation must detach its handlers when it finishes or it would
        /// also receive acks meant for later operations.
        /// </summary>
        private readonly RemoteNativeTargetDeployerMediator _mediator = new RemoteNativeTargetDeployerMediator();
        private readonly ILogicalSendChannel _sendChannel;
        private readonly ITargetCommunicationManager _communicationManager;
        private readonly IRemoteErrorsService _errorService;
        private readonly IUnresolveHandler _unresolveHandler;
        private readonly IRemoteTargetPackageManager _targetPackageManager;
        private readonly RemoteTargetComponentDeployerHelper _componentDeployerHelper;
        private readonly IInteractiveSessionStateService _sessionService;
        private readonly IAttachHandler _attachHandler;

        public RemoteNativeTargetDeployer(PlatformDispatcher platformDispatcher,
                                          GetBuiltPackage getBuiltPackage,
                                          GetTargetDeployer getTargetDeployer,
                                          IProtocolDispatcher protocolDispatcher,
                                          ITargetCommunicationManager communicationManager,
                                          IRemoteErrorsService errorService,
                                          IUnresolveHandler unresolveHandler,
                                          IScheduledActivityManager activityManager,
                                          IRemoteTargetPackageManager targetPackageManager,
                                          RemoteTargetComponentDeployerHelper componentDeployerHelper,
                                          StateInfoHandler stateInfoHandler,
                                          IInteractiveSessionStateService sessionService)
            : base(getBuiltPackage, getTargetDeployer)
        {
            // Only the dispatcher is checked here; the error service and unresolve handler are
            // tested for null where they are used, and the other services are not.
            Verifier.VerifyArgumentIsNotNull(protocolDispatcher, nameof(protocolDispatcher));
            _communicationManager = communicationManager;
            _errorService = errorService;
            _unresolveHandler = unresolveHandler;
            _targetPackageManager = targetPackageManager;
            _componentDeployerHelper = componentDeployerHelper;
            _sessionService = sessionService;
            // Replies with the download-ack or cleaned-up-test-set opcodes go to the method
            // builder, which is given the shared mediator; DownLoadImageBatchOperation completes
            // from that mediator's DownLoadAck event.
            _sendChannel = protocolDispatcher.CreateGlobalLogicalChannelForOpCodes(
                new[] { OpCode.DownLoadAck, OpCode.CleanedUpTestSet }, new RemoteNativeTargetDeployerMethodBuilder(_mediator));
            // The IAttachHandler members of this class forward to this handler, which gets the
            // same dispatcher and communication manager.
            _attachHandler = new AttachHandler(protocolDispatcher, activityManager, communicationManager);
        }

        /// <summary>Types go down before the VIs that use them.</summary>
        public override IEnumerable<IBuiltPackage> ReorderPackagesToDeploy(ICollection<IBuiltPackage> packages)
        {
            // The key is false for type packages and true for the rest, and OrderBy is stable, so
            // [VI a, type t, VI b] becomes [t, a, b].
            return packages.OrderBy(package => !(package is NativeTypeBuiltPackage));
        }

        /// <inheritdoc />
        public override Task PrepareToDeploySinglePackageAsync(IBuiltPackage package, bool isTopLevel)
        {
            // Nothing is staged ahead of time; all work happens in DeploySinglePackageAsync.
            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc />
        public override async Task<IDeployedPackage> DeploySinglePackageAsync(IBuiltPackage package, bool isTopLevel)
        {
            var identity = package.RuntimeEntityIdentity;
            // These kinds need nothing on the target, so nothing is sent and none of them is
            // recorded as present.
            if (package is EmptyBuiltPackage || package is SharedLibraryBuiltPackage || package is DotNetInterfaceBuiltPackage)
            {
                return new EmptyDeployedPackage(identity);
            }
            // The application has no executable reference on the host, hence NotAReference.
            if (package is NativeComponentBuiltPackage component)
            {
                await DeployApplicationAsync(component);
                return new NativeDeployedComponentPackage(identity, ExecutableComponentToken.NotAReference);
            }
            // Any package type not handled above or here is rejected rather than deployed empty.
            if (!(package is NativeVIBuiltPackage || package is NativeTypeBuiltPackage))
            {
                throw new DeployFailedException(FailedMessage(identity, LocalizedStrings.DeploymentErrorInvalidBuiltPackage));
            }
            // An image already on the target is not resent. The name is recorded only after the
            // download returns without throwing, so after a failure the next deploy tries again.
            if (!IsItemPresentOnTarget(package, identity.RuntimeName))
            {
                await DownLoadImageAsync((INativeBuiltPackage)package);
                AddItemToTarget(package, identity.RuntimeName);
            }
            // A VI keeps its built front panel; any other package here is a type.
            var builtVI = package as NativeVIBuiltPackage;
            return builtVI != null
                ? new NativeVIDeployedPackage(identity, VIReference.None, builtVI.FrontPanel)
                : (IDeployedPackage)new NativeTypeDeployedPackage(identity);
        }

        private async Task DownLoadImageAsync(INativeBuiltPackage package)
        {
            var identity = package.RuntimeEntityIdentity;
            int errorCode;
            try
            {
                // If connecting fails, this throws before anything is sent.
                if (!await _communicationManager.TryEnsureConnectedAsync())
                {
                    throw new RemoteNativeTargetProtocolDisconnectedException();
                }
                // The result is the error code from the target's download ack.
                errorCode = await new DownLoadImageBatchOperation(_sendChannel, _mediator, new DownLoadImageOp(package)).ExecuteAsync();
            }
            catch (RemoteNativeTargetProtocolException e)
            {
                throw new DeployFailedException(FailedMessage(identity, LocalizedStrings.DeploymentErrorGeneralProtocolError), e);
            }
            catch (OperationCanceledException e)
            {
                throw new DeployFailedException(FailedMessage(identity, LocalizedStrings.DeploymentErrorOperationCanceled), e);
            }
            // Zero means success. Any other code becomes a failure message that names the package
            // and the code, followed by the target's own error text.
            if (errorCode != 0)
            {
                var message = FailedMessage(identity, string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DeploymentErrorCodeMessageTemplate, errorCode));
                // The target's own errors, each told once with how many times it was reported.
                var targetErrors = _errorService != null ? await _errorService.QueryErrorAsync() : null;
                // Identical texts are merged, in order of first appearance: ["A","B","A"] gives A
                // counted 2 and then B counted 1. If there is no error service or it returns null,
                // only the code is reported.
                foreach (var error in (targetErrors ?? Enumerable.Empty<string>()).GroupBy(e => e))
                {
                    message += string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DeploymentErrorTargetErrorInfoPrefix, error.Count(), error.Key);
                }
                throw new DeployFailedException(message);
            }
        }

        private async Task DeployApplicationAsync(NativeComponentBuiltPackage component)
        {
            var identity = component.RuntimeEntityIdentity;
            // An installed application is not reinstalled.
            if (IsItemPresentOnTarget(component, identity.RuntimeName))
            {
                return;
            }
            var packageName = RemoteTargetComponentDeployerHelper.MakeIpkPackageName(identity.EditorName.DfirRootNameToRuntimeString());
            var packagePath = await _componentDeployerHelper.CreateDistributionPackageAsync(component);
            // The install and trigger calls are not cancellable, and the component is recorded
            // only after both complete.
            await _targetPackageManager.InstallAsync(packageName, packagePath, CompileCancellationToken.NonCancellableToken);
            await _targetPackageManager.SetBuiltApplicationTriggerAsync(packageName, _componentDeployerHelper.GetBuiltApplicationTrigger(component), CompileCancellationToken.NonCancellableToken);
            AddItemToTarget(component, identity.RuntimeName);
        }

        private static string FailedMessage(IRuntimeEntityIdentity identity, string reason)
        {
            // The reason is appended directly after the formatted template, so any separator must
            // come from the template or the reason.
            return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DeploymentErrorTemplate, identity.EditorName) + reason;
        }

        /// <inheritdoc />
        public override void Store(IBuiltPackage package, Stream stream)
        {
            throw new NotSupportedException();
        }

        /// <inheritdoc />
        public override IDeployedPackage DeployFrom(Stream stream)
        {
            throw new NotSupportedException();
        }

        /// <summary>The target drops the item; its server channel id is no longer the VI's.</summary>
        protected override void UnloadCore(string runtimeName, CompilableDefinitionName editorName)
        {
            // Removing the name first means a later deploy sends the image again; the unresolve
            // handler is optional.
            RemoveItemFromTarget(runtimeName);
            _unresolveHandler?.Unresolve(runtimeName.ToCompilableDefinitionName());
        }

        /// <summary>Cleans the target's test set back to its pristine state and forgets what was deployed.</summary>
        public override async Task UnloadAllAsync()
        {
            // If the cleanup operation throws, the unresolve and forget steps below are skipped
            // and tracking stays as it was.
            await new TargetCleanUpBatchOperation(_sendChannel, _mediator, _sessionService).ExecuteAsync();
            _unresolveHandler?.UnresolveAll();
            ClearItemsOnTarget();
        }

        /// <inheritdoc />
        public Task<IEnumerable<RemoteItemInfo>> GetTargetHierarchyAsync() => _attachHandler.GetTargetHierarchyAsync();

        /// <inheritdoc />
        public void Attach(IRuntimeEntityIdentity buildIdentity) => _attachHandler.Attach(buildIdentity);

        /// <inheritdoc />
        public void DeployTargetConfigurationInfo() => _attachHandler.DeployTargetConfigurationInfo();

        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only local tracking is cleared; the target is not contacted.
                ClearItemsOnTarget();
            }
            base.Dispose(disposing);
        }

        /// <summary>Sends one image and completes with the error code of the target's download ack.</summary>
        private sealed class DownLoadImageBatchOperation : BatchOperation<int>
        {
            private readonly RemoteNativeTargetDeployerMediator _mediator;
            private readonly DownLoadImageOp _op;

            public DownLoadImageBatchOperation(ILogicalSendChannel channel, RemoteNativeTargetDeployerMediator mediator, DownLoadImageOp op)
                : base(channel, "DownLoadImageBatchOperation")
            {
                _mediator = mediator;
                _op = op;
            }

            protected override void Setup()
            {
                base.Setup();
                // The handler is on the shared mediator, so it stays attached only until Cleanup.
                _mediator.DownLoadAck += OnDownLoadAck;
            }

            protected override void Initiate()
            {
                try
                {
                    // A protocol error while sending fails the operation through SignalError
                    // instead of escaping Initiate.
                    Channel.SendCommit(_op);
                }
                catch (RemoteNativeTargetProtocolException ex)
                {
                    SignalError(ex);
                }
            }

            protected override void Cleanup()
            {
                // Detaching here keeps acks for later downloads from reaching this finished
                // operation.
                _mediator.DownLoadAck -= OnDownLoadAck;
                base.Cleanup();
            }

            private void OnDownLoadAck(object sender, ErrorCodeEventArgs args)
            {
                // The ack's error code becomes the operation's result, whatever its value;
                // DownLoadImageAsync treats only zero as success.
                SignalCompletion(args.ErrorCode);
            }
        }
    }
}
