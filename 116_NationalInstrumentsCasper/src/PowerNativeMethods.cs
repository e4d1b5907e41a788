/*
 * P/Invoke bindings for IOKit system power notifications and CoreFoundation run-loop source calls,
 * used by PowerEventNotifier. NotifierPortHandle wraps the notification port:
 * IORegisterForSystemPower fills it through its ref parameter, and releasing it destroys the port.
 */
using System;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace NationalInstruments.Casper {
	[System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification="Todo")]
	internal static class PowerNativeMethods {
		[DllImport("/System/Library/Frameworks/IOKit.framework/IOKit")]
		internal extern static int IOAllowPowerChange(int kernelPort, IntPtr notificationId);

		/// <summary>
		/// Parameter order must match how PowerEventNotifier's callback reads the service and
		/// message type.
		/// </summary>
		internal delegate void IOKitCallBackType(IntPtr refCon, int service, uint messageType, IntPtr messageArgument);
		/// <summary>
		/// Returns the root port that later goes to IOAllowPowerChange and IOServiceClose; it also
		/// fills the port handle and the notifier object used for deregistration.
		/// </summary>
		[DllImport("/System/Library/Frameworks/IOKit.framework/IOKit")]
		internal extern static int IORegisterForSystemPower(IntPtr refCon, ref NotifierPortHandle notifierPortRef, IOKitCallBackType callback, ref int notifier);

		[DllImport("/System/Library/Frameworks/IOKit.framework/IOKit")]
		internal extern static int IODeregisterForSystemPower(ref int notifier);

		[DllImport("/System/Library/Frameworks/IOKit.framework/IOKit")]
		internal extern static IntPtr IONotificationPortGetRunLoopSource(NotifierPortHandle thePortRef);

		[DllImport("/System/Library/Frameworks/IOKit.framework/IOKit")]
		internal extern static IntPtr IONotificationPortDestroy(IntPtr port);

		[DllImport("/System/Library/Frameworks/IOKit.framework/IOKit")]
		internal extern static IntPtr IOServiceClose(int service);

		[DllImport("/System/Library/Frameworks/CoreFoundation.framework/CoreFoundation")]
		internal extern static IntPtr CFRunLoopAddSource(IntPtr loop, IntPtr source, IntPtr mode);

		[DllImport("/System/Library/Frameworks/CoreFoundation.framework/CoreFoundation")]
		internal extern static IntPtr CFRunLoopRemoveSource(IntPtr loop, IntPtr source, IntPtr mode);

		#region handle for port reference
		/// <summary>
		/// Owns its handle, so Close, Dispose or finalization releases it once. Zero means invalid,
		/// and nothing is released for it.
		/// </summary>
		internal class NotifierPortHandle : SafeHandle {
			[SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
			internal NotifierPortHandle()
				: base(IntPtr.Zero, true) {
			}

			public override bool IsInvalid {
				get {
					return handle == IntPtr.Zero;
				}
			}

			[ReliabilityContract(Consistency.WillNotCorruptState, Cer.MayFail)]
			protected override bool ReleaseHandle() {
				var passedHandle = this.handle;
				handle = IntPtr.Zero;
				IONotificationPortDestroy(passedHandle);
				return true;
			}
		}
		#endregion
	}
}
