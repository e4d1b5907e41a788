using NationalInstruments;
using System;
using System.Linq;
using System.IO;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Vivm;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Emit.Vivm
{
	/// <summary>
	/// A builder class for serializing a VI module section.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Vmb", Justification = "TODO")]
	public class VmbVIBuilder : VmbClumpBuilder
	{
		/// <summary>
		/// Returns the argument size for the VI's local variables.
		/// </summary>
		public TypeRef Locals { get; private set; }

		/// <summary>
		/// Returns the argument size for the VI's parameters.
		/// </summary>
		public TypeRef Parameters { get; private set; }

		///<summary>
		/// Standard constructor.
		///</summary>
		///<param name="isTop">True if this section is the top level VI</param>
		///<param name="locals">Contains the argsize for all local variables in the VI.</param>
		///<param name="parameters">Contains the argsize for all parameters to the VI.</param>
		public VmbVIBuilder(bool isTop, TypeRef locals, TypeRef parameters)
		{
			// The top-level VI needs no trigger, so it can always run. A called VI waits for one
			// trigger.
			SectionType = isTop ? ModuleSection.TopVISection : ModuleSection.VISection;
			TriggersNeeded = isTop ? 0 : 1;
			Locals = locals;
			Parameters = parameters;
		}

		/// <summary>
		/// Returns the length of the data written by this section.
		/// </summary>
		internal override int ContentLength
		{
			get
			{
				// Mirrors WriteContents field by field. Any field added there must also be counted
				// here.
				return
					base.ContentLength +
					Parameters.Offset.GetVbwUInt32Size() +
					Locals.Offset.GetVbwUInt32Size() +
					(int)Buffer.Length;
			}
		}

		/// <summary>
		/// Writes the contents of the section to the given stream.
		/// </summary>
		/// <param name="stream">The stream where the information is saved.</param>
		internal override void WriteContents(BinaryWriter stream)
		{
			base.WriteContents(stream);
			// These are type indices, not byte sizes: Offset is the type's position in the
			// module's type list.
			stream.WriteVbwUInt(Parameters.Offset);
			stream.WriteVbwUInt(Locals.Offset);
			// The emitted code follows the header fields, copied from the buffer as it stands at
			// this moment.
			stream.Write(Buffer.ToArray());
		}
	}
}
