/*
 * Defines the Date/Time To Seconds diagram node, which has three terminals: one output named time
 * stamp and two inputs named is UTC (F) and date time rec. A static constructor builds the shared
 * terminal list and a primitive description filed under PrimitiveProc.Miscellaneous rather than
 * the math group that the trigonometric nodes use. The constructor adds one output and then two
 * inputs, in the same order as the list entries. TimeStampTerminal, IsUTCTerminal and
 * DateTimeRecTerminal read Terminals at positions 0, 1 and 2.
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
	public class DateOrTimeToSecondsPrimitive : Primitive
	{
		/// <summary>
		/// ResourceId returns this value, and the primitive description receives it as well.
		/// </summary>
		public const int StaticResourceId = 1308;
		private static TypeSpecificPrimitiveData _primitiveData;
		private static List<TypeSpecificTerminalData> _terminalData;
		
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification="TODO")]
		static DateOrTimeToSecondsPrimitive()
		{
			// List positions 0 to 2 equal the index argument of each entry, which lets the lookup
			// method read the list by index.
			List<TypeSpecificTerminalData> tpcTerminalDataList = new List<TypeSpecificTerminalData>();
			tpcTerminalDataList.Add(new TypeSpecificTerminalData("time stamp", 0,  -1, false, true, false , false, false, false, false, BuiltinDataType.Void));
			tpcTerminalDataList.Add(new TypeSpecificTerminalData("is UTC (F)", 1,  -1, true, true, false , false, false, false, false, BuiltinDataType.Boolean));
			tpcTerminalDataList.Add(new TypeSpecificTerminalData("date time rec", 2,  -1, true, false, true , false, false, false, false, BuiltinDataType.Void));
			_terminalData = tpcTerminalDataList;
			_primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.Miscellaneous, 17, "Date/Time To Seconds", StaticResourceId, 3, 2, 1, 4802, 2, 0, false, _terminalData, false, false, false);
		}

		/// <summary>
		/// One Output and then two Inputs. Position 0 is the time stamp output, 1 is is UTC (F) and
		/// 2 is date time rec.
		/// </summary>
		private DateOrTimeToSecondsPrimitive(Diagram diagram)
			:base(diagram)
		{
			CreateTerminal(Direction.Output);
			CreateTerminal(Direction.Input);
			CreateTerminal(Direction.Input);
		}

		/// <summary>
		/// Creates no terminals; the base copy constructor supplies whatever terminals the copy
		/// has.
		/// </summary>
		private DateOrTimeToSecondsPrimitive(Diagram newParentDiagram, DateOrTimeToSecondsPrimitive nodeToCopy, NodeCopyInfo copyInfo)
			:base(newParentDiagram, nodeToCopy, copyInfo)
		{
		}


		public static DateOrTimeToSecondsPrimitive Create(Diagram diagram)
		{
			return new DateOrTimeToSecondsPrimitive(diagram);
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
			// Accepts 0 to 2 for the three entries; 3 or a negative index fails.
			Verifier.Verify(index, index < 3 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
			return _terminalData[index];
		}

		public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
		{
			return GetStaticTypeSpecificTerminalData(index);
		}

		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// A non-Diagram parent makes this cast throw InvalidCastException.
			DateOrTimeToSecondsPrimitive copy = new DateOrTimeToSecondsPrimitive((Diagram)newParentNode, this, copyInfo);
			return copy;
		}

		[SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "TimeStamp", Justification="TODO")]
		public Terminal TimeStampTerminal
		{
			get
			{
				// The output, created first.
				return Terminals[0];
			}
		}
		[SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "UTC", Justification="TODO")]
		public Terminal IsUTCTerminal
		{
			get
			{
				// The first of the two inputs, at position 1.
				return Terminals[1];
			}
		}
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Rec", Justification="TODO")]
		public Terminal DateTimeRecTerminal
		{
			get
			{
				// The second input, created last.
				return Terminals[2];
			}
		}
	}
}
