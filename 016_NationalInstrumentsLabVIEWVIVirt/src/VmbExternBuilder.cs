using NationalInstruments;
using System.IO;
using System.Text;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Vivm;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Emit.Vivm
{
	/// <summary>
	/// A builder class for serializing a module extern section. This class represents a section that can call external
	/// API in an inline manner.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Vmb", Justification = "TODO")]
	public class VmbExternBuilder : VmbVIBuilder
	{
		/// <summary>
		/// The exported VI name of this extern
		/// </summary>
		public string ViName { get; private set; }

		///<summary>
		/// Standard constructor.
		///</summary>
		///<param name="locals">Contains the argsize for all local variables in the section.</param>
		///<param name="parameters">Contains the argsize for all parameters to the section.</param>
		///<param name="isTop">True if this section is the top level section</param>
		///<param name="viName">Contains the exported VI name of this section.</param>
		public VmbExternBuilder(bool isTop, TypeRef locals, TypeRef parameters, string viName)
			: base(isTop, locals, parameters)
		{
			// The name is stored as given and later passed unchanged to WriteConstArgBytes.
			ViName = viName;
		}

		/// <summary>
		/// Returns the length of the data written by this section.
		/// </summary>
		internal override int ContentLength
		{
			get
			{
				// WriteConstArgBytes writes the name as a 0x85 lead byte, its UTF-8 length and its bytes.
				int nameLength = Encoding.UTF8.GetByteCount(ViName);
				return
					base.ContentLength + 1 + nameLength.GetVbwUInt32Size() + nameLength;
			}
		}

		/// <summary>
		/// Writes the contents of the section to the given stream.
		/// </summary>
		/// <param name="stream">The stream where the information is saved.</param>
		internal override void WriteContents(BinaryWriter stream)
		{
			base.WriteContents(stream);
			// The name is written after all inherited VI fields and code, so it is the last item
			// in the section.
			stream.WriteConstArgBytes(ViName);
		}
	}
}
