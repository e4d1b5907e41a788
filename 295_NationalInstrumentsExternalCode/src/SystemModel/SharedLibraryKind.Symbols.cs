using System.Xml.XPath;
using NationalInstruments.Core;
using NationalInstruments.Controls;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;

namespace NationalInstruments.ExternalCode.SystemModel
{
	/// <summary>
	/// This is the ISource corresponding to the Kind of DLL library.
	/// </summary>
	[ExportKind(typeof(SharedLibraryKind))]
	internal class SharedLibraryKind : SoftwareKind
	{
		/// <summary>
		/// Public ctor for a new instance of SharedLibraryKind.
		/// </summary>
		public SharedLibraryKind()
		{
		}

		/// <summary>
		/// The name of the kind of source that holds a Shared Library.
		/// </summary>
		public static readonly KindName Name = KindName.Get("Process.DllLibrary",
			"http://www.ni.com/SystemDesigner/DllLibrary/SystemModel");
	}
}
