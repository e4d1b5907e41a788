namespace NationalInstruments.VI.SourceModel
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	/// <summary>
	/// Helper class for <see cref="IUdrResourceRegistrationService"/>.
	/// Registers <see cref="UdrClass"/>es and provides a way to commit deferred
	/// registrations once those UDR classes are registered.
	/// </summary>
	internal class UdrResourceRegistrationServiceHelper
	{
		/// <summary>
		/// Accessed without the lock, so registration and unregistration are expected on one thread
		/// while only the queue is shared.
		/// </summary>
		private readonly HashSet<UdrClass> _registeredUdrs = new HashSet<UdrClass>();
		private Queue<Tuple<IUdrResourceRegistrationService, UdrResourceOperation>> _deferredResourceRegistrations = new Queue<Tuple<IUdrResourceRegistrationService, UdrResourceOperation>>();
		/// <summary>
		/// Guards only the queue reference and its contents, not the registered set.
		/// </summary>
		private object _deferredLock = new object();

		/// <summary>
		/// Gets the UDRs that are currently registered for use in this environment.
		/// </summary>
		public HashSet<UdrClass> RegisteredUdrs { get { return _registeredUdrs; } }

		/// <summary>
		/// Adds a UDR to the list of registered UDRs, and commits any UDR resource
		/// operations that were deferred because the UDR wasn't registered.
		/// </summary>
		/// <param name="udrClass">UDR to register for use.</param>
		public void RegisterUdr(UdrClass udrClass)
		{
			RegisteredUdrs.Add(udrClass);
			// Make sure we let the resources process any that were previously
			// blocked.
			if (_deferredResourceRegistrations.Any())
			{
				Queue<Tuple<IUdrResourceRegistrationService, UdrResourceOperation>> toReprocess;

				lock (_deferredLock)
				{
					// The queue is swapped out under the lock so commits run without holding it;
					// an operation deferred during a commit lands in the new queue rather than
					// mutating the one being iterated.
					toReprocess = _deferredResourceRegistrations;
					_deferredResourceRegistrations = new Queue<Tuple<IUdrResourceRegistrationService, UdrResourceOperation>>();
				}

				foreach (var op in toReprocess)
				{
					// Every queued operation is committed on any registration, not only those for
					// the class just registered.
					op.Item1.CommitResourceOperation(op.Item2);
				}
			}
		}

		/// <summary>
		/// Removes the UDR from the registered UDR list.
		/// Note: this must be internal since the service implementation may have a racing
		/// condition when the service is sequentially unregistered and registered within the same
		/// transaction. See CLA#414184.
		/// </summary>
		/// <param name="udrClass">UDR to unregister for use.</param>
		internal void UnregisterUdr(UdrClass udrClass)
		{
			// Removing a class that is not registered does nothing.
			RegisteredUdrs.Remove(udrClass);
		}

		/// <summary>
		/// Enqueues the specified operation to occur once the specified UDR
		/// item has been loaded.
		/// </summary>
		/// <param name="operation">Operation to perform.</param>
		public void DeferResourceRegistration(
			Tuple<IUdrResourceRegistrationService, UdrResourceOperation> operation)
		{
			lock (_deferredLock)
			{
				// The tuple pairs the service that must later commit the operation with the
				// operation itself.
				_deferredResourceRegistrations.Enqueue(operation);
			}
		}
	}
}
