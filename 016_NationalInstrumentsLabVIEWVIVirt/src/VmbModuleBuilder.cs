using NationalInstruments;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Vivm;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Emit.Vivm
{
	/// <summary>
	/// A build class for serializing a virtual machine module (VMB). This class defines the format of the module and
	/// manages the serialization context to write it.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Vmb", Justification = "TODO")]
	[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Vmb", Justification = "TODO")]
	public class VmbModuleBuilder
	{
		/// <summary>
		/// A type's position in this list is its TypeRef index. The order of the clump list is the
		/// order sections are serialized in.
		/// </summary>
		private List<VmbTypeBuilder> TypeList { get; set; }
		private List<VmbClumpBuilder> ClumpSectionList { get; set; }
		/// <summary>
		/// Running byte count of global data. Once all globals are defined, it is the global buffer
		/// size written in the module header.
		/// </summary>
		private int _nextGlobalOffset;
		private int _nextTypeOffset;

		/// <summary>
		/// Returns the builder for a type referring to void.
		/// </summary>
		public TypeRef VoidType { get; private set; }

		/// <summary>
		/// Constructs the empty module and any required standard type information.
		/// </summary>
		public VmbModuleBuilder()
		{
			ClumpSectionList = new List<VmbClumpBuilder>();
			// Void is defined first, so it always gets type index 0. Top VIs use it as their
			// parameter type.
			TypeList = new List<VmbTypeBuilder>();
			//Initialize standard types
			VoidType = DefineType(new VmbTypeBuilder(TypePrim.Void));
		}

		///<summary>
		/// Defines a new type for the module.
		///</summary>
		///<param name="type">The new type definition.</param>
		///<returns>A ref to the new type.</returns>
		public TypeRef DefineType(VmbTypeBuilder type)
		{
			// The index is taken before adding, so the first call returns 0 and the second returns
			// 1. Refs stay valid because types are never removed.
			int typeOffset = _nextTypeOffset;
			TypeList.Add(type);
			_nextTypeOffset++;
			return new TypeRef(typeOffset);
		}

		///<summary>
		/// Defines a new function type for the module.
		///</summary>
		///<param name="type">The new type definition.</param>
		///<returns>A ref to the new type.</returns>
		public TypeRef DefineFunctionType(VmbTypeBuilder type)
		{
			// Draws from the same index sequence as DefineType, so function types and data types
			// share one numbering.
			int typeOffset = _nextTypeOffset;
			TypeList.Add(type);
			_nextTypeOffset++;
			return new TypeRef(typeOffset);
		}

		///<summary>
		/// Gets the type object for a given type ref. This can be used to query information about the type for such things as size.
		///</summary>
		///<param name="typeRef">Any type.</param>
		///<returns>The VmbType object for the given reference</returns>
		public VmbTypeBuilder LookupType(TypeRef typeRef)
		{
			// An offset outside the list throws ArgumentOutOfRangeException.
			return TypeList[typeRef.Offset];
		}

		/// <summary>
		/// Defines a new global variable at the next location. Globals are by definition static.
		/// </summary>
		/// <param name="type">The reference of a type to use for the global variable.</param>
		/// <returns>A direct argument for the global variable.</returns>
		public VmbArg DefineGlobal(TypeRef type)
		{
			// Globals are packed with no alignment. An Int8 and then an Int32 land at offsets 0
			// and 1, and the next global starts at 5.
			var newArg = new VmbArg(_nextGlobalOffset, ArgType.GlobalOffset);
			_nextGlobalOffset += LookupType(type).GetTopSize();
			return newArg;
		}

		/// <summary>
		/// Defines a new global variable at the next location, but takes the type builder as a parameter. This saves some lookups vs the byref version. Globals are by definition static.
		/// </summary>
		/// <param name="type">The type builder created by DefineType.</param>
		/// <returns>A direct argument for the global variable.</returns>
		public VmbArg DefineGlobal(VmbTypeBuilder type)
		{
			var newArg = new VmbArg(_nextGlobalOffset, ArgType.GlobalOffset);
			_nextGlobalOffset += type.GetTopSize();
			return newArg;
		}

		/// <summary>
		/// Creates a new VI section in the module and returns the new builder object for the section. The builder can be used to write the emitted parts of the VI.
		/// </summary>
		///<param name="locals">The type used to report the size of the local data.</param>
		/// <returns>The section builder.</returns>
		public VmbVIBuilder DefineTopVI(TypeRef locals)
		{
			var section = new VmbVIBuilder(true, locals, VoidType);
			ClumpSectionList.Add(section);
			// Count already includes the new section, so the first section added gets index 2 and
			// the second gets 3.
			section.SectionIndex = ClumpSectionList.Count() + 1;
			return section;
		}

		/// <summary>
		/// Creates a new VI section in the module and returns the new builder object for the section. The builder can be used to write the emitted parts of the VI.
		/// </summary>
		///<param name="locals">The type used to report the size of the local data.</param>
		/// <param name="parameters">The type reporting the size of the call parameters needed.</param>
		/// <returns>The section builder.</returns>
		public VmbVIBuilder DefineVI(TypeRef locals, TypeRef parameters)
		{
			var section = new VmbVIBuilder(false, locals, parameters);
			ClumpSectionList.Add(section);
			section.SectionIndex = ClumpSectionList.Count() + 1;
			return section;
		}

		/// <summary>
		/// Creates a new Extern section and returns the new builder object for the section. The builder can be
		/// used to write the emitted parts of the VI.
		/// </summary>
		///<param name="locals">The type used to report the size of the local data.</param>
		/// <param name="parameters">The type reporting the size of the call parameters needed.</param>
		///<param name="viName">The exported name of the external function.</param>
		/// <returns>The section builder.</returns>
		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
		public VmbExternBuilder DefineExternVI(TypeRef locals, TypeRef parameters, string viName)
		{
			// Unlike DefineVI, this does not add the builder to ClumpSectionList or assign it a
			// SectionIndex.
			return new VmbExternBuilder(false, locals, parameters, viName);
		}

		/// <summary>
		/// Creates a new subclump in the module and returns the new builder object for the clump. The builder can be used to write the emitted parts of the Clump
		/// </summary>
		/// <param name="triggersNeeded">Indicates the number of triggers needed by the sub clump.</param>
		/// <param name="owningVI">The VmbVIBuilder object for the VI that owns this subclump.</param>
		/// <returns>The subclump builder.</returns>
		public VmbSubClumpBuilder DefineSubClump(int triggersNeeded, VmbVIBuilder owningVI)
		{
			var clump = new VmbSubClumpBuilder(triggersNeeded, owningVI);
			ClumpSectionList.Add(clump);
			// The index is assigned the same way as for VIs, so VIs and subclumps share one
			// numbering.
			clump.SectionIndex = ClumpSectionList.Count() + 1;
			return clump;
		}

		///<summary>
		/// Determines the total size of the type section.
		///</summary>
		///<returns>Size of the type section in bytes</returns>
		private int TypeSectionSize()
		{
			// Must equal what WriteTypeSection writes: one constant byte, the packed count, and
			// one byte per type. With 3 types the content is 1 plus the size of 3 plus 3, and its
			// own length tag comes on top.
			int contentLength = 1; // Type section constant
			// Add in the packed type count
			contentLength += TypeList.Count.GetVbwUInt32Size();
			//Add in sizeof the section contents
			contentLength += TypeList.Count;
			return contentLength.GetVbwUInt32Size() + contentLength; // Module Section is sent with its length
		}

		///<summary>
		/// Writes the type section to the stream.
		///</summary>
		///<param name="stream">The stream in which to emit the type section.</param>
		private void WriteTypeSection(BinaryWriter stream)
		{
			//Get section size
			int contentLength = TypeList.Count;
			// The same sum as in TypeSectionSize, worked out separately. Both must change
			// together.
			int length = 1 + // Type section constant
				contentLength.GetVbwUInt32Size() +
				contentLength;

			// Write section length
			stream.WriteVbwUInt(length);

			// Write Section Type Constant
			stream.Write((byte)9);

			// Write type count
			stream.WriteVbwUInt(contentLength);

			// Write types
			foreach (var vmbType in TypeList)
			{
				// Each type is written as a single byte holding only its primitive code.
				stream.Write((byte)vmbType.Type);
			}
		}

		///<summary>
		/// Determines the total size of the all module sections.
		///</summary>
		///<returns>Size of all module sections in bytes</returns>
		private int ClumpSectionSize()
		{
			// Each clump's Length already includes its own length tag.
			int moduleSectionSize = 0;
			foreach (var vmbClump in ClumpSectionList)
			{
				moduleSectionSize += vmbClump.Length;
			}
			return moduleSectionSize;
		}

		/// <summary>
		/// Flattens the module to a byte array.
		/// </summary>
		/// <returns>A byte array with the final module output.</returns>
		[SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "TODO")]
		public byte[] ToArray()
		{
			// The whole module is measured before anything is written, because its length prefix
			// comes first.
			using (var memoryStream = new MemoryStream())
			{
				var stream = new BinaryWriter(memoryStream);

				////////////////////////////
				// Calculate Module Length

				// Iterate all defined sections
				int contentLength = 0;
				// Version Info
				contentLength++; //Version 
				// These counts must match the write sequence below field for field.
				contentLength++; //Flags

				// Module section count
				contentLength += ClumpSectionList.Count.GetVbwUInt32Size(); // PackedU32 section count

				// Global data allocation needed
				contentLength += _nextGlobalOffset.GetVbwUInt32Size();

				// Type Section: Serialized section length is separate from the section content length
				contentLength += TypeSectionSize();

				// Module Clump Sections
				contentLength += ClumpSectionSize();


				////////////////////////////
				// Serialize Stream

				// Write Module length
				stream.WriteVbwUInt(contentLength);

				// --- Version & Flags ---
				stream.Write((byte)1);
				// Format & Machine Emit version
				stream.WriteVbwUInt(1);

				// --- Module Section Count ---
				stream.WriteVbwUInt(ClumpSectionList.Count);

				// --- Global Argument Buffer Size ---
				stream.WriteVbwUInt(_nextGlobalOffset);

				// Type Section is a required section
				WriteTypeSection(stream);

				// --- Module Clump Sections ---
				foreach (var vmbClump in ClumpSectionList)
				{
					vmbClump.Write(stream);
				}

				// Sections follow the type section in definition order. With no sections, the
				// output is still the header and the type section.
				return memoryStream.ToArray();
			}
		}
	}
}
