/*
 * Process-wide source of power-mode events. The first add or remove on the static PowerModeChanged
 * builds the singleton. On Windows it hooks SystemEvents.PowerModeChanged. On Mac it registers for
 * IOKit system power notifications and adds the port's run-loop source to the calling thread's
 * current run loop. Both paths end in RaisePowerModeChanged, which invokes the handler chain kept
 * by the lock-free accessors. On Mac the callback also acknowledges power changes through
 * IOAllowPowerChange.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Security.Permissions;
using System.Threading;
using Microsoft.Win32;
using MonoMac.CoreFoundation;
using NationalInstruments.X3.Shared;

namespace NationalInstruments.Casper {
	[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Notifier", Justification="WTF")]
	public class PowerEventNotifier : IDisposable {
		/// <summary>
		/// Volatile so the double-checked test in Instance never sees a reference before the object
		/// is constructed.
		/// </summary>
		private static volatile PowerEventNotifier _instance;
		private static object _syncRoot = new Object();

		private int _notifierObject;
		private int _rootPort;
		private PowerNativeMethods.NotifierPortHandle _notifierPortRef = new PowerNativeMethods.NotifierPortHandle();

		private PowerModeChangedEventHandler _powerModeChangedHandler;
		// Held here so the callback handed to the native side stays reachable while registered.
		private static readonly PowerNativeMethods.IOKitCallBackType _ioKitCallBack = IOKitCallBack;

		private PowerEventNotifier() {
			SetupHandler();
		}

		/// <summary>
		/// Construction registers the handlers on whichever thread first touches the event. On Mac,
		/// notifications are then delivered through that thread's run loop, so they arrive only
		/// while that loop runs.
		/// </summary>
		private static PowerEventNotifier Instance {
			get {
				if (_instance == null) {
					lock (_syncRoot) {
						if (_instance == null) {
							_instance = new PowerEventNotifier();
						}
					}
				}
				return _instance;
			}
		}

		public static event PowerModeChangedEventHandler PowerModeChanged {
			[SecurityPermissionAttribute(SecurityAction.Demand)]
			add {
				Instance._powerModeChanged += value;
			}
			[SecurityPermissionAttribute(SecurityAction.Demand)]
			remove {
				Instance._powerModeChanged -= value;
			}
		}

		/// <summary>
		/// Each add or remove rebuilds the chain from the latest value and retries the
		/// compare-exchange if another thread changed the field in between. Removing a handler that
		/// is not present leaves the chain unchanged.
		/// </summary>
		private event PowerModeChangedEventHandler _powerModeChanged {
			add {
				PowerModeChangedEventHandler powerModeChanged = _powerModeChangedHandler;
				PowerModeChangedEventHandler comparand;
				do {
					comparand = powerModeChanged;
					PowerModeChangedEventHandler value2 = (PowerModeChangedEventHandler)Delegate.Combine(comparand, value);
					powerModeChanged = Interlocked.CompareExchange<PowerModeChangedEventHandler>(ref _powerModeChangedHandler, value2, comparand);
				} while (powerModeChanged != comparand);
			}
			remove {
				PowerModeChangedEventHandler powerModeChanged = _powerModeChangedHandler;
				PowerModeChangedEventHandler comparand;
				do {
					comparand = powerModeChanged;
					PowerModeChangedEventHandler value2 = (PowerModeChangedEventHandler)Delegate.Remove(comparand, value);
					powerModeChanged = Interlocked.CompareExchange<PowerModeChangedEventHandler>(ref _powerModeChangedHandler, value2, comparand);
				} while (powerModeChanged != comparand);
			}
		}

		private void RaisePowerModeChanged(object sender, PowerModeChangedEventArgs e) {
			// Reading the field once keeps a concurrent removal from nulling the handler between
			// the check and the call.
			PowerModeChangedEventHandler handler = _powerModeChangedHandler;
			if (handler != null) {
				handler(sender, e);
			}
		}

		private void SetupHandler() {
			if (Helpers.IsMac) {
				SetupHandlerMac();
			} else {
				SetupHandlerWindows();
			}
		}

		private void DestroyHandler() {
			if (Helpers.IsMac) {
				DestroyHandlerMac();
			} 
		}


		#region Windows event handling
		private void SetupHandlerWindows() {
			SystemEvents.PowerModeChanged += SystemEvents_PowerModeChanged;
		}

		private void SystemEvents_PowerModeChanged(object sender, PowerModeChangedEventArgs e) {
			X3Log.DebugLog.WriteLine("Power Management Event: {0}", e.Mode);
			RaisePowerModeChanged(sender, e);
		}
		#endregion

		#region Mac Event Handling
		/// <summary>
		/// The static _ioKitCallBack is registered. The returned root port is kept for
		/// IOAllowPowerChange and IOServiceClose, and _notifierObject is kept for deregistration.
		/// </summary>
		private void SetupHandlerMac() {
			_rootPort = PowerNativeMethods.IORegisterForSystemPower(IntPtr.Zero, ref _notifierPortRef, _ioKitCallBack, ref _notifierObject);
			IntPtr runLoopSource = PowerNativeMethods.IONotificationPortGetRunLoopSource(_notifierPortRef);
			var loop = CFRunLoop.Current;
			PowerNativeMethods.CFRunLoopAddSource(loop.Handle, runLoopSource, CFRunLoop.CFRunLoopCommonModes.Handle);
		}

		[SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "NationalInstruments.Casper.PowerNativeMethods.IODeregisterForSystemPower(System.Int32@)", Justification="Todo")]
		private void DestroyHandlerMac() {
			IntPtr runLoopSource = PowerNativeMethods.IONotificationPortGetRunLoopSource(_notifierPortRef);
			var loop = CFRunLoop.Current;
			PowerNativeMethods.CFRunLoopRemoveSource(loop.Handle, runLoopSource, CFRunLoop.CFRunLoopCommonModes.Handle);
			PowerNativeMethods.IODeregisterForSystemPower(ref _notifierObject);
			PowerNativeMethods.IOServiceClose(_rootPort);
			_notifierPortRef.Close();
		}

		/// <summary>
		/// Static entry point for IOKit; it forwards to the singleton and ignores refCon.
		/// </summary>
		private static void IOKitCallBack(IntPtr refCon, int service, uint messageType, IntPtr messageArgument) {
			Instance.IOKitCallBackWorker(refCon, service, messageType, messageArgument);
		}

		[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "refCon", Justification="This signature is dictated by IORegisterForSystemPower")]
		private void IOKitCallBackWorker(IntPtr refCon, int service, uint messageType, IntPtr messageArgument) {
			int i = 0;
			switch (messageType) {
				case 0xE0000280:
					X3Log.DebugLog.WriteLine("Power Management Event: {0}", PowerModes.Suspend);
					RaisePowerModeChanged(Instance, new PowerModeChangedEventArgs(PowerModes.Suspend));
					i = PowerNativeMethods.IOAllowPowerChange(_rootPort, messageArgument);

					break;
				case 0xE0000270:
					X3Log.DebugLog.WriteLine("Power Management Event: Allow Power Change");
					i = PowerNativeMethods.IOAllowPowerChange(_rootPort, messageArgument);
					break;
				case 0xE0000300:
					X3Log.DebugLog.WriteLine("Power Management Event: {0}", PowerModes.Resume);
					RaisePowerModeChanged(Instance, new PowerModeChangedEventArgs(PowerModes.Resume));
					break;
			}
			if (i != 0) {
				X3Log.DebugLog.WriteLine("IOAllowPowerChange Failed with error code {0}, service {1}, and messageType {2}", i, service, messageType);
			}
		}
		#endregion

		#region Dispose and Destructor
		~PowerEventNotifier() {
			Dispose(false);
		}

		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private bool _disposed;
		/// <summary>
		/// Runs from Dispose and from the finalizer; DestroyHandler runs only on the Dispose path.
		/// </summary>
		private void Dispose(bool freeManagedObjectsAlso) {
			if (!_disposed) {
				if (freeManagedObjectsAlso) {
					DestroyHandler();
					//Free managed objects here
					if (_notifierPortRef != null) {
						_notifierPortRef.Dispose();
					}
					
				}
				//Free unmanaged objects here
			}
			// Also set on the finalizer path, where no handler teardown or port disposal happens.
			_disposed = true;
		}
		#endregion
	}
}
