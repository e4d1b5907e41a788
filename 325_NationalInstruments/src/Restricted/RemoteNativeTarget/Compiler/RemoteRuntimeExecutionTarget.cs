/*
 * Native runtime execution target whose context is set to the remote one, plus a check of which
 * data types the remote protocol accepts.
 */
using System.ComponentModel.Composition;

using NationalInstruments.Composition;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    internal class RemoteRuntimeExecutionTarget : NativeRuntimeExecutionTarget
    {
        internal RemoteRuntimeExecutionTarget(ICompositionHost host)
            : base(host)
        {
            // This runs after the base constructor, so it replaces any context the base set.
            LVContext = NativeLVContext.RemoteContext;
        }

        internal static bool IsTypeSupportedByProtocol(NativeDataType dataType)
        {
            // Any type that is or contains a user-defined class is rejected; all other types pass.
            return !dataType.IsOrContainsUserDefinedClass();
        }
    }
}
