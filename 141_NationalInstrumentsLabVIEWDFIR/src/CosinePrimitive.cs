/*
 * Defines the Cosine diagram node, which has one double input x and one double output cos(x). One
 * terminal list and one primitive description are built in the static constructor and shared by
 * every instance. Create adds the output first and then the input, in the same order as the list,
 * so CosOfXTerminal is Terminals[0] and XTerminal is Terminals[1].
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
	public class CosinePrimitive : Primitive
	{
		/// <summary>
		/// Used by ResourceId and passed into the shared description, so the two cannot drift
		/// apart.
		/// </summary>
		public const int StaticResourceId = 1201;
		private static TypeSpecificPrimitiveData _primitiveData;
		private static List<TypeSpecificTerminalData> _terminalData;
		
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification="TODO")]
		static CosinePrimitive()
		{
			List<TypeSpecificTerminalData> tpcTerminalDataList = new List<TypeSpecificTerminalData>();
			// Index 0 is the cos(x) output and index 1 the x input; the constructor creates
			// terminals in this same order.
			tpcTerminalDataList.Add(new TypeSpecificTerminalData("cos(x)", 0,  -1, false, true, false , false, false, false, false, BuiltinDataType.Double));
			tpcTerminalDataList.Add(new TypeSpecificTerminalData("x"     , 1,  -1, true, false, true , false, false, false, false, BuiltinDataType.Double));
			_terminalData = tpcTerminalDataList;
			_primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.UnaryMathAndLogic, 11, "Cosine", StaticResourceId, 2, 1, 1, 4801, 1, 0, false, _terminalData, true, false, true);
		}

		/// <summary>
		/// Output before Input, so each created terminal's position matches its list entry.
		/// </summary>
		private CosinePrimitive(Diagram diagram)
			:base(diagram)
		{
			CreateTerminal(Direction.Output);
			CreateTerminal(Direction.Input);
		}

		/// <summary>
		/// Adds nothing beyond the base copy, so a copy's terminal order is whatever the base copy
		/// constructor produces.
		/// </summary>
		private CosinePrimitive(Diagram newParentDiagram, CosinePrimitive nodeToCopy, NodeCopyInfo copyInfo)
			:base(newParentDiagram, nodeToCopy, copyInfo)
		{
		}


		public static CosinePrimitive Create(Diagram diagram)
		{
			return new CosinePrimitive(diagram);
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
			// Valid indexes are 0 and 1; anything else fails before the list is indexed.
			Verifier.Verify(index, index < 2 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
			return _terminalData[index];
		}

		public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
		{
			return GetStaticTypeSpecificTerminalData(index);
		}

		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// The parent must be a Diagram, or the cast throws.
			CosinePrimitive copy = new CosinePrimitive((Diagram)newParentNode, this, copyInfo);
			return copy;
		}

		public Terminal CosOfXTerminal
		{
			get
			{
				// The output, created first in the constructor.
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
