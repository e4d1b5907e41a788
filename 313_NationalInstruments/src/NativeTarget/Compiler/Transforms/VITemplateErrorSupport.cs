using System;
using System.Collections.Generic;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using MessageSeverity = NationalInstruments.SourceModel.MessageSeverity;

namespace NationalInstruments.NativeTarget.Compiler.Transforms
{
    /// <summary>
    /// The errors of the decompositions that replace a primitive by the implementation of a VI template.
    /// Written new (no part declares it) from its callers: a malformed template is signalled with an
    /// <see cref="ArgumentException"/>, which <see cref="NodeDecompositionUsingVITemplate{T}"/> turns into an error on the
    /// primitive; an unsupported signature or a missing or malformed template is reported against the primitive.
    /// </summary>
    internal static class VITemplateErrorSupport
    {
        private static readonly string TransformCategory = typeof(VITemplateErrorSupport).FullName;

        /// <summary>
        /// Throws an <see cref="ArgumentException"/> with <paramref name="message"/> when the template's implementation
        /// does not hold what the decomposition expects.
        /// </summary>
        /// <param name="condition">What the implementation must hold.</param>
        /// <param name="message">The message of the exception.</param>
        internal static void VerifyInImplementation(bool condition, string message)
        {
            if (!condition)
            {
                throw new ArgumentException(message);
            }
        }

        /// <summary>
        /// Reports that the types on the primitive's terminals are not supported by its decomposition.
        /// </summary>
        /// <param name="primitive">The primitive.</param>
        internal static void CreateTypeSignatureError(Primitive primitive)
        {
            primitive.SetDfirMessage(MessageSeverity.Error, TransformCategory, AllModelsOfComputationErrorMessages.UnsupportedTypeOnTerminalForTarget);
        }

        /// <summary>
        /// Reports that the primitive's template implementation is missing or malformed, so the primitive can't be compiled.
        /// </summary>
        /// <param name="primitive">The primitive.</param>
        /// <param name="message">What is wrong with the implementation, when known.</param>
        internal static void CreateImplementationError(Primitive primitive, string message = null)
        {
            var attributes = message == null ? null : new Dictionary<string, object> { { "Message", message } };
            primitive.SetDfirMessage(MessageSeverity.Error, TransformCategory, AllModelsOfComputationErrorMessages.NodeUnsupportedByCompiler, attributes);
        }
    }
}
