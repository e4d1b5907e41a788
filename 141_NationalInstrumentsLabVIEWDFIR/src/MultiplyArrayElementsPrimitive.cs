/*
 * Defines the multiply-array-elements primitive as a diagram node with one Double output, product.
 * Its single input is a one-dimensional Double array named numeric array, and it uses the array
 * procedure. A static constructor builds the two terminal descriptors and the primitive descriptor
 * once, and all instances share them. The diagram constructor creates the output before the input,
 * matching descriptor order. ProductTerminal and NumericArrayTerminal read Terminals at 0 and 1
 * accordingly.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
	public class MultiplyArrayElementsPrimitive : Primitive
	{
		#region Constants

		/// <summary>
		/// Given to the primitive descriptor and returned by ResourceId, so both report the same
		/// id.
		/// </summary>
		public const Int32 StaticResourceId = 1904;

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
        /// Runs once before the type is first used. _terminalData is filled before the descriptor
        /// that takes it as an argument.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
		static MultiplyArrayElementsPrimitive()
		{
			List<TypeSpecificTerminalData> list2 = new List<TypeSpecificTerminalData>();
			list2.Add(new TypeSpecificTerminalData("product", 0, -1, false, true, false, false, false, false, false, BuiltinDataType.Double));
			list2.Add(new TypeSpecificTerminalData("numeric array", 1, -1, true, false, true, false, false, false, false, BuiltinDataType.DoubleArray1D));
			_terminalData = list2;
			TypeSpecificPrimitiveData data1 = new TypeSpecificPrimitiveData(PrimitiveProc.Array, 6, "Multiply Array Elements", StaticResourceId, 2, 1, 1, 4801, 1, 0, false, _terminalData, true, false, false);
			_primitiveData = data1;
		}

        /// <summary>
        /// Only Create can call this constructor. The output is created first and the input second,
        /// for descriptor indexes 0 and 1.
        /// </summary>
        private MultiplyArrayElementsPrimitive(Diagram diagram)
            : base(diagram)
        {
			CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Adds no terminals and copies no fields of its own.
        /// </summary>
        private MultiplyArrayElementsPrimitive(Diagram newParentDiagram, MultiplyArrayElementsPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        public static MultiplyArrayElementsPrimitive Create(Diagram diagram)
        {
            return new MultiplyArrayElementsPrimitive(diagram);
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
			// Only 0 and 1 pass. For example, 2 or -1 is rejected by Verifier before the list
			// indexer runs.
			Verifier.Verify(index, (index < 2) && (index >= 0), ExceptionGenerator.ArgumentOutOfRange, "index");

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
			// Throws InvalidCastException from the cast when the new parent is not a Diagram.
			MultiplyArrayElementsPrimitive primitive = new MultiplyArrayElementsPrimitive((Diagram)newParentNode, this, copyInfo);
			return primitive;
		}

		#endregion

		#endregion

		#region Properties

		#region Public Properties

		public Terminal ProductTerminal
		{
			get
			{
				return Terminals[0];
			}
		}

		/// <summary>
		/// The array input is the second terminal created, so it is index 1.
		/// </summary>
		public Terminal NumericArrayTerminal
		{
			get
			{
				return Terminals[1];
			}
		}
		#endregion

		#endregion

		#endregion
	}
}
