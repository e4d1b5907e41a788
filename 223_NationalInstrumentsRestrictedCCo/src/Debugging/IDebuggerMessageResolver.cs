#region Using directives

using System;
using NationalInstruments.Composition;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.CCode.Modeling;

#endregion

namespace NationalInstruments.Restricted.CCode.Debugging
{
    /// <summary>
    /// Interface Debugger Decomposition Mapper
    /// </summary>
    /// <remarks>This interface is used by the host to resolve different messages from the native debugger</remarks>
    public interface IDebuggerMessageResolver
    {
        /// <summary>
        /// Get a CNode for the given message
        /// </summary>
        /// <param name="message">The DebuggerMessage obtained from the native debugger</param>
        /// <param name="host">The host to get the CClosureFactory instance from the source model being debugged</param>
        /// <param name="onComplete">The callback to call when completed</param>
        void TryGetNode(DebuggerMessage message, ICompositionHost host, Action<CCodeNode> onComplete);

        /// <summary>
        /// Retrieves a CNode given the node path.
        /// </summary>
        void TryGetNode(string nodePath, ICompositionHost host, Action<CCodeNode> onComplete);

        /// <summary>
        /// Retrieves a CNode given the ExtendedQualifiedName.
        /// </summary>
        void TryGetNode(ExtendedQualifiedName name, ICompositionHost host, Action<CCodeNode> onComplete);

        /// <summary>
        /// Retrieves a CNode ExtendedQualifiedName given the node path.
        /// </summary>
        void TryGetExtendedQualifiedName(string nodePath, ICompositionHost host, Action<ExtendedQualifiedName> onComplete);

        /// <summary>
        /// Retrieves a CNode ExtendedQualifiedName given the node path.
        /// </summary>
        ExtendedQualifiedName TryGetExtendedQualifiedName(string nodePath, ICompositionHost host);

        /// <summary>
        /// Get a Debuggable C Code Node for the given message
        /// </summary>
        /// <param name="message">The DebuggerMessage obtained from the native debugger</param>
        /// <param name="host">The host to get the CClosureFactory instance from the source model being debugged</param>
        /// <param name="onComplete">The callback to call when completed</param>
        void TryResolve(DebuggerMessage message, ICompositionHost host, Action<IDebuggableCCode> onComplete);
    }
}
