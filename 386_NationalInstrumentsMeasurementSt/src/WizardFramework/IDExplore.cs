/*
 * Declares a dual COM interface by its IID so managed code can call the COM object's
 * DisplayTopicFromF1Keyword method, passing the keyword as a BSTR.
 */
using System;
using System.Drawing.Design;
using System.Resources;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;

namespace NationalInstruments.MeasurementStudio.WizardFramework
{
	#region Interfaces

	[ComImport]
	[Guid("4A791148-19E4-11D3-B86B-00C04F79F802")]
	[System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsDual)]
	interface IDExplore
	{
		/// <summary>
		/// The stub methods only hold vtable slots in declaration order; removing or reordering any
		/// of them shifts DisplayTopicFromF1Keyword onto the wrong slot.
		/// </summary>
		void Stub1();
		void Stub2();
		void Stub3();
		void Stub4();
		void Stub5();
		void Stub6();
		void Stub7();
		void Stub8();
		void Stub9();

		void DisplayTopicFromF1Keyword(
			[MarshalAs(UnmanagedType.BStr)] string pszKeyword);

		void Stub10();
		void Stub11();
		void Stub12();
		void Stub13();
		void Stub14();
		void Stub15();
		void Stub16();
		void Stub17();
		void Stub18();
		void Stub19();
		void Stub20();
		void Stub21();
		void Stub22();
		void Stub23();
		void Stub24();
		void Stub25();
		void Stub26();
		void Stub27();
		void Stub28();
	}
	#endregion
}
