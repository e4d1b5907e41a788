// The DataSocket Server Manager is a native component that is not part of this tree, and the tree gives no class id
// for it: the null class id stands in (as in 394), which names no registered class, so opening it reports it as not
// installed.
using System.Runtime.InteropServices;

namespace NationalInstruments.Design
{
	internal sealed partial class Win32
	{
		/// <summary>
		/// The DataSocket Server Manager; creating it opens the manager.
		/// </summary>
		[ComImport]
		[Guid("00000000-0000-0000-0000-000000000000")]
		internal class AxDataSocketServerManager
		{
		}
	}
}
