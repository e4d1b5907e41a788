/*
 * Defines the max-and-min primitive as a comparison node with Double inputs x and y and Double
 * outputs min and max. It also carries a CompareAggregates flag that it exposes through
 * IHasCompareAggregatesProperty. A static constructor builds four terminal descriptors and one
 * primitive descriptor once for the type. The diagram constructor clears the flag and creates both
 * outputs before both inputs, matching descriptor order. The copy constructor carries the flag
 * over from the source node.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
	public class MaxAndMinPrimitive : Primitive,IHasCompareAggregatesProperty
	{
		#region Constants

		/// <summary>
		/// Passed into the primitive descriptor and returned by ResourceId so both give the same
		/// id.
		/// </summary>
		public const Int32 StaticResourceId = 1108;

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
        /// Runs once before first use. Note that y comes before x in the descriptor list, at
        /// indexes 2 and 3.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
		static MaxAndMinPrimitive()
		{
			List<TypeSpecificTerminalData> list2 = new List<TypeSpecificTerminalData>();
			list2.Add(new TypeSpecificTerminalData("min(x,y)", 0, -1, false, true, false, false, false, false, false, BuiltinDataType.Double));
			list2.Add(new TypeSpecificTerminalData("max(x,y)", 1, -1, false, true, false, false, false, false, false, BuiltinDataType.Double));
			list2.Add(new TypeSpecificTerminalData("y", 2, -1, true, false, true, false, false, false, false, BuiltinDataType.Double));
			list2.Add(new TypeSpecificTerminalData("x", 3, -1, true, false, true, false, false, false, false, BuiltinDataType.Double));
			_terminalData = list2;
			TypeSpecificPrimitiveData data1 = new TypeSpecificPrimitiveData(PrimitiveProc.Comparison, 37, "Max & Min", StaticResourceId, 4, 2, 2, 4805, 5, 0, false, _terminalData, true, false, false);
			_primitiveData = data1;
		}

        private MaxAndMinPrimitive(Diagram diagram)
            : base(diagram)
        {
            // Sets the flag explicitly for every new node before its terminals are created.
            CompareAggregates = false;
			// Min and max are created first, then y and then x, matching descriptor indexes 0 to
			// 3.
			CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
        }

        private MaxAndMinPrimitive(Diagram newParentDiagram, MaxAndMinPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            // Preserves the source node's comparison setting; without this line a copy would keep
            // the default of false.
            CompareAggregates = nodeToCopy.CompareAggregates;
        }

        public static MaxAndMinPrimitive Create(Diagram diagram)
        {
            return new MaxAndMinPrimitive(diagram);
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
			// Valid indexes are 0 to 3. For example, 4 is rejected by Verifier before
			// _terminalData is indexed.
			Verifier.Verify(index, (index < 4) && (index >= 0), ExceptionGenerator.ArgumentOutOfRange, "index");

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
			// The cast throws InvalidCastException if newParentNode is not a Diagram.
			MaxAndMinPrimitive primitive = new MaxAndMinPrimitive((Diagram)newParentNode, this, copyInfo);
			return primitive;
		}

		#endregion

		#endregion

		#region Properties

		#region Public Properties

		/// <summary>
		/// A plain settable flag. This class sets it only in its two constructors.
		/// </summary>
		public bool CompareAggregates { get; set; }

		public Terminal MinTerminal
		{
			get
			{
				return Terminals[0];
			}
		}

		public Terminal MaxTerminal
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

		public Terminal XTerminal
		{
			get
			{
				// x is the last terminal created, so it is index 3 and follows y.
				return Terminals[3];
			}
		}
		#endregion

		#endregion

		#endregion

	}
}
