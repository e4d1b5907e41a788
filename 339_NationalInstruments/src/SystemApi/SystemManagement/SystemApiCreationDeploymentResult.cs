using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemApi.SystemManagement
{
    /// <summary>
    /// Represents a deployment result including the created resource.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "Base class is incompatible.")]
    public class SystemApiCreationDeploymentResult : DeploymentResult
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SystemApiCreationDeploymentResult"/> class.
        /// </summary>
        /// <param name="statusCode">The status code of the deployment.</param>
        /// <param name="message">The message.</param>
        /// <param name="createdResource">The created resource in the deployment.</param>
        public SystemApiCreationDeploymentResult(int statusCode, string message, SystemApiResource createdResource) : base(statusCode, message)
        {
            // May be null when the resource was not created in a server deployment; callers must
            // check before use.
            CreatedResource = createdResource;
        }

        /// <summary>
        /// Gets the created resource in a server deployment.
        /// This will be null if this resource was not created in a server deployment.
        /// </summary>
        public SystemApiResource CreatedResource { get; }
    }
}
