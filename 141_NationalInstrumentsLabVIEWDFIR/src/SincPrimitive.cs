/*
 * Describes the Sinc primitive, a unary math node with a Double input x and an output labelled
 * sin(x)/x. The static constructor builds the metadata once, and all instances share it. Each
 * instance creates the output and then the input, so SinOfXOrXTerminal reads position 0 and
 * XTerminal position 1.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
	/// <summary>
	/// The attribute silences a code-analysis spelling rule for "Sinc" and does not change
	/// behavior.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Sinc", Justification="TODO")]
	public class SincPrimitive : Primitive
	{
		public const int StaticResourceId = 1227;
		private static TypeSpecificPrimitiveData _primitiveData;
		private static List<TypeSpecificTerminalData> _terminalData;
		[System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification="TODO")]
		static SincPrimitive()
		{
			List<TypeSpecificTerminalData> terminalData = new List<TypeSpecificTerminalData>();
			// Position 0 is the output entry, matching the first CreateTerminal call.
			terminalData.Add(new TypeSpecificTerminalData(
				/* connector pane text */ @"sin(x)/x",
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
								// Filed under UnaryMathAndLogic and marked polymorphic, with 2
								// terminals, 1 input and 1 output.
								_primitiveData = new TypeSpecificPrimitiveData(
				PrimitiveProc.UnaryMathAndLogic,
				/* astAddr */ 25,
				@"Sinc",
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
		private SincPrimitive(Diagram diagram) :
			base(diagram)
		{
			// Output first, then input, in the same order as the metadata entries.
			CreateTerminal(Direction.Output);
			CreateTerminal(Direction.Input);
		}
		private SincPrimitive(
			Diagram newParentDiagram, SincPrimitive nodeToCopy, NodeCopyInfo copyInfo) :
			base(newParentDiagram, nodeToCopy, copyInfo)
		{
		}
		public static SincPrimitive Create(Diagram diagram)
		{
			return new SincPrimitive(diagram);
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
			// Only 0 and 1 are accepted, one for each list entry.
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
			SincPrimitive copy = new SincPrimitive((Diagram)newParentNode, this, copyInfo);
			return copy;
		}
		/// <summary>
		/// The attribute suppresses a code-analysis casing rule for "XOr" in the property name and
		/// has no effect at run time.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "XOr", Justification="TODO")]
		public Terminal SinOfXOrXTerminal
		{
			get { return Terminals[0]; }
		}
		public Terminal XTerminal
		{
			get { return Terminals[1]; }
		}
	}
}
