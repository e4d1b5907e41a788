/*
 * Defines the base-2 logarithm primitive as a diagram node with one Double input x and one Double
 * output log2(x). A static constructor builds the terminal descriptors and the primitive
 * descriptor once for the type, and every instance hands back those same objects. The diagram
 * constructor creates the terminals in descriptor order, output first and input second. The named
 * terminal accessors read Terminals by those same positions, so the three orderings must stay in
 * step.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
	public class LogarithmBase2Primitive : Primitive
	{
		#region Constants

		/// <summary>
		/// Passed into the primitive descriptor and also returned by ResourceId, so both report the
		/// same id.
		/// </summary>
		public const Int32 StaticResourceId = 1225;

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
        /// Runs once before the type is first used, so all instances share one list and one
        /// descriptor. The list is filled first because the descriptor constructor takes
        /// _terminalData as an argument.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]		
		static LogarithmBase2Primitive()
		{
			List<TypeSpecificTerminalData> list2 = new List<TypeSpecificTerminalData>();
			list2.Add(new TypeSpecificTerminalData("log2(x)", 0, -1, false, true, false, false, false, false, false, BuiltinDataType.Double));
			list2.Add(new TypeSpecificTerminalData("x", 1, -1, true, false, true, false, false, false, false, BuiltinDataType.Double));
			_terminalData = list2;
			TypeSpecificPrimitiveData data1 = new TypeSpecificPrimitiveData(PrimitiveProc.UnaryMathAndLogic, 28, "Logarithm Base 2", StaticResourceId, 2, 1, 1, 4801, 1, 0, false, _terminalData, true, false, true);
			_primitiveData = data1;
		}

        /// <summary>
        /// Has no access modifier, so it is private and Create is the only way to build a new node.
        /// The output is created before the input to match descriptor indexes 0 and 1.
        /// </summary>
        LogarithmBase2Primitive(Diagram diagram)
            : base(diagram)
        {
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Calls CreateTerminal nowhere and copies no field of its own.
        /// </summary>
        private LogarithmBase2Primitive(Diagram newParentDiagram, LogarithmBase2Primitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        public static LogarithmBase2Primitive Create(Diagram diagram)
        {
            return new LogarithmBase2Primitive(diagram);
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
			// Only 0 and 1 pass, one for each descriptor. For example, 2 or -1 is rejected by
			// Verifier before the list is indexed.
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
			// The explicit cast throws InvalidCastException if the new parent is not a Diagram.
			LogarithmBase2Primitive primitive = new LogarithmBase2Primitive((Diagram)newParentNode, this, copyInfo);
			return primitive;
		}

		#endregion

		#endregion

		#region Properties

		#region Public Properties

		public Terminal Log2OfXTerminal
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
		#endregion

		#endregion

		#endregion
	}
}
