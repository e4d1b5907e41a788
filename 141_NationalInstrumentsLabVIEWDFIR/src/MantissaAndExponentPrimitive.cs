/*
 * Defines the mantissa-and-exponent primitive as a diagram node with one Double input, number, and
 * two Double outputs, mantissa and exponent. A static constructor builds the three terminal
 * descriptors and the primitive descriptor once, and all instances share them. Here the input
 * comes first, so the constructor creates the input before both outputs. The accessors read
 * Terminals at 0, 1 and 2 in that order.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
	public class MantissaAndExponentPrimitive : Primitive
	{
		#region Constants

		/// <summary>
		/// Fed into the primitive descriptor and returned by ResourceId, keeping the two
		/// consistent.
		/// </summary>
		public const Int32 StaticResourceId = 1150;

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
        /// Runs once per type before first use. The descriptor takes the finished _terminalData
        /// list, so the list must be filled first.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
		static MantissaAndExponentPrimitive()
		{
			List<TypeSpecificTerminalData> list2 = new List<TypeSpecificTerminalData>();
			list2.Add(new TypeSpecificTerminalData("number", 0, -1, true, false, true, false, false, false, false, BuiltinDataType.Double));
			list2.Add(new TypeSpecificTerminalData("mantissa", 1, -1, false, true, false, false, false, false, false, BuiltinDataType.Double));
			list2.Add(new TypeSpecificTerminalData("exponent", 2, -1, false, true, false, false, false, false, false, BuiltinDataType.Double));
			_terminalData = list2;
			TypeSpecificPrimitiveData data1 = new TypeSpecificPrimitiveData(PrimitiveProc.UnaryMathAndLogic, 51, "Mantissa & Exponent", StaticResourceId, 3, 1, 2, 4802, 2, 2, false, _terminalData, true, false, false);
			_primitiveData = data1;
		}

        /// <summary>
        /// Private by default, so new nodes come only from Create. The input is created first and
        /// the two outputs after it, matching descriptor indexes 0 for number, 1 for mantissa and 2
        /// for exponent.
        /// </summary>
        MantissaAndExponentPrimitive(Diagram diagram)
            : base(diagram)
        {
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Output);
        }

        /// <summary>
        /// Unlike the diagram constructor, this one creates no terminals and copies nothing itself.
        /// </summary>
        private MantissaAndExponentPrimitive(Diagram newParentDiagram, MantissaAndExponentPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        public static MantissaAndExponentPrimitive Create(Diagram diagram)
        {
            return new MantissaAndExponentPrimitive(diagram);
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
			// Only 0, 1 and 2 pass, one for each descriptor. A call with 3 is stopped by Verifier
			// before _terminalData is indexed.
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
			// The cast throws InvalidCastException if newParentNode is not a Diagram.
			MantissaAndExponentPrimitive primitive = new MantissaAndExponentPrimitive((Diagram)newParentNode, this, copyInfo);
			return primitive;
		}

		#endregion

		#endregion

		#region Properties

		#region Public Properties

		public Terminal NumberTerminal
		{
			get
			{
				return Terminals[0];
			}
		}

		public Terminal MantissaTerminal
		{
			get
			{
				return Terminals[1];
			}
		}

		/// <summary>
		/// The exponent is the second output created, so it sits at index 2.
		/// </summary>
		public Terminal ExponentTerminal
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
