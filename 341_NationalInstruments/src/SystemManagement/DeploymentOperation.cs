using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
	/// <summary>
	/// A class which represents a generic deployment operation that can be performed on a back end.
	/// </summary>
	/// <typeparam name="TResult">The result of performing the deployment operation.</typeparam>
	/// <typeparam name="TBackEnd">The back end type which will perform the operation.</typeparam>
	public class DeploymentOperation<TBackEnd, TResult> : DeploymentOperationBase, IDeploymentOperation<TResult>
		where TBackEnd : class
	{
		readonly Func<TBackEnd, IDiscoveryResource, ISystemModelContent, Task<TResult>> _executeFunction;

		/// <summary>
		/// Creates a deployment operation using the specified executeFunction function to execute.
		/// </summary>
		/// <param name="executeFunction">The function to use to execute the deployment operation. Must not be null.</param>
		public DeploymentOperation(Func<TBackEnd, IDiscoveryResource, ISystemModelContent, Task<TResult>> executeFunction)
		{
			if (executeFunction == null)
			{
				throw new ArgumentNullException(nameof(executeFunction));
			}

			_executeFunction = executeFunction;
		}

		/// <summary>
		/// Executes the deployment operation on the provided back end and tracks the operation for the given content.
		/// </summary>
		/// <param name="backEnd">The back end which will be used to perform the deployment operation.</param>
		/// <param name="resource">The resource identifying the hardware or software being discovered.</param>
		/// <param name="discoveryContent">The model content to track the deployment operation on.</param>
		/// <returns>Returns a task representing the result of the deployment operation.</returns>
		public async Task<TResult> ExecuteAsync(IDiscoveryBackEnd backEnd, IDiscoveryResource resource, ISystemModelContent discoveryContent)
		{
			// A back end of another type is rejected before any tracking starts, so the
			// in-progress count never rises for an operation that could not run.
			var backEndAsTBackEnd = backEnd as TBackEnd;
			if (backEndAsTBackEnd == null)
			{
				throw new NotSupportedException("The command is not supported by the back end for the specified item.");
			}

			// A null content yields a null tracker, and a using block over null is legal, so the
			// operation still runs but nothing is counted for it.
			using (TrackOperationInProgress(discoveryContent))
			{
				// ConfigureAwait(true) resumes on the caller's context, so the tracking scope is
				// disposed there after the function's task completes or faults.
				return await _executeFunction(backEndAsTBackEnd, resource, discoveryContent).ConfigureAwait(true);
			}
		}
	}

	/// <summary>
	/// A class which represents a generic deployment operation that can be performed on a back end.
	/// </summary>
	/// <typeparam name="TBackEnd">The back end type which will perform the operation.</typeparam>
	/// <typeparam name="TInput">The deployment input type.</typeparam>
	/// <typeparam name="TResult">The result of performing the deployment operation.</typeparam>
	public class DeploymentOperation<TBackEnd, TInput, TResult> : DeploymentOperationBase, IDeploymentOperation<TInput, TResult>
		where TBackEnd : class
	{
		readonly Func<TBackEnd, IDiscoveryResource, ISystemModelContent, TInput, Task<TResult>> _executionFunction;

		/// <summary>
		/// Creates a deployment operation using the specified executeFunction function to execute.
		/// </summary>
		/// <param name="executionFunction">The function to use to execute the deployment operation. Must not be null.</param>
		public DeploymentOperation(Func<TBackEnd, IDiscoveryResource, ISystemModelContent, TInput, Task<TResult>> executionFunction)
		{
			if (executionFunction == null)
			{
				throw new ArgumentNullException(nameof(executionFunction));
			}

			_executionFunction = executionFunction;
		}

		/// <summary>
		/// Executes the deployment operation on the provided back end and tracks the operation for the given content.
		/// </summary>
		/// <param name="backEnd">The back end which will be used to perform the deployment operation.</param>
		/// <param name="resource">The resource identifying the hardware or software being discovered.</param>
		/// <param name="discoveryContent">The model content to track the deployment operation on.</param>
		/// <param name="input">The input data for the deployment operation.</param>
		/// <returns>Returns a task representing the result of the deployment operation.</returns>
		public async Task<TResult> ExecuteAsync(IDiscoveryBackEnd backEnd, IDiscoveryResource resource, ISystemModelContent discoveryContent, TInput input)
		{
			var backEndAsTBackEnd = backEnd as TBackEnd;
			if (backEndAsTBackEnd == null)
			{
				throw new NotSupportedException("The command is not supported by the back end for the specified item.");
			}

			// The count rises before the function is invoked and falls when the using block exits,
			// whether the task succeeds, faults or is canceled.
			using (TrackOperationInProgress(discoveryContent))
			{
				return await _executionFunction(backEndAsTBackEnd, resource, discoveryContent, input).ConfigureAwait(true);
			}
		}
	}

	/// <summary>
	/// Base class for deployment operations which tracks the content each operation is in progress for.
	/// </summary>
	public abstract class DeploymentOperationBase : IDeploymentOperation
	{
		/// <summary>
		/// Counts per content rather than a flag, because the same operation can run several times
		/// at once for one content; IsInProgress stays true until every run has finished.
		/// </summary>
		readonly ConcurrentDictionary<ISystemModelContent, int> _contentToProgressCountDictionary = new ConcurrentDictionary<ISystemModelContent, int>();

		/// <summary>
		/// Determines whether the operation is in progress for the given system model content.
		/// </summary>
		/// <param name="discoveryContent">The discovery system model content to determine whether the operation is in progress for.</param>
		/// <returns>Returns a <see cref="bool"/> indicating whether the operation is in progress for the given system model content.</returns>
		public bool IsInProgress(ISystemModelContent discoveryContent)
		{
			int count;
			// A missing key leaves count at 0, so content never tracked reads as not in progress.
			_contentToProgressCountDictionary.TryGetValue(discoveryContent, out count);
			return count > 0;
		}

		/// <summary>
		/// Notifies the deployment operation that the operation is starting and returns an object that can be
		/// called when the operation finishes.
		/// </summary>
		/// <param name="discoveryContent">The system model content that operation is starting for.</param>
		/// <returns>Returns an object that can be called by this operation when the given operation finishes.</returns>
		protected IDisposable TrackOperationInProgress(ISystemModelContent discoveryContent)
		{
			// Callers pass the result straight to a using statement, which accepts null.
			if (discoveryContent == null)
			{
				return null;
			}

			OperationStarting(discoveryContent);
			return new DisposeAction(() =>
			{
				OperationFinished(discoveryContent);
			});
		}

		// Updates internal state at the start of the operation
		private void OperationStarting(ISystemModelContent discoveryContent)
		{
			// First start adds 1; every later start on the same content adds one to the stored
			// value atomically.
			_contentToProgressCountDictionary.AddOrUpdate(discoveryContent,
					(newContent) => 1, // Add the item with a count of 1
					(existingContent, oldVal) => oldVal + 1); // Update the count
		}

		// Updates internal state at the end of the operation
		private void OperationFinished(ISystemModelContent content)
		{
			// We must make sure to increment/decrement synchronously since
			// multiple deployment operations can be running at the same time
			// for the same item. We need to make sure that the increments and
			// decrements get applied in order

			_contentToProgressCountDictionary.AddOrUpdate(content,
				(newContent) => 0, // Normally we add a count of 1 when an increment would come in, instead we add 0 to ensure that the remove below works
				(existingContent, oldVal) => oldVal - 1); // Decrement the count

			// Removes the entry only while its value is exactly 0, so a start that raced in after
			// the decrement keeps its key.
			RemoveEntryIfNotInProgress(content);
		}

		/// <summary>
		/// Removes the operation's internal tracking state for the given content if the operation is done with
		/// that content.
		/// </summary>
		/// <param name="discoveryContent">The system model content to remove the status for.</param>
		private void RemoveEntryIfNotInProgress(ISystemModelContent discoveryContent)
		{
			((ICollection<KeyValuePair<ISystemModelContent, int>>)_contentToProgressCountDictionary).Remove(new KeyValuePair<ISystemModelContent, int>(discoveryContent, 0));
		}
	}

	/// <summary>
	/// Tracks the status of deployment operations.
	/// </summary>
	public sealed class DeploymentOperationStatusTracker
	{
		/// <summary>
		/// Lists, not sets: Begin* refuses duplicates under the lock, so each key appears at most
		/// once and Remove in the dispose action deletes the only copy.
		/// </summary>
		readonly List<DiscoveryAddress> _deploymentOperationsByAddress = new List<DiscoveryAddress>();
		readonly List<string> _deploymentOperationsBySystem = new List<string>();
		readonly object _lock = new object();

		private DeploymentOperationStatusTracker()
		{
		}

		/// <summary>
		/// Marks the system as being involved in an operation (e.g., pull settings from system) for the given system.
		/// Operations involving the entire system include rebooting a system.
		/// </summary>
		/// <param name="discoveryContent">The model content to mark as being involved in an operation.</param>
		/// <returns>An object that can be disposed to mark the operation as done.</returns>
		public IDisposable BeginSystemOperation(ISystemModelContent discoveryContent)
		{
			// Uses the nearest address on the content or its ancestors; if none has one,
			// discoveryAddress is null and reading PersistentSystemId throws.
			var discoveryAddress = GetSelfOrAncestorDiscoveryAddress(discoveryContent);
			return BeginSystemOperation(discoveryAddress.PersistentSystemId);
		}

		private DiscoveryAddress GetSelfOrAncestorDiscoveryAddress(ISystemModelContent discoveryContent)
		{
			return discoveryContent.SelfAndAncestorContent.Select(DiscoveryUtilities.GetDiscoveryAddress).FirstOrDefault(x => x != null);
		}

		/// <summary>
		/// Marks the given system as being involved in an operation (e.g., pull settings from system). Operations involving
		/// the entire system include rebooting a system.
		/// </summary>
		/// <param name="systemUniqueName">The system unique name to mark as being involved in an operation.</param>
		/// <returns>An object that can be disposed to mark the operation as done.</returns>
		public IDisposable BeginSystemOperation(string systemUniqueName)
		{
			lock (_lock)
			{
				// The check and the Add share one lock hold, so two callers cannot both pass the
				// check and start on the same system.
				if (IsOperationInProgress(systemUniqueName))
				{
					// Throws rather than waiting; callers are expected to check
					// IsOperationInProgress or a CanPerform* method first.
					throw new ArgumentException("Should not start an operation on " + systemUniqueName + " while another one is still in progress.", nameof(systemUniqueName));
				}

				_deploymentOperationsBySystem.Add(systemUniqueName);
			}

			// Disposing releases the system name; disposing twice runs Remove again on a name that
			// is no longer present.
			return new DisposeAction(() =>
			{
				lock (_lock)
				{
					_deploymentOperationsBySystem.Remove(systemUniqueName);
				}
			});
		}

		/// <summary>
		/// Marks the matching discovery content for the diagram content as being involved in an operation (e.g., pull settings from system).
		/// </summary>
		/// <param name="discoveryContent">The model content to mark as being involved in an operation.</param>
		/// <returns>An object that can be disposed to mark the operation as done.</returns>
		public IDisposable BeginOperation(ISystemModelContent discoveryContent)
		{
			var discoveryAddress = GetSelfOrAncestorDiscoveryAddress(discoveryContent);
			return BeginOperation(discoveryAddress);
		}

		/// <summary>
		/// Marks the given discovery address as being involved in an operation (e.g., pull settings from system).
		/// </summary>
		/// <param name="discoveryAddress">The model content to mark as being involved in an operation.</param>
		/// <returns>An object that can be disposed to mark the operation as done.</returns>
		public IDisposable BeginOperation(DiscoveryAddress discoveryAddress)
		{
			lock (_lock)
			{
				// A device operation is refused both when that address is busy and when its whole
				// system is busy.
				if (IsOperationInProgress(discoveryAddress))
				{
					throw new ArgumentException($"Should not start an operation on {discoveryAddress} while another one is still in progress.", nameof(discoveryAddress));
				}

				_deploymentOperationsByAddress.Add(discoveryAddress);
			}

			return new DisposeAction(() =>
			{
				lock (_lock)
				{
					_deploymentOperationsByAddress.Remove(discoveryAddress);
				}
			});
		}

		/// <summary>
		/// Determines if an operation (e.g., pull settings from system) is in progress for the provided system unique name.
		/// Operations in progress for the exact discovery content will also cause this to return true.
		/// </summary>
		/// <param name="systemUniqueName">The system unique name to determine if an operation is in progress.</param>
		/// <returns>True if an operation is in progress for this discovery content, false otherwise.</returns>
		public bool IsOperationInProgress(string systemUniqueName)
		{
			if (string.IsNullOrEmpty(systemUniqueName))
			{
				throw new ArgumentException("The system unique name cannot be empty.", nameof(systemUniqueName));
			}

			// A system counts as busy when it has its own system operation or when any device
			// address within it has one.
			lock (_lock)
			{
				if (!_deploymentOperationsBySystem.Contains(systemUniqueName))
				{
					// This read path takes the lock, like the address overload.
					return _deploymentOperationsByAddress.Select(x => x.PersistentSystemId).Contains(systemUniqueName);
				}

				return true;
			}
		}

		/// <summary>
		/// Determines if a operation (e.g., pull settings from system) is in progress for the provided discovery content (or if its root
		/// system is being operated on).
		/// </summary>
		/// <param name="discoveryContent">The discovery content that the operation was started for on this system.</param>
		/// <returns>True if there is any operation in progress for this discovery content, false otherwise.</returns>
		public bool IsOperationInProgress(ISystemModelContent discoveryContent)
		{
			var discoveryAddress = GetSelfOrAncestorDiscoveryAddress(discoveryContent);
			return IsOperationInProgress(discoveryAddress);
		}

		/// <summary>
		/// Determines if a operation (e.g., pull settings from system) is in progress for the provided discovery address.
		/// </summary>
		/// <param name="discoveryAddress">The address that the operation was started for on this system.</param>
		/// <returns>True if there is any operation in progress for this discovery content, false otherwise.</returns>
		public bool IsOperationInProgress(DiscoveryAddress discoveryAddress)
		{
			// The content overload passes a null address here when no ancestor has one, so it
			// throws rather than reporting false.
			if (discoveryAddress == null)
			{
				throw new ArgumentNullException(nameof(discoveryAddress));
			}

			lock (_lock)
			{
				return _deploymentOperationsByAddress.Contains(discoveryAddress) ||
				       _deploymentOperationsBySystem.Contains(discoveryAddress.PersistentSystemId);
			}
		}

		/// <summary>
		/// Gets the singleton DeploymentOperationStatusTracker.
		/// </summary>
		public static DeploymentOperationStatusTracker Instance { get; } = new DeploymentOperationStatusTracker();
	}
}
