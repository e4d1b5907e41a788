/*
 * Defines the logical shift primitive as a diagram node with an Int32 input x, an SByte input y
 * and an Int32 output named x << y. The static constructor fills the terminal descriptors and the
 * primitive descriptor once, and every instance returns them through TypeSpecificData and
 * GetTypeSpecificTerminalData. The diagram constructor creates the output first and then the two
 * inputs, matching descriptor order. The terminal accessors index Terminals by that order.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
	public class LogicalShiftPrimitive : Primitive
	{
		#region Constants

		/// <summary>
		/// Shared by the primitive descriptor and the ResourceId override so both give the same id.
		/// </summary>
		public const Int32 StaticResourceId = 1081;

		#endregion

		#region Fields and Properties

		#region Static Fields

		private static TypeSpecificPrimitiveData _primitiveData;

		private static List<TypeSpecificTerminalData> _terminalData;
	
		#endregion

		#endregion

		#region Constructor

		#region Static Constructor

        /// <summary>
        /// Runs once before first use. The shift amount y is described as SByte while x and the
        /// result are Int32.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
		static LogicalShiftPrimitive()
		{
			List<TypeSpecificTerminalData> list2 = new List<TypeSpecificTerminalData>();
			list2.Add(new TypeSpecificTerminalData("x << y", 0, -1, false, true, false, false, false, false, false, BuiltinDataType.Int32));
			list2.Add(new TypeSpecificTerminalData("x", 1, -1, true, false, true, false, false, false, false, BuiltinDataType.Int32));
			list2.Add(new TypeSpecificTerminalData("y", 2, -1, true, false, true, false, false, false, false, BuiltinDataType.SByte));
			_terminalData = list2;
			TypeSpecificPrimitiveData data1 = new TypeSpecificPrimitiveData(PrimitiveProc.NaryMathAndLogic, 14, "Logical Shift", StaticResourceId, 3, 2, 1, 4802, 2, 0, false, _terminalData, true, false, false);
			_primitiveData = data1;
		}

        /// <summary>
        /// Private by default, so nodes are made through Create. Creation order, output then x then
        /// y, must match descriptor indexes 0, 1 and 2.
        /// </summary>
        LogicalShiftPrimitive(Diagram diagram)
            : base(diagram)
        {
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Creates no terminals and copies no fields itself.
        /// </summary>
        private LogicalShiftPrimitive(Diagram newParentDiagram, LogicalShiftPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        public static LogicalShiftPrimitive Create(Diagram diagram)
        {
            return new LogicalShiftPrimitive(diagram);
        }
		#endregion

		#endregion

		#region Properties

		public override Int32 ResourceId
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

		#region Overrides

		public override TypeSpecificPrimitiveData TypeSpecificData
		{
			get
			{
				return StaticTypeSpecificData;
			}
		}
		#endregion

		#endregion

		#region Methods

		#region Static Methods

		public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(Int32 index)
		{
			// Valid indexes are 0, 1 and 2. For example, 3 is rejected by Verifier rather than
			// reaching the list indexer.
			Verifier.Verify(index, (index < 3) && (index >= 0), ExceptionGenerator.ArgumentOutOfRange, "index");

			return _terminalData[index];
		}
		#endregion

		#region Public Methods

		public override TypeSpecificTerminalData GetTypeSpecificTerminalData(Int32 index)
		{
			return GetStaticTypeSpecificTerminalData(index);
		}

		#region Overrides

		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// The cast to Diagram throws InvalidCastException for any other kind of parent node.
			LogicalShiftPrimitive primitive = new LogicalShiftPrimitive((Diagram)newParentNode, this, copyInfo);
			return primitive;
		}

		#endregion

		#endregion

		#region Properties

		#region Public Properties

		/// <summary>
		/// The result terminal is at index 0 because the constructor creates it first.
		/// </summary>
		public Terminal XLessThanLessThanYTerminal
		{
			get
			{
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

		public Terminal YTerminal
		{
			get
			{
				return Terminals[2];
			}
		}
		#endregion

		#endregion

		#endregion
	}
}
