/*
 * Describes the Sign primitive, a unary math node with a Double input "number" and an output
 * labelled -1, 0, 1. The static constructor builds its two-entry metadata and primitive record
 * once for all instances. Each instance creates the output at position 0 and the input at position
 * 1, the positions Minus1ZeroOrOneTerminal and NumberTerminal read.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
	public class SignPrimitive : Primitive
	{
		public const int StaticResourceId = 1049;
		private static TypeSpecificPrimitiveData _primitiveData;
		private static List<TypeSpecificTerminalData> _terminalData;
		[System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification="TODO")]
		static SignPrimitive()
		{
			List<TypeSpecificTerminalData> terminalData = new List<TypeSpecificTerminalData>();
			// The output entry is typed Double in this metadata, the same as the input.
			terminalData.Add(new TypeSpecificTerminalData(
				@"-1, 0, 1",
				/* index */ 0,/* corresponding input index*/ -1,
				false, true, false, false, false, false, false,
				BuiltinDataType.Double));
			terminalData.Add(new TypeSpecificTerminalData(
				/* connector pane text */ @"number",
				/* index */ 1,
				/* corresponding input index */ -1,
				/* is input node */ true, false, true, false, false, false, false,
				BuiltinDataType.Double));
			_terminalData = terminalData;
								// Filed under UnaryMathAndLogic, with 2 terminals, 1 input and 1
								// output. The last unlabelled flag is true here, as it is for the
								// Secant and Sinc primitives.
								_primitiveData = new TypeSpecificPrimitiveData(
				PrimitiveProc.UnaryMathAndLogic,
				/* astAddr */ 9,
				@"Sign",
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
		private SignPrimitive(Diagram diagram) :
			base(diagram)
		{
			// The output is created before the input to match entry positions 0 and 1.
			CreateTerminal(Direction.Output);
			CreateTerminal(Direction.Input);
		}
		private SignPrimitive(
			Diagram newParentDiagram, SignPrimitive nodeToCopy, NodeCopyInfo copyInfo) :
			base(newParentDiagram, nodeToCopy, copyInfo)
		{
		}
		public static SignPrimitive Create(Diagram diagram)
		{
			return new SignPrimitive(diagram);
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
			// Only 0 and 1 pass; other values go to ExceptionGenerator.ArgumentOutOfRange.
			Verifier.Verify(index, index < 2 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
			return _terminalData[index];
		}
		public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
		{
			return GetStaticTypeSpecificTerminalData(index);
		}
		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// Requires newParentNode to be a Diagram, or the cast throws InvalidCastException.
			SignPrimitive copy = new SignPrimitive((Diagram)newParentNode, this, copyInfo);
			return copy;
		}
		public Terminal Minus1ZeroOrOneTerminal
		{
			get { return Terminals[0]; }
		}
		public Terminal NumberTerminal
		{
			get { return Terminals[1]; }
		}
	}
}
