using System;
using System.Collections.Generic;
using System.Text;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
	/// <summary>
	/// Represents the result of a deployment operation.
	/// </summary>
	[StableApi]
	public class DeploymentResult
	{
		/// <summary>
		/// The success status of a deployment operation.
		/// </summary>
		public const int SuccessStatus = 0;
		
		/// <summary>
		/// The no operation status of a deployment operation.
		/// </summary>
		public const int NoOperationStatus = 1;

		/// <summary>
		/// A <see cref="DeploymentResult"/> representing that the operation succeeded.
		/// </summary>
		public static readonly DeploymentResult Success = new DeploymentResult(SuccessStatus, null);

		/// <summary>
		/// A <see cref="DeploymentResult"/> representing that no operation was performed.
		/// </summary>
		public static readonly DeploymentResult NoOperation = new DeploymentResult(NoOperationStatus, null);

		/// <summary>
		/// Instantiates an instance of the deployment result.
		/// </summary>
		/// <param name="statusCode">Indicates the status code of the deployment result.</param>
		/// <param name="message">The message to display when the deployment result is displayed.</param>
		public DeploymentResult(int statusCode, string message)
		{
			StatusCode = statusCode;
			Message = message;
		}

		/// <summary>
		/// Gets the result message.
		/// </summary>
		public string Message { get; }

		/// <summary>
		/// Gets whether the result indicates an error occurred in the deployment operation.
		/// A value of <see langword="true"/>  indicates an error occurred; a value of <see langword="false"/> indicates that no error occurred.
		/// </summary>
		public bool Failed => StatusFailed(StatusCode);

		/// <summary>
		/// Gets the status code.
		/// </summary>
		/// <remarks>
		/// Callers should call <see cref="StatusFailed"/> to determine if an error occurred or not.
		/// </remarks>
		public int StatusCode { get; }

		/// <summary>
		/// Returns whether the provided status code is a failure.
		/// </summary>
		public static bool StatusFailed(int statusCode)
		{
			// Only negative codes fail; 0 is success and 1 is no operation.
			return statusCode < 0;
		}

		/// <summary>
		/// Aggregates a collection of deployment results into one result.
		/// </summary>
		/// <param name="deploymentResults">The deployment results to aggregate.</param>
		/// <returns>A single aggregated deployment result from the provided results.</returns>
		public static DeploymentResult Aggregate(IEnumerable<DeploymentResult> deploymentResults)
		{
			// Starts at NoOperationStatus and keeps the lowest code, so any failure wins. Example:
			// codes 1, 0, -3 give -3; codes 1 and 0 give 0.
			int resultStatus = NoOperationStatus;
			var resultMessage = new StringBuilder();
			foreach (var deploymentResult in deploymentResults)
			{
				resultStatus = Math.Min(resultStatus, deploymentResult.StatusCode);
				if (!string.IsNullOrEmpty(deploymentResult.Message))
				{
					// Messages are joined one per line, and empty messages are skipped.
					if (resultMessage.Length > 0)
					{
						resultMessage.AppendLine();    
					}

					resultMessage.Append(deploymentResult.Message);
				}
			}

			// Returns the shared NoOperation only for empty input, or when every result was
			// no-operation with no message.
			return (resultStatus == NoOperationStatus && resultMessage.Length == 0) ? NoOperation : new DeploymentResult(resultStatus, resultMessage.ToString());
		}
	}
}
