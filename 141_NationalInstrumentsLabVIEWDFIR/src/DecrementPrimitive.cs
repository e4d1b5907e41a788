/*
 * Defines the Decrement diagram node, which has one double input x and one double output labeled
 * x-1. Its static constructor builds a shared two-entry terminal list and a primitive description,
 * and every instance returns these. The constructor adds the output and then the input, matching
 * the list, so XMinus1Terminal is Terminals[0] and XTerminal is Terminals[1].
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
	public class DecrementPrimitive : Primitive
	{
		/// <summary>
		/// ResourceId and the shared description both carry this id.
		/// </summary>
		public const int StaticResourceId = 1058;
		private static TypeSpecificPrimitiveData _primitiveData;
		private static List<TypeSpecificTerminalData> _terminalData;
		
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification="TODO")]
		static DecrementPrimitive()
		{
			List<TypeSpecificTerminalData> tpcTerminalDataList = new List<TypeSpecificTerminalData>();
			// Entry 0 is the output and entry 1 the input; this order is mirrored by the
			// constructor and the terminal properties.
			tpcTerminalDataList.Add(new TypeSpecificTerminalData("x-1", 0,  -1, false, true, false , true, false, false, false, BuiltinDataType.Double));
			tpcTerminalDataList.Add(new TypeSpecificTerminalData("x"  , 1,  -1, true, false, true , false, false, false, false, BuiltinDataType.Double));
			_terminalData = tpcTerminalDataList;
			_primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.UnaryMathAndLogic, 2, "Decrement", StaticResourceId, 2, 1, 1, 4801, 1, 0, false, _terminalData, true, false, true);
		}

		/// <summary>
		/// Output is created first so that its position, 0, matches its list entry.
		/// </summary>
		private DecrementPrimitive(Diagram diagram)
			:base(diagram)
		{
			CreateTerminal(Direction.Output);
			CreateTerminal(Direction.Input);
		}

		/// <summary>
		/// No terminals are added here; a copy relies on the base copy constructor for them.
		/// </summary>
		private DecrementPrimitive(Diagram newParentDiagram, DecrementPrimitive nodeToCopy, NodeCopyInfo copyInfo)
			:base(newParentDiagram, nodeToCopy, copyInfo)
		{
		}


		public static DecrementPrimitive Create(Diagram diagram)
		{
			return new DecrementPrimitive(diagram);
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
			// Only 0 and 1 are accepted, one per list entry; 2 fails.
			Verifier.Verify(index, index < 2 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
			return _terminalData[index];
		}

		public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
		{
			return GetStaticTypeSpecificTerminalData(index);
		}

		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// A parent node that is not a Diagram makes this cast throw.
			DecrementPrimitive copy = new DecrementPrimitive((Diagram)newParentNode, this, copyInfo);
			return copy;
		}

		public Terminal XMinus1Terminal
		{
			get
			{
				// The x-1 output, created first.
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
