/*
 * Describes the Search 1D Array primitive as a diagram node. A static constructor runs once per
 * type and builds metadata that all instances share: four terminal entries and one primitive
 * record. Each instance then creates matching terminals in the same order. The named terminal
 * properties and the metadata lookup both address terminals by position. Position 0 is the Int32
 * "index of element" output, and positions 1 to 3 are the start index, element and array inputs.
 * Copies go through CopyNodeInto, which calls a private copy constructor.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
	public class Search1DArrayPrimitive : Primitive
	{
		public const int StaticResourceId = 1901;
		private static TypeSpecificPrimitiveData _primitiveData;
		private static List<TypeSpecificTerminalData> _terminalData;
		[System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification="TODO")]
		static Search1DArrayPrimitive()
		{
			// Entries are added in terminal-position order, and GetStaticTypeSpecificTerminalData
			// indexes this list directly, so reordering the adds changes which metadata each
			// terminal reports.
			List<TypeSpecificTerminalData> terminalData = new List<TypeSpecificTerminalData>();
			terminalData.Add(new TypeSpecificTerminalData(
				@"index of element",
				/* index */ 0,/* corresponding input index*/ -1,
				false, true, false, false, false, false, false,
				BuiltinDataType.Int32));
			terminalData.Add(new TypeSpecificTerminalData(
				@"start index (0)",
				/* index */ 1,/* corresponding input index*/ -1,
				true, true, false, false, false, false, false,
				BuiltinDataType.Int32));
			terminalData.Add(new TypeSpecificTerminalData(
				/* connector pane text */ @"element",
				/* index */ 2,
				/* corresponding input index */ -1,
				/* is input node */ true, false, true, false, false, false, false,
				BuiltinDataType.Double));
			terminalData.Add(new TypeSpecificTerminalData(
				@"1D array",
				/* index */ 3,/* corresponding input index*/ -1,
				true, false, true, false, false, false, false,
				BuiltinDataType.DoubleArray1D));
			_terminalData = terminalData;
								// The terminal count of 4, with 3 inputs and 1 output, must agree
								// with the entries above and with the CreateTerminal calls in the
								// instance constructor.
								_primitiveData = new TypeSpecificPrimitiveData(
				PrimitiveProc.Array,
				/* astAddr */ 4,
				@"Search 1D Array",
				/* resourceId */ StaticResourceId,
				/* terminal count */ 4,
				/* input terminal count */ 3,
				/* output terminal count */ 1,
				4804, 4,
				/* static input terminal count */ 0,
				/*isVariadic*/ false,
				_terminalData,
				true/*isPolymorphic*/, false/*isMethod*/, false);
		}
		private Search1DArrayPrimitive(Diagram diagram) :
			base(diagram)
		{
			// One output followed by three inputs matches the input flags of entries 0 to 3, and
			// the Terminals accessors below depend on this order.
			CreateTerminal(Direction.Output);
			CreateTerminal(Direction.Input);
			CreateTerminal(Direction.Input);
			CreateTerminal(Direction.Input);
		}
		private Search1DArrayPrimitive(
			Diagram newParentDiagram, Search1DArrayPrimitive nodeToCopy, NodeCopyInfo copyInfo) :
			base(newParentDiagram, nodeToCopy, copyInfo)
		{
		}
		public static Search1DArrayPrimitive Create(Diagram diagram)
		{
			return new Search1DArrayPrimitive(diagram);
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
			// Only 0 to 3 pass; any other index goes to ExceptionGenerator.ArgumentOutOfRange
			// before the list indexer is reached.
			Verifier.Verify(index, index < 4 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
			return _terminalData[index];
		}
		public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
		{
			return GetStaticTypeSpecificTerminalData(index);
		}
		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// The cast means newParentNode must be a Diagram; any other Node type throws
			// InvalidCastException.
			Search1DArrayPrimitive copy = new Search1DArrayPrimitive((Diagram)newParentNode, this, copyInfo);
			return copy;
		}
		public Terminal IndexOfElementTerminal
		{
			get { return Terminals[0]; }
		}
		public Terminal StartIndexTerminal
		{
			get { return Terminals[1]; }
		}
		public Terminal ElementTerminal
		{
			get { return Terminals[2]; }
		}
		public Terminal OneDArrayTerminal
		{
			get { return Terminals[3]; }
		}
	}
}
