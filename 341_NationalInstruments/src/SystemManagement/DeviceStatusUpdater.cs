using System;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Common;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDesigner.Resources;

namespace NationalInstruments.SystemManagement
{
	/// <summary>
	/// Periodically updates the status of connected devices while it has clients.
	/// </summary>
	internal abstract class DeviceStatusUpdater : Disposable, IDeviceStatusUpdater
	{
		/// <summary>
		/// The default interval to poll for status updates.
		/// </summary>
		public const int UpdateIntervalDefault = 30;

		/// <summary>
		/// Guards the client count, the cancellation source, the polling loop and the current
		/// update.
		/// </summary>
		private readonly object _lock = new object();
		private bool _updaterEnabled = true;
		private int _clientCount;
		private Task _pollingLoop = Task.CompletedTask;
		private CancellationTokenSource _updaterCancellationToken;
		private Task _currentUpdate = Task.CompletedTask;

		/// <summary>
		/// The time interval to poll for updates.
		/// </summary>
		public TimeSpan UpdateInterval { get; internal set; } = TimeSpan.FromSeconds(UpdateIntervalDefault);

		/// <summary>
		/// Whether the status updater is enabled. Even if enabled, polling will only occur if there are clients.
		/// </summary>
		public bool UpdaterEnabled
		{
			get { return _updaterEnabled; }
			set
			{
				// The early-out check and the field write happen outside the lock; only the start
				// or stop call is made under it.
				if (_updaterEnabled == value)
				{
					return;
				}

				_updaterEnabled = value;

				lock (_lock)
				{
					// With no clients, toggling only records the flag; the next first client
					// starts polling if it is enabled.
					if (_clientCount > 0)
					{
						if (_updaterEnabled)
						{
							StartPollingCore();
						}
						else
						{
							StopPollingCore();
						}
					}
				}
			}
		}

		/// <summary>
		/// Starts updating the device status periodically until the returned object is disposed.
		/// </summary>
		public IDisposable StartUpdating()
		{
			ThrowIfDisposed();
			lock (_lock)
			{
				// Only the transition from zero to one client starts the loop; extra clients share
				// the running one.
				_clientCount++;
				if (_clientCount == 1 && _updaterEnabled)
				{
					StartPollingCore();
				}
			}
			return new DisposeAction(StopUpdatingIfLastClient);
		}

		private void StopUpdatingIfLastClient()
		{
			// if polling was disposed, don't stop polling again.
			if (IsDisposed)
			{
				return;
			}

			lock (_lock)
			{
				_clientCount--;
				if (_clientCount == 0)
				{
					StopPollingCore();
				}
			}
		}

		private void StartPollingCore()
		{
			Log.Assert(215231749, Monitor.IsEntered(_lock), "Start polling requires lock");
			// Avoids a second loop when one is already running and not canceled, so repeated
			// starts do not multiply polling.
			if (IsUpdaterStoppedOrCanceled())
			{
				var previousLoop = _pollingLoop;
				_updaterCancellationToken?.Cancel();
				_updaterCancellationToken = new CancellationTokenSource();
				// The new loop first awaits the old one, so an old loop that is still draining
				// never overlaps the new one.
				_pollingLoop = PollAsync(previousLoop, _updaterCancellationToken.Token);
			}
		}

		private bool IsUpdaterStoppedOrCanceled()
		{
			return _pollingLoop.IsCompleted || _updaterCancellationToken == null || _updaterCancellationToken.IsCancellationRequested;
		}

		private void StopPollingCore()
		{
			Log.Assert(3531685811, Monitor.IsEntered(_lock), "Stop polling requires lock");
			_updaterCancellationToken?.Cancel();
			// Clearing the source makes IsUpdaterStoppedOrCanceled true, so the next start builds
			// a fresh loop.
			_updaterCancellationToken = null;
		}

		private async Task PollAsync(Task previousUpdate, CancellationToken cancellationToken)
		{
			try
			{
				// one at a time - don't allow another poll update to occur until the previous one is done.
				await previousUpdate;
				while (!cancellationToken.IsCancellationRequested)
				{
					// The first update runs only after one full interval, 30 seconds by default,
					// not right away.
					await Task.Delay(UpdateInterval, cancellationToken);
					if (!cancellationToken.IsCancellationRequested)
					{
						try
						{
							await UpdateAsync();
						}
						catch (Exception)
						{
							// a failed update does not end periodic polling; the next interval tries again.
						}
					}
				}
			}
			catch (OperationCanceledException)
			{
				// swallow this exception, polling has been stopped.
			}
		}
		
		/// <summary>
		/// Performs an immediate polling update, in addition to any pending updates.
		/// This is called by status updaters which allow the user to refresh their status
		/// immediately if desired.
		/// </summary>
		public async Task PerformImmediateUpdateAsync()
		{
			Task updateTask;
			lock (_lock)
			{
				// Polling is stopped before the immediate update so the timer does not fire
				// another update beside it; polling resumes afterwards if still wanted.
				StopPollingCore();
				updateTask = UpdateAsync();
			}
			try
			{
				await updateTask;
			}
			finally
			{
				lock (_lock)
				{
					if (UpdaterEnabled && _clientCount > 0)
					{
						StartPollingCore();
					}
				}
			}
		}

		private Task UpdateAsync()
		{
			lock (_lock)
			{
				// Joins an update that is still running instead of starting a second one, so at
				// most one runs at a time.
				if (_currentUpdate.IsCompleted)
				{
					_currentUpdate = UpdateConnectedDevicesAsync();
				}
				return _currentUpdate;
			}
		}

		/// <summary>
		/// Updates the device information for connected devices.
		/// </summary>
		/// <returns>A Task representing the asynchronous operation.</returns>
		protected abstract Task UpdateConnectedDevicesAsync();

		/// <summary>
		/// Cleans up managed resources.
		/// </summary>
		protected override void DisposeManagedResources()
		{
			lock (_lock)
			{
				_updaterCancellationToken?.Cancel();
			}
			base.DisposeManagedResources();
		}
	}
}
