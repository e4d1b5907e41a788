using System;
using System.Security;
using System.Security.Permissions;
using System.Windows;

namespace NationalInstruments.Core.IO
{
	/// <summary>
	/// Concrete dialog class representing a long-path compatible Save As file dialog.
	/// </summary>
	[IODisclaimer("IOWindowsFormsCommonDialog")]
	public class LongPathSaveFileDialog : LongPathFileDialog
	{
		/// <summary>
		/// Get Save File Name method.
		/// </summary>
		/// <param name="options">Open File Name object</param>
		[DefaultLibraryCallDisclaimer(LibraryCallType.Other)]
		[DefaultStringTransferDisclaimer(StringTransferDisclaimer.NotUnicodeCompliant)]
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Read | FileIOPermissionAccess.PathDiscovery)]
		protected override bool ShowDialogInternal(OpenFileName options)
		{
			// The overwrite prompt is OR-ed into whatever flags the caller already set, so it
			// cannot be switched off by the caller and no other flag is cleared.
			options.Flags |= (uint)OpenFileFlags.OFN_OVERWRITEPROMPT;

			// The flag must be set before this call, since the native dialog reads the options
			// only when it opens.
			return NativeWindowMethods.GetSaveFileName(options);
		}
	}
}
