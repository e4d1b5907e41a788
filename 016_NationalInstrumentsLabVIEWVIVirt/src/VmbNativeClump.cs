using NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Vivm;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Emit.Vivm
{
	/// <summary>
	/// A builder class for serializing a module native clump section.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Vmb", Justification = "TODO")]
	public class VmbNativeClump : VmbClumpBuilder
	{
		///<summary>
		/// Initializes a new instance of the VmbNativeClump class.
		///</summary>
		public VmbNativeClump()
		{
		}
	}
}
