/*
 * Signals that a requested workspace is disabled, keeping its name in the read-only Workspace
 * property.
 */
using NationalInstruments.SystemsManagementService.Infrastructure.Errors;
using System;

namespace NationalInstruments.SystemsManagementService.WebApi.Errors
{
    /// <summary>
    /// Exception used to convey that a disabled workspace was specified.
    /// </summary>
    internal class WorkspaceDisabledException : SkylineRuntimeException
    {
        public string Workspace { get; }

        /// <summary>
        /// No message reaches the base constructor, so callers must read the name from Workspace;
        /// the other constructors leave it null.
        /// </summary>
        public WorkspaceDisabledException(string workspace)
        {
            Workspace = workspace;
        }

        public WorkspaceDisabledException()
        {
        }

        public WorkspaceDisabledException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
