/*
 * Describes the Search/Split String primitive as a diagram node with three outputs followed by
 * three inputs, plus a MatchSingleCharacter flag carried by each instance. The static constructor
 * builds one shared list of six terminal entries and a primitive record, which instances expose
 * through TypeSpecificData and GetTypeSpecificTerminalData. The named properties read Terminals by
 * fixed position, so the metadata entries and the CreateTerminal calls must stay in the same
 * order. That order is offset of match, match plus rest, substring before match, then offset,
 * search string and string.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
	public class SearchOrSplitStringPrimitive : Primitive, IHasMatchSingleCharacterProperty
	{
		public const int StaticResourceId = 1538;
		private static TypeSpecificPrimitiveData _primitiveData;
		private static List<TypeSpecificTerminalData> _terminalData;
		[System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification="TODO")]
		static SearchOrSplitStringPrimitive()
		{
			List<TypeSpecificTerminalData> terminalData = new List<TypeSpecificTerminalData>();
			// Outputs come first in this list: positions 0 to 2 have the input flag false, and
			// positions 3 to 5 have it true.
			terminalData.Add(new TypeSpecificTerminalData(
				/* connector pane text */ @"offset of match",
				/* index */ 0,
				/* corresponding input index */ -1,
				/* is input node */ false, true, false, false, false, false, false,
				BuiltinDataType.Int32));
			terminalData.Add(new TypeSpecificTerminalData(
				/* connector pane text */ @"match + rest of string",
				/* index */ 1,
				/* corresponding input index */ -1,
				/* is input node */ false, true, false, false, false, false, false,
				BuiltinDataType.String));
			terminalData.Add(new TypeSpecificTerminalData(
				/* connector pane text */ @"substring before match",
				/* index */ 2,
				/* corresponding input index */ -1,
				/* is input node */ false, true, false, false, false, false, false,
				BuiltinDataType.String));
			terminalData.Add(new TypeSpecificTerminalData(
				@"offset (0)",
				/* index */ 3,/* corresponding input index*/ -1,
				true, true, false, false, false, false, false,
				BuiltinDataType.Int32));
			terminalData.Add(new TypeSpecificTerminalData(
				/* connector pane text */ @"search string/char (-)",
				/* index */ 4,
				/* corresponding input index */ -1,
				/* is input node */ true, false, true, false, false, false, false,
				BuiltinDataType.String));
			terminalData.Add(new TypeSpecificTerminalData(
				/* connector pane text */ @"string",
				/* index */ 5,
				/* corresponding input index */ -1,
				/* is input node */ true, false, true, false, false, false, false,
				BuiltinDataType.String));
			_terminalData = terminalData;
								// The counts of 6 terminals, 3 inputs and 3 outputs agree with the
								// six entries above.
								_primitiveData = new TypeSpecificPrimitiveData(
				PrimitiveProc.String,
				/* astAddr */ 25,
				@"Search/Split String",
				/* resourceId */ StaticResourceId,
				/* terminal count */ 6,
				/* input terminal count */ 3,
				/* output terminal count */ 3,
				4810, 10,
				/* static input terminal count */ 0,
				/*isVariadic*/ false,
				_terminalData,
				true/*isPolymorphic*/, false/*isMethod*/, false);
		}
		private SearchOrSplitStringPrimitive(Diagram diagram) :
			base(diagram)
		{
			// New nodes start with MatchSingleCharacter false; the copy constructor takes the
			// source node's value instead.
			MatchSingleCharacter = false;
			// Three outputs, then three inputs, following the input flags of the metadata entries.
			CreateTerminal(Direction.Output);
			CreateTerminal(Direction.Output);
			CreateTerminal(Direction.Output);
			CreateTerminal(Direction.Input);
			CreateTerminal(Direction.Input);
			CreateTerminal(Direction.Input);
		}
		private SearchOrSplitStringPrimitive(
			Diagram newParentDiagram, SearchOrSplitStringPrimitive nodeToCopy, NodeCopyInfo copyInfo) :
			base(newParentDiagram, nodeToCopy, copyInfo)
		{
			// MatchSingleCharacter is declared on this type, so the copy carries it over here
			// explicitly.
			MatchSingleCharacter = nodeToCopy.MatchSingleCharacter;
		}
		public static SearchOrSplitStringPrimitive Create(Diagram diagram)
		{
			return new SearchOrSplitStringPrimitive(diagram);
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
			// Accepts positions 0 to 5 only; anything else goes to
			// ExceptionGenerator.ArgumentOutOfRange.
			Verifier.Verify(index, index < 6 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
			return _terminalData[index];
		}
		public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
		{
			return GetStaticTypeSpecificTerminalData(index);
		}
		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// newParentNode must be a Diagram, or the cast throws InvalidCastException.
			SearchOrSplitStringPrimitive copy = new SearchOrSplitStringPrimitive((Diagram)newParentNode, this, copyInfo);
			return copy;
		}
		/// <summary>
		/// A plain auto-property with no validation, so callers may change it at any time after
		/// construction.
		/// </summary>
		public bool MatchSingleCharacter { get; set; }
		public Terminal OffsetOfMatchTerminal
		{
			get { return Terminals[0]; }
		}
		public Terminal MatchPlusRestOfStringTerminal
		{
			get { return Terminals[1]; }
		}
		public Terminal SubstringBeforeMatchTerminal
		{
			get { return Terminals[2]; }
		}
		public Terminal OffsetTerminal
		{
			get { return Terminals[3]; }
		}
		public Terminal SearchStringOrCharTerminal
		{
			get { return Terminals[4]; }
		}
		public Terminal StringTerminal
		{
			get { return Terminals[5]; }
		}
	}
}
