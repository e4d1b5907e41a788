/*
 * Defines the Cosecant diagram node, which has one double input x and one double output labeled
 * 1/sin(x). Its static constructor fills a shared two-entry terminal list and a primitive
 * description, and all instances return these. The constructor creates the output before the
 * input, so Terminals[0] is the result and Terminals[1] is x. This matches the order of the list
 * entries.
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
	public class CosecantPrimitive : Primitive
	{
		/// <summary>
		/// ResourceId returns this value, and the shared primitive description receives it as well.
		/// </summary>
		public const int StaticResourceId = 1204;
		private static TypeSpecificPrimitiveData _primitiveData;
		private static List<TypeSpecificTerminalData> _terminalData;
		
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification="TODO")]
		static CosecantPrimitive()
		{
			List<TypeSpecificTerminalData> tpcTerminalDataList = new List<TypeSpecificTerminalData>();
			// Here the output comes first at index 0 and the input second; the constructor and the
			// terminal properties rely on this order.
			tpcTerminalDataList.Add(new TypeSpecificTerminalData("1/sin(x)", 0,  -1, false, true, false , false, false, false, false, BuiltinDataType.Double));
			tpcTerminalDataList.Add(new TypeSpecificTerminalData("x"      , 1,  -1, true, false, true , false, false, false, false, BuiltinDataType.Double));
			_terminalData = tpcTerminalDataList;
			_primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.UnaryMathAndLogic, 13, "Cosecant", StaticResourceId, 2, 1, 1, 4801, 1, 0, false, _terminalData, true, false, true);
		}

		/// <summary>
		/// Output and then Input. If these were swapped, OneDividedBySinOfXTerminal would return
		/// the input and XTerminal the output.
		/// </summary>
		private CosecantPrimitive(Diagram diagram)
			:base(diagram)
		{
			CreateTerminal(Direction.Output);
			CreateTerminal(Direction.Input);
		}

		/// <summary>
		/// Creates no terminals itself, so a copy's Terminals come only from the base copy
		/// constructor.
		/// </summary>
		private CosecantPrimitive(Diagram newParentDiagram, CosecantPrimitive nodeToCopy, NodeCopyInfo copyInfo)
			:base(newParentDiagram, nodeToCopy, copyInfo)
		{
		}


		public static CosecantPrimitive Create(Diagram diagram)
		{
			return new CosecantPrimitive(diagram);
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
			// Only 0 and 1 pass, because the list has two entries; 2 is rejected.
			Verifier.Verify(index, index < 2 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
			return _terminalData[index];
		}

		public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
		{
			return GetStaticTypeSpecificTerminalData(index);
		}

		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// A parent that is not a Diagram makes this cast throw.
			CosecantPrimitive copy = new CosecantPrimitive((Diagram)newParentNode, this, copyInfo);
			return copy;
		}

		public Terminal OneDividedBySinOfXTerminal
		{
			get
			{
				// The output, created first.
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
