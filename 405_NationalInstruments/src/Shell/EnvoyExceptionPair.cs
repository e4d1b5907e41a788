using System;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// Written new: the outcome of adding one file to a project (part 390's distribution editor adds the files the user
    /// picks): the envoy of the added file, or the exception that kept it from being added.
    /// </summary>
    public sealed class EnvoyExceptionPair
    {
        /// <summary>
        /// Creates the outcome.
        /// </summary>
        /// <param name="envoy">The envoy of the added file, or null.</param>
        /// <param name="exception">The exception that kept the file from being added, or null.</param>
        public EnvoyExceptionPair(Envoy envoy, Exception exception)
        {
            Envoy = envoy;
            Exception = exception;
        }

        /// <summary>Gets the envoy of the added file, or null when it wasn't added.</summary>
        public Envoy Envoy { get; }

        /// <summary>Gets the exception that kept the file from being added, or null.</summary>
        public Exception Exception { get; }
    }
}
