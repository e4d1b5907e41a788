using NationalInstruments;
using System;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Vivm;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Emit.Vivm
{
	/// <summary>
	/// A builder class for generating the serialized representation of a VMB type.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "PreFix", Justification = "TODO")]
	[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Param", Justification = "TODO")]
	[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Vmb", Justification = "TODO")]
	[SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Vi", Justification = "TODO")]
	[SuppressMessage("Microsoft.Design", "CA1028:EnumStorageShouldBeInt32", Justification = "TODO")]
	public class VmbTypeBuilder
	{
		/// <summary>
		/// Gets or sets the type's primitive type.
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "TODO")]
		public TypePrim Type { get; set; }

		/// <summary>
		/// Gets or sets if the type is flat type.
		/// </summary>
		public bool FlatData { get; set; }

		/// <summary>
		/// Return the size in bytes of the top-level data of each instance of the type.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
		public int GetTopSize()
		{
			// Sizes are in bytes and are added directly to the global offset. An Array takes 4
			// bytes at top level, since no element information is involved.
			switch (Type)
			{
				case TypePrim.Void:
					return 0;
				case TypePrim.Int8:
					return 1;
				case TypePrim.Int16:
					return 2;
				case TypePrim.Int32:
				case TypePrim.UInt32:
				case TypePrim.Float32:
				case TypePrim.ArrayPrefix:
					return 4;
				case TypePrim.Int64:
				case TypePrim.Float64:
					return 8;
				// Any primitive not listed here, like Void, reserves no space. A global of such a
				// type shares its offset with the next global defined.
				default:
					return 0;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="VmbTypeBuilder" /> class.
		/// </summary>
		public VmbTypeBuilder(TypePrim type)
		{
			Type = type;
		}
	}
}
