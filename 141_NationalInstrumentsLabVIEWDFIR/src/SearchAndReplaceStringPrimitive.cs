/*
 * Describes the Search and Replace String primitive as a diagram node with twelve terminals and a
 * RegularExpression setting that each instance carries and each copy inherits. The static
 * constructor fills one shared metadata list and one primitive record, which every instance reads
 * through TypeSpecificData and GetTypeSpecificTerminalData. The instance constructor creates eight
 * inputs and four outputs in an interleaved order. Each named terminal property reads a fixed
 * position in Terminals, so the metadata list, the CreateTerminal sequence and the properties must
 * stay aligned position by position.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.LabVIEW.CoreRuntime;

namespace NationalInstruments.LabVIEW.DFIR
{
	public class SearchAndReplaceStringPrimitive : Primitive, IHasRegularExpressionProperty
	{
		public const int StaticResourceId = 3914;
		private static TypeSpecificPrimitiveData _primitiveData;
		private static List<TypeSpecificTerminalData> _terminalData;
		[System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification="TODO")]
		static SearchAndReplaceStringPrimitive()
		{
			List<TypeSpecificTerminalData> terminalData = new List<TypeSpecificTerminalData>();
			terminalData.Add(new TypeSpecificTerminalData(
				/* connector pane text */ @"input string",
				/* index */ 0,
				/* corresponding input index */ -1,
				/* is input node */ true, false, true, false, false, true, false,
				BuiltinDataType.String));
			terminalData.Add(new TypeSpecificTerminalData(
				@"replace all? (F)",
				/* index */ 1,/* corresponding input index*/ -1,
				true, false, false, false, false, false, false,
				BuiltinDataType.Boolean));
			terminalData.Add(new TypeSpecificTerminalData(
				@"ignore case? (F)",
				/* index */ 2,/* corresponding input index*/ -1,
				true, false, false, false, false, false, false,
				BuiltinDataType.Boolean));
			terminalData.Add(new TypeSpecificTerminalData(
				@"multiline? (F)",
				/* index */ 3,/* corresponding input index*/ -1,
				true, false, false, false, false, false, false,
				BuiltinDataType.Boolean));
			// The corresponding input index of 0 ties the result string to the entry at position
			// 0, the input string.
			terminalData.Add(new TypeSpecificTerminalData(
				/* connector pane text */ @"result string",
				/* index */ 4,
				/* corresponding input index */ 0,
				/* is input node */ false, true, false, false, false, false, false,
				BuiltinDataType.String));
			terminalData.Add(new TypeSpecificTerminalData(
				/* connector pane text */ @"search string",
				/* index */ 5,
				/* corresponding input index */ -1,
				/* is input node */ true, false, true, false, false, false, false,
				BuiltinDataType.String));
			// The index argument jumps from 5 to 7 here, but lookups go by list position, so this
			// entry is the one returned for position 6, which ReplaceStringTerminal reads.
			terminalData.Add(new TypeSpecificTerminalData(
				@"replace string ("""")",
				/* index */ 7,/* corresponding input index*/ -1,
				true, true, false, false, false, false, false,
				BuiltinDataType.String));
			terminalData.Add(new TypeSpecificTerminalData(
				/* connector pane text */ @"number of replacements",
				/* index */ 8,
				/* corresponding input index */ -1,
				/* is input node */ false, true, false, false, false, false, false,
				BuiltinDataType.Int32));
			terminalData.Add(new TypeSpecificTerminalData(
				@"offset (0)",
				/* index */ 9,/* corresponding input index*/ -1,
				true, true, false, false, false, false, false,
				BuiltinDataType.Int32));
			terminalData.Add(new TypeSpecificTerminalData(
				/* connector pane text */ @"offset past replacement",
				/* index */ 10,
				/* corresponding input index */ -1,
				/* is input node */ false, true, false, false, false, false, false,
				BuiltinDataType.Int32));
			// From here on the index argument (11, then 15) and the list position (10, then 11)
			// also differ; ErrorInTerminal and ErrorOutTerminal read positions 10 and 11.
			terminalData.Add(new TypeSpecificTerminalData(
				/* connector pane text */ @"error in (no error)",
				/* index */ 11,
				/* corresponding input index */ -1,
				/* is input node */ true, true, false, false, false, true, false,
				BuiltinDataType.FromType(typeof(Error))));
			// The corresponding input index of 10 is the list position of the error in entry and
			// the position ErrorInTerminal reads.
			terminalData.Add(new TypeSpecificTerminalData(
				/* connector pane text */ @"error out",
				/* index */ 15,
				/* corresponding input index */ 10,
				/* is input node */ false, true, false, false, false, false, false,
				BuiltinDataType.FromType(typeof(Error))));
			_terminalData = terminalData;
								// The counts of 12 terminals, 8 inputs and 4 outputs match the
								// twelve entries above and the twelve CreateTerminal calls below.
								_primitiveData = new TypeSpecificPrimitiveData(
				PrimitiveProc.String,
				/* astAddr */ 68,
				@"Search and Replace String",
				/* resourceId */ StaticResourceId,
				/* terminal count */ 12,
				/* input terminal count */ 8,
				/* output terminal count */ 4,
				4833, 33,
				/* static input terminal count */ 0,
				/*isVariadic*/ false,
				_terminalData,
				true/*isPolymorphic*/, false/*isMethod*/, false);
		}
		private SearchAndReplaceStringPrimitive(Diagram diagram) :
			base(diagram)
		{
			// New nodes start with RegularExpression off; only the copy constructor brings a
			// different value across.
			RegularExpression = false;
			// Directions follow the input flags of the metadata list: positions 4, 7, 9 and 11 are
			// outputs and all others are inputs.
			CreateTerminal(Direction.Input);
			CreateTerminal(Direction.Input);
			CreateTerminal(Direction.Input);
			CreateTerminal(Direction.Input);
			CreateTerminal(Direction.Output);
			CreateTerminal(Direction.Input);
			CreateTerminal(Direction.Input);
			CreateTerminal(Direction.Output);
			CreateTerminal(Direction.Input);
			CreateTerminal(Direction.Output);
			CreateTerminal(Direction.Input);
			CreateTerminal(Direction.Output);
		}
		private SearchAndReplaceStringPrimitive(
			Diagram newParentDiagram, SearchAndReplaceStringPrimitive nodeToCopy, NodeCopyInfo copyInfo) :
			base(newParentDiagram, nodeToCopy, copyInfo)
		{
			// RegularExpression is declared on this type, so the copy sets it here explicitly; any
			// further per-node setting added to this class would need the same line.
			RegularExpression = nodeToCopy.RegularExpression;
		}
		public static SearchAndReplaceStringPrimitive Create(Diagram diagram)
		{
			return new SearchAndReplaceStringPrimitive(diagram);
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
			// Valid positions are 0 to 11, the list's twelve entries. The argument is a list
			// position, not the index value stored inside an entry.
			Verifier.Verify(index, index < 12 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
			return _terminalData[index];
		}
		public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
		{
			return GetStaticTypeSpecificTerminalData(index);
		}
		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			SearchAndReplaceStringPrimitive copy = new SearchAndReplaceStringPrimitive((Diagram)newParentNode, this, copyInfo);
			return copy;
		}
		/// <summary>
		/// An auto-property with no validation; the constructors set it, and callers may read or
		/// change it afterward.
		/// </summary>
		public bool RegularExpression { get; set; }
		public Terminal InputStringTerminal
		{
			get { return Terminals[0]; }
		}
		public Terminal IsReplaceAllTerminal
		{
			get { return Terminals[1]; }
		}
		public Terminal IsIgnoreCaseTerminal
		{
			get { return Terminals[2]; }
		}
		public Terminal IsMultilineTerminal
		{
			get { return Terminals[3]; }
		}
		public Terminal ResultStringTerminal
		{
			get { return Terminals[4]; }
		}
		public Terminal SearchStringTerminal
		{
			get { return Terminals[5]; }
		}
		public Terminal ReplaceStringTerminal
		{
			get { return Terminals[6]; }
		}
		public Terminal NumberOfReplacementsTerminal
		{
			get { return Terminals[7]; }
		}
		public Terminal OffsetTerminal
		{
			get { return Terminals[8]; }
		}
		public Terminal OffsetPastReplacementTerminal
		{
			get { return Terminals[9]; }
		}
		public Terminal ErrorInTerminal
		{
			get { return Terminals[10]; }
		}
		public Terminal ErrorOutTerminal
		{
			get { return Terminals[11]; }
		}
	}
}
