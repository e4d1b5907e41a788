/*
 * Describes the Select primitive, a node filed under the Comparison category. Its single output is
 * labelled s? t:f, its inputs t and f are Double, and s is Boolean. The static constructor builds
 * the metadata once, and all instances share it. Each instance creates the output and then the
 * inputs f, s and t, which are the positions the four terminal properties read.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
	public class SelectPrimitive : Primitive
	{
		public const int StaticResourceId = 1516;
		private static TypeSpecificPrimitiveData _primitiveData;
		private static List<TypeSpecificTerminalData> _terminalData;
		[System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification="TODO")]
		static SelectPrimitive()
		{
			List<TypeSpecificTerminalData> terminalData = new List<TypeSpecificTerminalData>();
			// Position 0 is the output. The inputs follow in the order f, s, t, so FTerminal is
			// position 1 and TTerminal position 3.
			terminalData.Add(new TypeSpecificTerminalData(
				@"s? t:f",
				/* index */ 0,/* corresponding input index*/ -1,
				false, true, false, false, false, false, false,
				BuiltinDataType.Double));
			terminalData.Add(new TypeSpecificTerminalData(
				/* connector pane text */ @"f",
				/* index */ 1,
				/* corresponding input index */ -1,
				/* is input node */ true, false, true, false, false, false, false,
				BuiltinDataType.Double));
			// s is the only Boolean terminal; f, t and the output are Double in this metadata.
			terminalData.Add(new TypeSpecificTerminalData(
				/* connector pane text */ @"s",
				/* index */ 2,
				/* corresponding input index */ -1,
				/* is input node */ true, false, true, false, false, false, false,
				BuiltinDataType.Boolean));
			terminalData.Add(new TypeSpecificTerminalData(
				/* connector pane text */ @"t",
				/* index */ 3,
				/* corresponding input index */ -1,
				/* is input node */ true, false, true, false, false, false, false,
				BuiltinDataType.Double));
			_terminalData = terminalData;
								// The counts of 4 terminals, 3 inputs and 1 output agree with the
								// entries above and with the constructor below.
								_primitiveData = new TypeSpecificPrimitiveData(
				PrimitiveProc.Comparison,
				/* astAddr */ 13,
				@"Select",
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
		private SelectPrimitive(Diagram diagram) :
			base(diagram)
		{
			// Output, then three inputs, giving position 0 the output, 1 f, 2 s and 3 t.
			CreateTerminal(Direction.Output);
			CreateTerminal(Direction.Input);
			CreateTerminal(Direction.Input);
			CreateTerminal(Direction.Input);
		}
		private SelectPrimitive(
			Diagram newParentDiagram, SelectPrimitive nodeToCopy, NodeCopyInfo copyInfo) :
			base(newParentDiagram, nodeToCopy, copyInfo)
		{
		}
		public static SelectPrimitive Create(Diagram diagram)
		{
			return new SelectPrimitive(diagram);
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
			// Accepts 0 to 3 only; other values go to ExceptionGenerator.ArgumentOutOfRange.
			Verifier.Verify(index, index < 4 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
			return _terminalData[index];
		}
		public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
		{
			return GetStaticTypeSpecificTerminalData(index);
		}
		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// newParentNode must be a Diagram, or the cast throws InvalidCastException.
			SelectPrimitive copy = new SelectPrimitive((Diagram)newParentNode, this, copyInfo);
			return copy;
		}
		public Terminal SelectTrueOrFalseTerminal
		{
			get { return Terminals[0]; }
		}
		public Terminal FTerminal
		{
			get { return Terminals[1]; }
		}
		public Terminal STerminal
		{
			get { return Terminals[2]; }
		}
		public Terminal TTerminal
		{
			get { return Terminals[3]; }
		}
	}
}
