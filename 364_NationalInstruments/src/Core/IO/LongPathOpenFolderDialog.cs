using System;
using System.Linq;
using System.Windows;
using System.Windows.Interop;
using Microsoft.WindowsAPICodePack.Dialogs;

namespace NationalInstruments.Core.IO
{
	/// <summary>
	/// Implementation of a dialog that displays the contents of a file system for a user to navigate through.
	/// </summary>
	public class LongPathOpenFolderDialog : LongPathFileDialog
	{
		/// <summary>
		/// Determines whether or not to check if a path exists when an open or save path is selected
		/// </summary>
		/// <remarks>
		/// This only applies to the Windows API version.
		/// </remarks>
		public bool EnsurePathExists { get; set; }

		/// <summary>
		/// Determines whether or not to check if a path exists when an open or save path is selected.
		/// When true, using invalid characters in the dialog input will fail.  When false, it will not.
		/// </summary>
		/// <remarks>
		/// This only applies to the Windows API version.
		/// </remarks>
		public bool EnsureValidNames { get; set; }

		/// <summary>
		/// Determines whether or not to check if a file exists when an open or save path is selected
		/// </summary>
		/// <remarks>
		/// This only applies to the Windows API version.
		/// </remarks>
		public bool EnsureFileExists { get; set; }

		/// <summary>
		/// Gets or sets the initial file name in the folder dialog
		/// </summary>
		/// <remarks>
		/// This only applies to the Windows API version.
		/// </remarks>
		public string DefaultFileName { get; set; }

		/// <summary>
		/// Determines the name given to the ok button in the dialog.
		/// </summary>
		public string OkButtonLabel { get; set; }

		/// <summary>
		/// Shows the dialog
		/// </summary>
		/// <param name="ownerWindow">The window that owns the dialog</param>
		/// <returns>True if the user clicked OK, False otherwise.</returns>
		protected override bool ShowDialogInternal(Window ownerWindow)
		{
			// On Linux the native picker is used, and EnsurePathExists, EnsureValidNames,
			// EnsureFileExists and DefaultFileName are not read on this path.
			if (OSInformation.OSType == OSType.Linux)
			{
				return ShowNativeDialog(ownerWindow, p => NativePlatformSupport.GetLinuxFolderPath(p));
			}

			return ShowCommonFileDialog(ownerWindow);
		}

		/// <summary>
		/// The dialog is disposed when the using block ends, on every return path.
		/// </summary>
		private bool ShowCommonFileDialog(Window ownerWindow)
		{
			using (var dlg = new CommonOpenFileDialog())
			{
				// IsFolderPicker makes the common file dialog return folders rather than files.
				dlg.IsFolderPicker = true;
				dlg.EnsureReadOnly = false;
				dlg.EnsureFileExists = EnsureFileExists;
				dlg.InitialDirectory = InitialDirectory;
				dlg.Title = Title;
				dlg.EnsurePathExists = EnsurePathExists;
				dlg.EnsureValidNames = EnsureValidNames;
				dlg.Multiselect = Multiselect;
				dlg.DefaultFileName = DefaultFileName;
				dlg.OkButtonLabel = OkButtonLabel;

				try
				{
					// unpack the window handle
					IntPtr handle = new WindowInteropHelper(ownerWindow).Handle;

					// show the dialog
					if (dlg.ShowDialog(handle) == CommonFileDialogResult.Ok)
					{
						FileName = LongPath.GetFullPath(dlg.FileName);
						// Select is deferred, so GetFullPath runs each time FileNames is
						// enumerated, not at this point.
						FileNames = dlg.FileNames.Select(fileName => LongPath.GetFullPath(fileName));
						return true;
					}
					// Cancel or any other result leaves FileName and FileNames untouched.
					return false;
				}
				catch (Exception exception) when (ExceptionHelper.ShouldExceptionBeCaught(exception))
				{
					// Exceptions that ShouldExceptionBeCaught accepts are reported as a cancelled
					// dialog; all others propagate to the caller.
					return false;
				}
			}
		}
	}
}
