/*
 * Fans out unresolve calls to a set of handlers, forwarding each call to every handler in the
 * sequence's order.
 */
using System.Collections.Generic;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;

namespace NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Distributes unresolve events to each of the specified unresolve handlers.
    /// </summary>
    internal class GlobalUnresolveHandler : IUnresolveHandler
    {
        /// <summary>
        /// Stored as given and enumerated afresh on every call. A null sequence is accepted by
        /// Create but makes each call throw NullReferenceException, and an empty one makes both
        /// methods no-ops.
        /// </summary>
        private readonly IEnumerable<IUnresolveHandler> _unresolveHandlers;

        private GlobalUnresolveHandler(IEnumerable<IUnresolveHandler> unresolveHandlers)
        {
            _unresolveHandlers = unresolveHandlers;
        }

        public static IUnresolveHandler Create(IEnumerable<IUnresolveHandler> unresolveHandlers)
        {
            return new GlobalUnresolveHandler(unresolveHandlers);
        }

        /// <summary>
        /// Unresolve all managed codes.
        /// </summary>
        public void UnresolveAll()
        {
            foreach (var unresolveHandler in _unresolveHandlers)
            {
                // An exception from one handler stops the loop, so later handlers are not called.
                unresolveHandler.UnresolveAll();
            }
        }

        /// <summary>
        /// Unresolve the specified managed code.
        /// </summary>
        public void Unresolve(CompilableDefinitionName identity)
        {
            foreach (var unresolveHandler in _unresolveHandlers)
            {
                unresolveHandler.Unresolve(identity);
            }
        }
    }
}
