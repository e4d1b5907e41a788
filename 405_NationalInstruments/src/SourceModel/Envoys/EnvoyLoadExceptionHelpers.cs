using System;
using System.Runtime.ExceptionServices;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Turns what went wrong while an envoy's file loaded into the <see cref="EnvoyLoadException"/> that callers of a
    /// load catch. Written new: the search's envoy loader and the VI's referenced-file services call it.
    /// </summary>
    public static class EnvoyLoadExceptionHelpers
    {
        /// <summary>
        /// Throws an <see cref="EnvoyLoadException"/> for a failed load, unless the load was cancelled or the envoy's
        /// project is closing (then nothing failed that anyone waits for, and the caller goes on with an empty result).
        /// An <see cref="EnvoyLoadException"/> is thrown again as it is; any other exception becomes its inner exception.
        /// </summary>
        /// <param name="exception">What went wrong.</param>
        /// <param name="envoy">The envoy whose file was loaded.</param>
        public static void ThrowEnvoyLoadExceptionIfAppropriate(Exception exception, Envoy envoy)
        {
            if (exception is OperationCanceledException || (envoy?.Project?.IsClosingToken.IsCancellationRequested ?? false))
            {
                return;
            }
            if (exception is EnvoyLoadException)
            {
                ExceptionDispatchInfo.Capture(exception).Throw();
            }
            throw new EnvoyLoadException("The file of " + envoy?.Name + " could not be loaded.", exception);
        }
    }
}
