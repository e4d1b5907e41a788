/*
 * Defines the Cotangent diagram node, which has one double input x and one double output labeled
 * 1/tan(x). Its static constructor builds a two-entry terminal list and a primitive description,
 * and every instance hands these out. The constructor creates the output and then the input, so
 * Terminals[0] is the result and Terminals[1] is x, in the same order as the list.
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
	public class CotangentPrimitive : Primitive
	{
		/// <summary>
		/// ResourceId returns this value, and the description built below receives it too.
		/// </summary>
		public const int StaticResourceId = 1205;
		private static TypeSpecificPrimitiveData _primitiveData;
		private static List<TypeSpecificTerminalData> _terminalData;
		
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification="TODO")]
		static CotangentPrimitive()
		{
			List<TypeSpecificTerminalData> tpcTerminalDataList = new List<TypeSpecificTerminalData>();
			// The output is entry 0 and the input is entry 1; the terminal properties index
			// Terminals in this same order.
			tpcTerminalDataList.Add(new TypeSpecificTerminalData("1/tan(x)", 0,  -1, false, true, false , false, false, false, false, BuiltinDataType.Double));
			tpcTerminalDataList.Add(new TypeSpecificTerminalData("x"       , 1,  -1, true, false, true , false, false, false, false, BuiltinDataType.Double));
			_terminalData = tpcTerminalDataList;
			_primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.UnaryMathAndLogic, 15, "Cotangent", StaticResourceId, 2, 1, 1, 4801, 1, 0, false, _terminalData, true, false, true);
		}

		/// <summary>
		/// Creation order (Output, then Input) must match the list order, or the terminal
		/// properties would return the wrong terminal.
		/// </summary>
		private CotangentPrimitive(Diagram diagram)
			:base(diagram)
		{
			CreateTerminal(Direction.Output);
			CreateTerminal(Direction.Input);
		}

		/// <summary>
		/// No terminals are created here; a copy's terminals come from the base copy constructor.
		/// </summary>
		private CotangentPrimitive(Diagram newParentDiagram, CotangentPrimitive nodeToCopy, NodeCopyInfo copyInfo)
			:base(newParentDiagram, nodeToCopy, copyInfo)
		{
		}


		public static CotangentPrimitive Create(Diagram diagram)
		{
			return new CotangentPrimitive(diagram);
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
			// Allows 0 and 1 only; for example, index 2 fails this check rather than reaching the
			// list.
			Verifier.Verify(index, index < 2 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
			return _terminalData[index];
		}

		public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
		{
			return GetStaticTypeSpecificTerminalData(index);
		}

		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// The direct cast throws if the new parent is not a Diagram.
			CotangentPrimitive copy = new CotangentPrimitive((Diagram)newParentNode, this, copyInfo);
			return copy;
		}

		public Terminal OneDividedByTanOfXTerminal
		{
			get
			{
				// The 1/tan(x) output, created first.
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
	}
}
