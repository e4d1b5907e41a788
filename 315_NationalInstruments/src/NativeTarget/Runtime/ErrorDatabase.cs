using System;
using System.Runtime.InteropServices;
using NationalInstruments.NativeTarget.Runtime.Marshaling;

namespace NationalInstruments.NativeTarget.Runtime
{
	/// <summary>
	/// Provides methods to access an error database.
	/// </summary>
	public static class ErrorDatabase
	{
		/// <summary>
		/// Loads the native lookup function once. The flag is set only after the delegate is
		/// stored, and it is read under the same lock, so no caller sees the flag without the
		/// delegate.
		/// </summary>
		private static void Initialize()
		{
			lock (_lock)
			{
				if (_isInitialized)
					return;

				_ncgGGetOneErrorCode = NativeRuntimeExecutionLibrary.Instance.NativeInstance.LoadFunction<GGetOneErrorCodeDelegate>("GGetOneErrorCode");

				_isInitialized = true;
			}
		}

		/// <summary>
		/// Converts an LStrHandle to a managed string
		/// </summary>
		private static unsafe string LStrHandleToManagedString(IntPtr lstrHandle)
		{
			// A zero handle yields an empty string instead of being read.
			if (lstrHandle == IntPtr.Zero)
			{
				return string.Empty;
			}

			// The reader takes a pointer to the handle, so the address of the local copy is
			// passed.
			return ScalarDataCopiers.ReadString(&lstrHandle, null, null);
		}

		/// <summary>
		/// Tries to retrieve the description of an error code.
		/// </summary>
		/// <param name="code">The error code.</param>
		/// <param name="description">Upon successful return, this variable is set to the error description.</param>
		/// <returns>True if the retrieval succeeded, otherwise false.</returns>
		public static bool TryGetDescription(int code, out string? description)
		{
			Initialize();

			IntPtr descriptionLstrHandle;
			description = null;

			// A nonzero result means the code was found, and only then is text read. A found code
			// with a zero handle still counts as found, with empty text.
			if (_ncgGGetOneErrorCode(code, out descriptionLstrHandle) != 0)
			{
				description = LStrHandleToManagedString(descriptionLstrHandle);
			}

			// Runs whether or not the lookup succeeded.
			NativeRuntimeExecutionLibrary.Instance.DSDisposeHandle(descriptionLstrHandle);

			// Success is judged by whether description was set.
			return description != null;
		}

		/// <summary>
		/// Gets the error description or a default string if the error code is not found.
		/// </summary>
		/// <param name="code">The error code.</param>
		/// <param name="defaultDescription">The default description.</param>
		/// <returns>Returns the error description if the error code is found, otherwise the default description.</returns>
		public static string GetDescriptionOrDefault(int code, string defaultDescription)
		{
			if (!TryGetDescription(code, out string description))
			{
				description = defaultDescription;
			}
			return description;
		}

		/// <summary>
		/// Gets the error description or a empty string if the error code is not found.
		/// </summary>
		/// <param name="code">The error code.</param>
		/// <returns>Returns the error description if the error code is found, otherwise an empty string.</returns>
		public static string GetDescriptionOrDefault(int code)
		{
			return GetDescriptionOrDefault(code, string.Empty);
		}

		/// <summary>
		/// Returns the description of the given error code. An exception is thrown if
		/// the error code is not found. Use <see cref="TryGetDescription"/> to avoid
		/// dealing with an exception.
		/// </summary>
		/// <param name="code">The error code.</param>
		public static string GetDescription(int code)
		{
			if (!TryGetDescription(code, out string description))
			{
				throw new ArgumentException("Code not found");
			}

			return description;
		}

		// When this is an int it gets marshaled as a bool with 0(false) or 1(true) which is OK in this case but avoid int here.
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate byte GGetOneErrorCodeDelegate(Int32 errCode, out IntPtr errText);
		/// <summary>
		/// Guards the one-time initialization in Initialize.
		/// </summary>
		private static readonly object _lock = new object();

		private static bool _isInitialized = false;
		private static GGetOneErrorCodeDelegate _ncgGGetOneErrorCode = null;
	}
}
