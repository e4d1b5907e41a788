/*
 * Wraps Win32 DeviceIoControl requests for volumes and disks in typed static helpers, each
 * returning the call's success flag. Lock, unlock, dismount and property-update requests go
 * through Apply, which sends only a control code. Geometry, length, device-number, hotplug and
 * disk-extent requests go through Query, which uses a caller-supplied struct as the output buffer
 * and copies the result back. Every helper takes a raw handle that the caller opens and closes.
 */
using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.RemoteConfiguration.Wpf.Provisioning
{
	internal static class DeviceIoControl
	{
		public static bool LockVolume(IntPtr handle)
		{
			return Apply(handle, NativeMethods.FSCTL_LOCK_VOLUME);
		}

		public static bool UnlockVolume(IntPtr handle)
		{
			return Apply(handle, NativeMethods.FSCTL_UNLOCK_VOLUME);
		}

		public static bool DismountVolume(IntPtr handle)
		{
			return Apply(handle, NativeMethods.FSCTL_DISMOUNT_VOLUME);
		}

		public static bool GetDiskDriveGeometry(IntPtr handle, ref NativeMethods.DiskGeometry diskGeometry)
		{
			return Query(handle, NativeMethods.IOCTL_DISK_GET_DRIVE_GEOMETRY, ref diskGeometry);
		}

		public static bool UpdateProperties(IntPtr handle)
		{
			return Apply(handle, NativeMethods.IOCTL_DISK_UPDATE_PROPERTIES);
		}

		public static bool GetLengthInformation(IntPtr handle, ref NativeMethods.GetLengthInformation getLengthInformation)
		{
			return Query(handle, NativeMethods.IOCTL_DISK_GET_LENGTH_INFO, ref getLengthInformation);
		}

		public static bool GetStorageDeviceNumber(IntPtr handle, ref NativeMethods.StorageDeviceNumber storageDeviceNumber)
		{
			return Query(handle, NativeMethods.IOCTL_STORAGE_GET_DEVICE_NUMBER, ref storageDeviceNumber);
		}

		public static bool GetStorageHotplugInfo(IntPtr handle, ref NativeMethods.StorageHotplugInfo storageHotplugInfo)
		{
			return Query(handle, NativeMethods.IOCTL_STORAGE_GET_HOTPLUG_INFO, ref storageHotplugInfo);
		}

		public static bool GetVolumeDiskExtents(IntPtr handle, ref NativeMethods.VolumeDiskExtents volumeDiskExtents)
		{
			return Query(handle, NativeMethods.IOCTL_VOLUME_GET_VOLUME_DISK_EXTENTS, ref volumeDiskExtents);
		}

		/// <summary>
		/// Passes neither an input nor an output buffer, so it suits only codes that need none; the
		/// byte count the driver reports is discarded.
		/// </summary>
		private static bool Apply(IntPtr handle, uint dwIoControlCode)
		{
			uint _;
			return NativeMethods.DeviceIoControl(
				handle,
				dwIoControlCode,
				IntPtr.Zero,
				0,
				IntPtr.Zero,
				0,
				out _,
				IntPtr.Zero
			);
		}

		/// <summary>
		/// The ref value both sizes the unmanaged buffer and is copied into it before the call, so
		/// T has to be a struct that Marshal can lay out.
		/// </summary>
		private static bool Query<T>(IntPtr handle, uint dwIoControlCode, ref T managedValueTypeOut)
		{
			var managedValueTypeSize = Marshal.SizeOf(managedValueTypeOut);
			var unmanagedValueTypeOut = Marshal.AllocHGlobal(managedValueTypeSize);

			Marshal.StructureToPtr(managedValueTypeOut, unmanagedValueTypeOut, false);
			var success = NativeMethods.DeviceIoControl(
				handle,
				dwIoControlCode,
				IntPtr.Zero,
				0,
				unmanagedValueTypeOut,
				(uint)managedValueTypeSize,
				out var _,
				IntPtr.Zero
			);

			// Copies back whether or not the call succeeded, so on failure the ref value holds
			// whatever the buffer contains and only the returned flag tells the two cases apart.
			managedValueTypeOut = Marshal.PtrToStructure<T>(unmanagedValueTypeOut);
			Marshal.DestroyStructure<T>(unmanagedValueTypeOut);
			Marshal.FreeHGlobal(unmanagedValueTypeOut);

			return success;
		}
	}
}
