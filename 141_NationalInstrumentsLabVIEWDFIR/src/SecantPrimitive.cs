/*
 * Describes the Secant primitive, a unary math node with one input and one Double output labelled
 * 1/cos(x). The static constructor builds its metadata once, and all instances share it. Each
 * instance creates an output at position 0 and the input x at position 1, the positions
 * OneDividedByCosOfXTerminal and XTerminal read.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
	public class SecantPrimitive : Primitive
	{
		public const int StaticResourceId = 1203;
		private static TypeSpecificPrimitiveData _primitiveData;
		private static List<TypeSpecificTerminalData> _terminalData;
		[System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification="TODO")]
		static SecantPrimitive()
		{
			List<TypeSpecificTerminalData> terminalData = new List<TypeSpecificTerminalData>();
			// Entry order matters: position 0 here is the output and position 1 the input,
			// matching the CreateTerminal order.
			terminalData.Add(new TypeSpecificTerminalData(
				/* connector pane text */ @"1/cos(x)",
				/* index */ 0,
				/* corresponding input index */ -1,
				/* is input node */ false, true, false, false, false, false, false,
				BuiltinDataType.Double));
			terminalData.Add(new TypeSpecificTerminalData(
				/* connector pane text */ @"x",
				/* index */ 1,
				/* corresponding input index */ -1,
				/* is input node */ true, false, true, false, false, false, false,
				BuiltinDataType.Double));
			_terminalData = terminalData;
								// Filed under UnaryMathAndLogic, with 2 terminals, 1 input and 1
								// output.
								_primitiveData = new TypeSpecificPrimitiveData(
				PrimitiveProc.UnaryMathAndLogic,
				/* astAddr */ 14,
				@"Secant",
				/* resourceId */ StaticResourceId,
				/* terminal count */ 2,
				/* input terminal count */ 1,
				/* output terminal count */ 1,
				4801, 1,
				/* static input terminal count */ 0,
				/*isVariadic*/ false,
				_terminalData,
				true/*isPolymorphic*/, false/*isMethod*/, true);
		}
		private SecantPrimitive(Diagram diagram) :
			base(diagram)
		{
			// Output first, then input, so Terminals[0] is the result and Terminals[1] is x.
			CreateTerminal(Direction.Output);
			CreateTerminal(Direction.Input);
		}
		private SecantPrimitive(
			Diagram newParentDiagram, SecantPrimitive nodeToCopy, NodeCopyInfo copyInfo) :
			base(newParentDiagram, nodeToCopy, copyInfo)
		{
		}
		public static SecantPrimitive Create(Diagram diagram)
		{
			return new SecantPrimitive(diagram);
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
			// Only 0 and 1 are valid, one for each list entry.
			Verifier.Verify(index, index < 2 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
			return _terminalData[index];
		}
		public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
		{
			return GetStaticTypeSpecificTerminalData(index);
		}
		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// newParentNode must be a Diagram; otherwise the cast throws InvalidCastException.
			SecantPrimitive copy = new SecantPrimitive((Diagram)newParentNode, this, copyInfo);
			return copy;
		}
		public Terminal OneDividedByCosOfXTerminal
		{
			get { return Terminals[0]; }
		}
		public Terminal XTerminal
		{
			get { return Terminals[1]; }
		}
	}
}
