/*
 * Defines the Complex To Re/Im diagram node, which takes one complex-double value and gives two
 * double values, x and y. A static constructor builds one terminal-description list and one
 * primitive description, and every instance returns these through ResourceId, TypeSpecificData and
 * GetTypeSpecificTerminalData. The constructor that Create calls adds the three terminals in the
 * same order as the list, so position i in Terminals matches list entry i and the named terminal
 * properties. CopyNodeInto makes copies through a second constructor that adds no terminals of its
 * own.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using NationalInstruments;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.Core;
using NationalInstruments.LabVIEW;
using NationalInstruments.LabVIEW.CoreRuntime;

namespace NationalInstruments.LabVIEW.DFIR
{
	[SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Im", Justification="TODO")]
	[SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Re", Justification="TODO")]
	[SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "ToRe", Justification="TODO")]
	public class ComplexToReOrImPrimitive : Primitive
	{
		/// <summary>
		/// ResourceId returns this id, and the static constructor also passes it into the primitive
		/// description, so both report the same value.
		/// </summary>
		public const int StaticResourceId = 1044;
		/// <summary>
		/// Shared by every instance; assigned once in the static constructor and not replaced
		/// afterwards.
		/// </summary>
		private static TypeSpecificPrimitiveData _primitiveData;
		private static List<TypeSpecificTerminalData> _terminalData;
		
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification="TODO")]
		static ComplexToReOrImPrimitive()
		{
			// Entries are added in the order of the index given as their second argument (0, 1,
			// 2), so list position equals that index and lookups can read the list directly.
			List<TypeSpecificTerminalData> tpcTerminalDataList = new List<TypeSpecificTerminalData>();
			tpcTerminalDataList.Add(new TypeSpecificTerminalData("x + iy", 0,  -1, true, false, true , false, false, false, false, BuiltinDataType.ComplexDouble));
			tpcTerminalDataList.Add(new TypeSpecificTerminalData("x"    , 1,  -1, false, true , false, false, false, false, false, BuiltinDataType.Double));
			tpcTerminalDataList.Add(new TypeSpecificTerminalData("y"    , 2,  -1, false, true , false, false, false, false, false, BuiltinDataType.Double));
			_terminalData = tpcTerminalDataList;
			_primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.UnaryMathAndLogic, 53, "Complex To Re/Im", StaticResourceId, 3, 1, 2, 4802, 2, 2, false, _terminalData, true, false, true);
		}

		/// <summary>
		/// Private, so outside code builds nodes through Create. One Input and then two Outputs
		/// line up with list entries 0 (x + iy), 1 (x) and 2 (y).
		/// </summary>
		private ComplexToReOrImPrimitive(Diagram diagram)
			:base(diagram)
		{
			CreateTerminal(Direction.Input);
			CreateTerminal(Direction.Output);
			CreateTerminal(Direction.Output);
		}

		/// <summary>
		/// Adds no terminals here, so the terminal properties of a copy depend on what the base
		/// copy constructor sets up.
		/// </summary>
		private ComplexToReOrImPrimitive(Diagram newParentDiagram, ComplexToReOrImPrimitive nodeToCopy, NodeCopyInfo copyInfo)
			:base(newParentDiagram, nodeToCopy, copyInfo)
		{
		}


		public static ComplexToReOrImPrimitive Create(Diagram diagram)
		{
			return new ComplexToReOrImPrimitive(diagram);
		}

		
		public override int ResourceId
		{
	        get
	        {
	            return StaticResourceId;
	        }
		}

		public static TypeSpecificPrimitiveData StaticTypeSpecificData
		{
			get
			{
				return _primitiveData;
			}
		}

		public override TypeSpecificPrimitiveData TypeSpecificData
		{
	        get
	        {
				return StaticTypeSpecificData;
	        }
		}

		public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
		{
			// Accepts only 0 to 2, one for each list entry; for example, 3 or -1 fails this check
			// before the list is read.
			Verifier.Verify(index, index < 3 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
			return _terminalData[index];
		}

		public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
		{
			return GetStaticTypeSpecificTerminalData(index);
		}

		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// The direct cast means a parent that is not a Diagram throws InvalidCastException.
			ComplexToReOrImPrimitive copy = new ComplexToReOrImPrimitive((Diagram)newParentNode, this, copyInfo);
			return copy;
		}

		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Iy", Justification="TODO")]
		[SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Iy", Justification="TODO")]
		public Terminal XPlusIyTerminal
		{
			get
			{
				// Index 0 is the single input, created first in the constructor.
				return Terminals[0];
			}
		}
		public Terminal XTerminal
		{
			get
			{
				return Terminals[1];
			}
		}
		public Terminal YTerminal
		{
			get
			{
				return Terminals[2];
			}
		}
	}
}
