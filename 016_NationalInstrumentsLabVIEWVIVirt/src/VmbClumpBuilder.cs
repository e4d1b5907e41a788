using NationalInstruments;
using System;
using System.IO;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Vivm;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Emit.Vivm
{
	/// <summary>
	/// A builder class for serializing a module section. This class is the base class for serializing all supported
	/// subclasses of Virtual Machine Module Sections.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Vmb", Justification = "TODO")]
	[SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "TODO")]
	public class VmbClumpBuilder : BinaryWriter
	{
		/// <summary>
		/// Gets the memory stream that holds the code emitted into this clump.
		/// </summary>
		public MemoryStream Buffer { get; private set; }

        /// <summary>
        /// Value of the module section constant appropriate to this section type. This
        /// determines the contents of the section.
        /// </summary>
        public ModuleSection SectionType { get; set; }

		/// <summary>
		/// Gets or sets the index of the module section. This is the position of the section in the ordered list of all module
		/// sections.
		/// </summary>
		public int SectionIndex { get; set; }

		/// <summary>
		/// Gets or sets the number of triggers needed before this clump of code can run. A value of 0 means
		/// this clump can always be run.
		/// </summary>
		public int TriggersNeeded { get; set; }

		///<summary>
		/// Standard constructor.
		///</summary>
		private VmbClumpBuilder(MemoryStream memoryStream) : base (memoryStream)
		{
			// Keeps the stream this writer was built over, so the emitted code can be measured and
			// copied out when the section is serialized.
			Buffer = memoryStream;
		}

		///<summary>
		/// Initializes a new instance of the VmbClumpBuilder class with an empty buffer.
		///</summary>
		[SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "todo")]
		public VmbClumpBuilder()
			: this(new MemoryStream())
		{
		}

		/// <summary>
		/// Return the full size in bytes of the serialized form of this section, including its length tag.
		/// </summary>
		public int Length
		{
			get
			{
				// The length tag is sized from the content length itself, so a larger section may
				// need a longer tag. This total is what the module header adds up.
				int contentLength = ContentLength;
				return contentLength + contentLength.GetVbwUInt32Size();
			}
		}

		/// <summary>
		/// Return the size of this module section without the length tag. Subclasses override this to
		/// incorporate their section-specific data.
		/// </summary>
		internal virtual int ContentLength
		{
			get
			{
				// Must count exactly the bytes WriteContents emits. Write puts this value in front
				// of the contents, and readers use it to find where the next section starts.
				return ((int)SectionType).GetVbwUInt32Size() + TriggersNeeded.GetVbwUInt32Size();
			}
		}

		/// <summary>
		/// Write the section to the passed-in stream: the content length followed by the section contents.
		/// </summary>
		/// <param name="stream"> The stream to which to serialize all data.</param>
		public void Write(BinaryWriter stream)
		{
			// The length is written first, then the contents. The module length computed in
			// ToArray assumes this layout.
			stream.WriteVbwUInt(ContentLength);
			WriteContents(stream);
		}

		/// <summary>
		/// Write the section-specific data to the stream.
		/// </summary>
		/// <param name="stream">The stream to which to serialize all data.</param>
		internal virtual void WriteContents(BinaryWriter stream)
		{
			stream.WriteVbwUInt((int)SectionType);
			stream.WriteVbwUInt(TriggersNeeded);
		}

		/// <summary>
		/// Gets the next offset that will be written in this clump.
		/// </summary>
		public int Position
		{
			get
			{
				// This is an offset within this clump's own buffer, not within the final module.
				return (int)BaseStream.Position;
			}
		}
	}
}
