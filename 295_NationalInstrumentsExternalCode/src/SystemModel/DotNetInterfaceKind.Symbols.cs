using System.Xml.XPath;
using NationalInstruments.Core;
using NationalInstruments.Controls;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;

namespace NationalInstruments.ExternalCode.SystemModel
{
	/// <summary>
	/// This is the ISource corresponding to the Kind of .NET interface.
	/// </summary>
	[ExportKind(typeof(DotNetInterfaceKind))]
	internal class DotNetInterfaceKind : SoftwareKind
	{
		/// <summary>
		/// Public ctor for a new instance of DotNetInterfaceKind.
		/// </summary>
		public DotNetInterfaceKind()
		{
		}

		/// <summary>
		/// The name of the kind of source that holds a .NET interface.
		/// </summary>
		public static readonly KindName Name = KindName.Get("Process.DllDotNetInterface", "http://www.ni.com/LabVIEW.NativeBackEndCompiler");
	}
}
