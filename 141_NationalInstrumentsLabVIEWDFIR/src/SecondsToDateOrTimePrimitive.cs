/*
 * Describes the Seconds To Date/Time primitive as a diagram node with one output and two inputs.
 * The static constructor builds the shared metadata once. Unlike the other primitives here, the
 * record is marked not polymorphic. Two of its terminals, date time rec and time stamp, are given
 * BuiltinDataType.Void as their type. Each instance creates its terminals in the order the
 * metadata lists them, and the three named terminal properties rely on that order.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
	public class SecondsToDateOrTimePrimitive : Primitive
	{
		public const int StaticResourceId = 1309;
		private static TypeSpecificPrimitiveData _primitiveData;
		private static List<TypeSpecificTerminalData> _terminalData;
		[System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification="TODO")]
		static SecondsToDateOrTimePrimitive()
		{
			List<TypeSpecificTerminalData> terminalData = new List<TypeSpecificTerminalData>();
			// Position 0 is the output, with the input flag false; positions 1 and 2 are inputs.
			terminalData.Add(new TypeSpecificTerminalData(
				@"date time rec",
				/* index */ 0,/* corresponding input index*/ -1,
				false, true, false, false, false, false, false,
				BuiltinDataType.Void));
			terminalData.Add(new TypeSpecificTerminalData(
				@"to UTC (F)",
				/* index */ 1,/* corresponding input index*/ -1,
				true, true, false, false, false, false, false,
				BuiltinDataType.Boolean));
			// The time stamp input has the same flag pattern as to UTC (F) but is typed Void in
			// this metadata.
			terminalData.Add(new TypeSpecificTerminalData(
				@"time stamp",
				/* index */ 2,/* corresponding input index*/ -1,
				true, true, false, false, false, false, false,
				BuiltinDataType.Void));
			_terminalData = terminalData;
								// The counts of 3 terminals, 2 inputs and 1 output agree with the
								// entries above, and isPolymorphic is false for this primitive.
								_primitiveData = new TypeSpecificPrimitiveData(
				PrimitiveProc.Miscellaneous,
				/* astAddr */ 16,
				@"Seconds To Date/Time",
				/* resourceId */ StaticResourceId,
				/* terminal count */ 3,
				/* input terminal count */ 2,
				/* output terminal count */ 1,
				4802, 2,
				/* static input terminal count */ 0,
				/*isVariadic*/ false,
				_terminalData,
				false/*isPolymorphic*/, false/*isMethod*/, false);
		}
		private SecondsToDateOrTimePrimitive(Diagram diagram) :
			base(diagram)
		{
			// Output first, then two inputs: Terminals[0] is date time rec, [1] is to UTC, and [2]
			// is time stamp.
			CreateTerminal(Direction.Output);
			CreateTerminal(Direction.Input);
			CreateTerminal(Direction.Input);
		}
		private SecondsToDateOrTimePrimitive(
			Diagram newParentDiagram, SecondsToDateOrTimePrimitive nodeToCopy, NodeCopyInfo copyInfo) :
			base(newParentDiagram, nodeToCopy, copyInfo)
		{
		}
		public static SecondsToDateOrTimePrimitive Create(Diagram diagram)
		{
			return new SecondsToDateOrTimePrimitive(diagram);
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
			// Valid positions are 0 to 2; any other index goes to
			// ExceptionGenerator.ArgumentOutOfRange before the list indexer is reached.
			Verifier.Verify(index, index < 3 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
			return _terminalData[index];
		}
		public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
		{
			return GetStaticTypeSpecificTerminalData(index);
		}
		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// The cast requires newParentNode to be a Diagram.
			SecondsToDateOrTimePrimitive copy = new SecondsToDateOrTimePrimitive((Diagram)newParentNode, this, copyInfo);
			return copy;
		}
		/// <summary>
		/// The attribute only silences a code-analysis naming rule about "Rec" and has no effect at
		/// run time.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Rec", Justification="TODO")]
		public Terminal DateTimeRecTerminal
		{
			get { return Terminals[0]; }
		}
		[System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "UTC", Justification="TODO")]
		public Terminal ToUTCTerminal
		{
			get { return Terminals[1]; }
		}
		[System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "TimeStamp", Justification="TODO")]
		public Terminal TimeStampTerminal
		{
			get { return Terminals[2]; }
		}
	}
}
