/*
 * Holds checks that debug-target application loaders use to decide whether a component debug file
 * matches the running application and the current compiler.
 */
using System;
using NationalInstruments.Core;
using NationalInstruments.NativeTarget.Compiler;
using NationalInstruments.NativeTarget;
using NationalInstruments.Restricted.NativeTarget.Compiler;
using Execution = NationalInstruments.RemoteNativeTarget.Execution;
using NationalInstruments.RemoteNativeTarget.Protocol;

namespace NationalInstruments.RemoteNativeTarget.Execution
{
    internal abstract class DebugTargetApplicationLoaderBase
    {
        /// <summary>
        /// Guid.Parse throws FormatException on a malformed signature string instead of returning
        /// false.
        /// </summary>
        private protected static bool DoesComponentSignatureMatch(Guid signature, string signatureString) => Guid.Parse(signatureString) == signature;

        /// <summary>
        /// Only debug files whose format version is exactly 3 are accepted.
        /// </summary>
        private protected static bool DoesDebugFileFormatVersionMatch(ComponentDebugFile componentDebugFile) => componentDebugFile.FormatVersion == 3;

        private protected static bool DoesCompilerVersionMatch(ComponentDebugFile componentDebugFile) => componentDebugFile.CompilerVersion == NativeCompilerLibrary.Instance.CompilerApiVersion;
    }
}
