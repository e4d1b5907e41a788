/*
 * Tracks whether the built application debug target is blocked on a user dialog. On attach, the
 * service creates a mediator, subscribes to its opened and closed events, and registers it with
 * the protocol dispatcher as a global logical channel for the two NextGen dialog op codes. The
 * handlers then set IsDialogBlockedByUserInput to true when a dialog opens and to false when it
 * closes. Detaching unsubscribes the handlers and drops the mediator before the base detach runs.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Restricted.RemoteNativeTarget;
using NationalInstruments.Restricted.RemoteNativeTarget.Compiler;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// Assembles all necessary pieces for the built application debug target to support interaction via user dialog box.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IUserDialogService))]
    [BindsToModelDefinitionType("BuiltApplicationDebugTarget", "NationalInstruments.RemoteNativeTarget.SourceModel")]
    public sealed class BuiltApplicationDebugTargetDialogServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc/>
        protected override EnvoyService CreateService() => new BuiltApplicationDebugTargetDialogService();

        #region Nested Types

        /// <summary>
        /// Service envoy. Manages the lifecycle and whatnot for the mediator.
        /// </summary>
        private class BuiltApplicationDebugTargetDialogService : BaseUserDialogService
        {
            
            /// <summary>
            /// Only these two op codes are routed to the mediator, and each maps to one of its two
            /// events.
            /// </summary>
            private static readonly IEnumerable<OpCode> _dialogOpCodes = new[]
            {
                OpCode.NextGenUserDialogOpened,
                OpCode.NextGenUserDialogClosed
            };

            /// <summary>
            /// Exists only between OnAttached and OnDetach. It is null before attach and after
            /// detach.
            /// </summary>
            private ProtocolOpCodeDialogMessageMediator _mediator;

            
            protected override void OnAttached(Envoy associatedEnvoy)
            {
                base.OnAttached(associatedEnvoy);
                // The mediator must exist before the channel is created below, because the
                // registration takes the current _mediator reference.
                InitializeMediator();


                var protocolService = AssociatedEnvoy.QueryService<IProtocolChannelManagementService>().First();
                var dispatcher = protocolService.ProtocolDispatcher;
                dispatcher.CreateGlobalLogicalChannelForOpCodes(
                    _dialogOpCodes,
                    _mediator
                );
            }

            protected override void OnDetach(Envoy associatedEnvoy)
            {
                // The handlers are removed before base.OnDetach, the reverse of the order used in
                // OnAttached.
                RemoveMediator();

                base.OnDetach(associatedEnvoy);
            }

            private void InitializeMediator()
            {
                _mediator = new ProtocolOpCodeDialogMessageMediator();
                _mediator.UserDialogOpenedRequest += HandleDialogOpenedRequest;
                _mediator.UserDialogClosedRequest += HandleDialogClosedRequest;
            }

            private void RemoveMediator()
            {
                // Unsubscribing releases the mediator's references to this service's handlers
                // before the field is cleared.
                _mediator.UserDialogClosedRequest -= HandleDialogClosedRequest;
                _mediator.UserDialogOpenedRequest -= HandleDialogOpenedRequest;
                _mediator = null;
            }

            private void HandleDialogOpenedRequest(object sender, System.EventArgs args)
            {
                // The flag stays true until a closed op code arrives. A second opened message
                // simply keeps it true.
                IsDialogBlockedByUserInput = true;
            }

            private void HandleDialogClosedRequest(object sender, System.EventArgs args)
            {
                IsDialogBlockedByUserInput = false;
            }
        }

        #endregion Nested Types
    }
}
