/*
 * Signals that a requested workspace is unknown, carrying its name in the read-only Workspace
 * property for the handler that catches it.
 */
using NationalInstruments.SystemsManagementService.Infrastructure.Errors;
using System;

namespace NationalInstruments.SystemsManagementService.WebApi.Errors
{
    /// <summary>
    /// Exception used to convey that an unknown workspace was specified.
    /// </summary>
    internal class UnknownWorkspaceException : SkylineRuntimeException
    {
        public string Workspace { get; }

        /// <summary>
        /// The base gets no message here, so the name is not put into Message and is available only
        /// through Workspace.
        /// </summary>
        public UnknownWorkspaceException(string workspace)
        {
            Workspace = workspace;
        }

        public UnknownWorkspaceException()
        {
        }

        public UnknownWorkspaceException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
