/*
 * Supplies compile handlers to a delegating target compiler: each call to Create builds a new
 * ExternalFileCompileHandler tied to the given parent compiler and scheduled activity manager.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Shell;
using System.ComponentModel.Composition;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Intended to create an instance of a <see cref="ExternalFileCompileHandler"/>.
    /// </summary>
    internal sealed class ExternalFileCompileHandlerFactory : EnvoyService, ITargetCompileHandlerFactory
    {
        /// <inheritdoc />
        public TargetCompileHandler Create(DelegatingTargetCompiler parent, IScheduledActivityManager scheduledActivityManager)
        {
            // A fresh handler is made on every call; none is cached or shared between parents.
            return new ExternalFileCompileHandler(parent, scheduledActivityManager);
        }
    }
}
