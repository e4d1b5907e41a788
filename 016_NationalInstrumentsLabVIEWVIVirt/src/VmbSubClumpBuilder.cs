using NationalInstruments;
using System;
using System.Linq;
using System.IO;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Vivm;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Emit.Vivm
{
	/// <summary>
	/// A builder class for serializing a subclump module section that belongs to a VI.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Vmb", Justification = "TODO")]
	public class VmbSubClumpBuilder : VmbClumpBuilder
	{
		/// <summary>
		/// The VI in which this clump resides.
		/// </summary>
		public VmbVIBuilder OwingVI { get; private set; }

		///<summary>
		/// Standard constructor.
		///</summary>
		public VmbSubClumpBuilder(int triggersNeeded, VmbVIBuilder owningVI)
		{
			// A subclump always serializes as SubVIClump. Its trigger count comes from the caller,
			// rather than being fixed as it is for a VI.
			SectionType = ModuleSection.SubClump;
			TriggersNeeded = triggersNeeded;
			OwingVI = owningVI;
		}

		/// <summary>
		/// Returns the length of the data written by this section.
		/// </summary>
		internal override int ContentLength
		{
			get
			{
				return base.ContentLength + OwingVI.SectionIndex.GetVbwUInt32Size() + (int)Buffer.Length;
			}
		}

		/// <summary>
		/// Writes the contents of the section to the given stream.
		/// </summary>
		/// <param name="stream">The stream where the information is saved.</param>
		internal override void WriteContents(BinaryWriter stream)
		{
			base.WriteContents(stream);
			// Links the subclump to its VI through the VI's section index, so that index must not
			// change between definition and serialization.
			stream.WriteVbwUInt(OwingVI.SectionIndex);
			stream.Write(Buffer.ToArray());
		}
	}
}
