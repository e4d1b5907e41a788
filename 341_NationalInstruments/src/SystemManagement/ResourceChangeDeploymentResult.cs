using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
	/// <summary>
	/// Represents the result of a resource change deployment operation.
	/// </summary>
	[StableApi]
	public sealed class ResourceChangeDeploymentResult : DeploymentResult
	{
		/// <summary>
		/// A <see cref="ResourceChangeDeploymentResult"/> representing that no operation was performed.
		/// </summary>
		public static readonly ResourceChangeDeploymentResult NoOperation = new ResourceChangeDeploymentResult(DeploymentResult.NoOperation, new IProcess[0]);

		/// <summary>
		/// Initializes a new instance of the <see cref="ResourceChangeDeploymentResult"/> class.
		/// </summary>
		/// <param name="statusCode">Indicates the status code of the result.</param>
		/// <param name="message">The message to display when the result is displayed.</param>
		/// <param name="hardwareAdded">Indicates the hardware that was added as a result of the resource change.</param>
		public ResourceChangeDeploymentResult(int statusCode, string message, IEnumerable<IProcess> hardwareAdded)
			: this(statusCode, message, hardwareAdded, false)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ResourceChangeDeploymentResult"/> class.
		/// </summary>
		/// <param name="statusCode">Indicates the status code of the result.</param>
		/// <param name="message">The message to display when the result is displayed.</param>
		/// <param name="hardwareAdded">Indicates the hardware that was added as a result of the resource change.</param>
		/// <param name="requiresRestart">Indicates whether the hardware requires a restart.</param>
		public ResourceChangeDeploymentResult(int statusCode, string message, IEnumerable<IProcess> hardwareAdded, bool requiresRestart)
			: base(statusCode, message)
		{
			// Copies the sequence once so later changes to the source do not show through; a null
			// sequence throws.
			HardwareAdded = hardwareAdded.ToList().AsReadOnly();
			RequiresRestart = requiresRestart;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ResourceChangeDeploymentResult" /> class if it were needed
		/// from a <see cref="DeploymentResult" />.
		/// </summary>
		/// <param name="other">The other deployment result.</param>
		/// <param name="hardwareAdded">Indicates the hardware that was added as a result of the resource change.</param>
		internal ResourceChangeDeploymentResult(DeploymentResult other, params IProcess[] hardwareAdded)
			: this(other.StatusCode, other.Message, hardwareAdded)
		{
		}

		/// <summary>
		/// Gets the hardware that was added as a result of the operation.
		/// </summary>
		public IReadOnlyList<IProcess> HardwareAdded { get; }

		/// <summary>
		/// Gets whether this hardware requires a restart.
		/// </summary>
		public bool RequiresRestart { get; }

		/// <summary>
		/// Aggregates a collection of deployment results into one result.
		/// </summary>
		/// <param name="deploymentResults">The deployment results to aggregate.</param>
		/// <returns>A single aggregated deployment result from the provided results.</returns>
		public static ResourceChangeDeploymentResult Aggregate(IReadOnlyList<ResourceChangeDeploymentResult> deploymentResults)
		{
			if (deploymentResults.Count == 0)
			{
				// An empty list gives the shared no-operation result.
				return NoOperation;
			}
			if (deploymentResults.Count == 1)
			{
				// A single result is returned as the same instance, not copied.
				return deploymentResults[0];
			}

			var resultSummary = DeploymentResult.Aggregate(deploymentResults.AsEnumerable());
			// Hardware lists are concatenated in input order; duplicates are kept.
			var resultHardware = deploymentResults.SelectMany(r => r.HardwareAdded);
			// A restart is required when any result requires one.
			var resultRequiresRestart = deploymentResults.Any(r => r.RequiresRestart);

			return new ResourceChangeDeploymentResult(resultSummary.StatusCode, resultSummary.Message, resultHardware, resultRequiresRestart);
		}
	}
}
