/*
 * Defines the Decimal String To Number diagram node, which has two outputs (number, offset past
 * number) and three inputs (default, offset, string). A static constructor fills a five-entry
 * terminal list and a primitive description, and every instance returns these through the
 * overridden members. The constructor adds two outputs followed by three inputs, in list order.
 * Because of this, each named terminal property reads the Terminals position equal to its list
 * index.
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
	public class DecimalStringToNumberPrimitive : Primitive
	{
		/// <summary>
		/// Returned by ResourceId and also stored in the shared primitive description.
		/// </summary>
		public const int StaticResourceId = 1184;
		private static TypeSpecificPrimitiveData _primitiveData;
		private static List<TypeSpecificTerminalData> _terminalData;
		
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification="TODO")]
		static DecimalStringToNumberPrimitive()
		{
			// The two outputs come first (indexes 0 and 1) and the three inputs follow (2 to 4);
			// the constructor and the properties depend on this layout.
			List<TypeSpecificTerminalData> tpcTerminalDataList = new List<TypeSpecificTerminalData>();
			tpcTerminalDataList.Add(new TypeSpecificTerminalData("number", 0,  -1, false, true, false , false, false, false, false, BuiltinDataType.Int32));
			tpcTerminalDataList.Add(new TypeSpecificTerminalData("offset past number", 1,  -1, false, false, false , false, false, false, false, BuiltinDataType.Int32));
			tpcTerminalDataList.Add(new TypeSpecificTerminalData("default (0 I32)", 2,  -1, true, false, false , false, false, false, false, BuiltinDataType.Int32));
			tpcTerminalDataList.Add(new TypeSpecificTerminalData("offset", 3,  -1, true, false, false , false, false, false, false, BuiltinDataType.Int32));
			tpcTerminalDataList.Add(new TypeSpecificTerminalData("string", 4,  -1, true, false, true , false, false, false, false, BuiltinDataType.String));
			_terminalData = tpcTerminalDataList;
			_primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.String, 78, "Decimal String To Number", StaticResourceId, 5, 3, 2, 4807, 7, 0, false, _terminalData, true, false, false);
		}

		/// <summary>
		/// Output, Output, Input, Input, Input; changing this order would misalign every terminal
		/// property after the change.
		/// </summary>
		private DecimalStringToNumberPrimitive(Diagram diagram)
			:base(diagram)
		{
			CreateTerminal(Direction.Output);
			CreateTerminal(Direction.Output);
			CreateTerminal(Direction.Input);
			CreateTerminal(Direction.Input);
			CreateTerminal(Direction.Input);
		}

		/// <summary>
		/// Adds no terminals, so the terminals of a copy come from the base copy constructor.
		/// </summary>
		private DecimalStringToNumberPrimitive(Diagram newParentDiagram, DecimalStringToNumberPrimitive nodeToCopy, NodeCopyInfo copyInfo)
			:base(newParentDiagram, nodeToCopy, copyInfo)
		{
		}


		public static DecimalStringToNumberPrimitive Create(Diagram diagram)
		{
			return new DecimalStringToNumberPrimitive(diagram);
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
			// Accepts 0 to 4; for example, 5 fails the check, because the list holds five entries.
			Verifier.Verify(index, index < 5 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
			return _terminalData[index];
		}

		public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
		{
			return GetStaticTypeSpecificTerminalData(index);
		}

		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// The parent must be a Diagram, or this cast throws.
			DecimalStringToNumberPrimitive copy = new DecimalStringToNumberPrimitive((Diagram)newParentNode, this, copyInfo);
			return copy;
		}

		public Terminal NumberTerminal
		{
			get
			{
				// First output, position 0.
				return Terminals[0];
			}
		}
		public Terminal OffsetPastNumberTerminal
		{
			get
			{
				// Second output, position 1.
				return Terminals[1];
			}
		}
		public Terminal DefaultTerminal
		{
			get
			{
				// First input, position 2.
				return Terminals[2];
			}
		}
		public Terminal OffsetTerminal
		{
			get
			{
				// Position 3, the second input.
				return Terminals[3];
			}
		}
		public Terminal StringTerminal
		{
			get
			{
				// Position 4, the last input created.
				return Terminals[4];
			}
		}
	}
}
