using System.Security;
using System.Security.Permissions;
using System.Windows;

namespace NationalInstruments.Core.IO
{
	/// <summary>
	/// Concrete dialog class representing a long-path compatible Open file dialog.
	/// </summary>
	[IODisclaimer("IOWindowsFormsCommonDialog")]
	public class LongPathOpenFileDialog : LongPathFileDialog
	{
		/// <summary>
		/// open diolog method.
		/// </summary>
		/// <param name="options">Open File Name object</param>
		[DefaultLibraryCallDisclaimer(LibraryCallType.Other)]
		[DefaultStringTransferDisclaimer(StringTransferDisclaimer.NotUnicodeCompliant)]
		[FileIOPermission(SecurityAction.Demand, AllLocalFiles = FileIOPermissionAccess.Read | FileIOPermissionAccess.PathDiscovery)]
		protected override bool ShowDialogInternal(OpenFileName options)
		{
			// The options object is passed through as the caller built it; this class adds no
			// flags of its own, so an Open dialog shows no overwrite prompt.
			return NativeWindowMethods.GetOpenFileName(options);
		}
	}
}
