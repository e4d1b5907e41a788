/*
 * Defines the logarithm-base-x primitive as a diagram node with Double inputs x and y and one
 * Double output logx(y), built on the n-ary math procedure. A static constructor builds three
 * terminal descriptors and one primitive descriptor once, and all instances share them. The
 * diagram constructor creates one output and then two inputs, in the same order as the descriptor
 * list. The accessors LogxOfYTerminal, XTerminal and YTerminal read Terminals at 0, 1 and 2 on
 * that assumption.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
	public class LogarithmBaseXPrimitive : Primitive
	{

		#region Constants

		/// <summary>
		/// Given to the primitive descriptor and returned by ResourceId, so the two stay equal.
		/// </summary>
		public const Int32 StaticResourceId = 1224;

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
        /// Executes once per type before first use. The descriptor is built after _terminalData is
        /// assigned because it takes that list as an argument.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
		static LogarithmBaseXPrimitive()
		{
			List<TypeSpecificTerminalData> list2 = new List<TypeSpecificTerminalData>();
			list2.Add(new TypeSpecificTerminalData("logx(y)", 0, -1, false, true, false, false, false, false, false, BuiltinDataType.Double));
			list2.Add( new TypeSpecificTerminalData("x", 1, -1, true, false, true, false, false, false, false, BuiltinDataType.Double));
			list2.Add( new TypeSpecificTerminalData("y", 2, -1, true, false, true, false, false, false, false, BuiltinDataType.Double));
			_terminalData = list2;
			TypeSpecificPrimitiveData data1 = new TypeSpecificPrimitiveData(PrimitiveProc.NaryMathAndLogic, 5, "Logarithm Base X", StaticResourceId, 3, 2, 1, 4802, 2, 0, false, _terminalData, true, false, true);
			_primitiveData = data1;
		}

        /// <summary>
        /// The single output comes first, then x, then y, lining up with descriptor indexes 0, 1
        /// and 2. Reordering these calls would make the accessors and descriptors point at the
        /// wrong terminals.
        /// </summary>
        private LogarithmBaseXPrimitive(Diagram diagram)
            : base(diagram)
        {
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Adds no terminals and copies no state of its own beyond what the base constructor
        /// receives.
        /// </summary>
        private LogarithmBaseXPrimitive(Diagram newParentDiagram, LogarithmBaseXPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        public static LogarithmBaseXPrimitive Create(Diagram diagram)
        {
            return new LogarithmBaseXPrimitive(diagram);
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
			// Accepts 0 to 2, one for each of the three descriptors. An index of 3 fails the check
			// before _terminalData is read.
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
			// Throws InvalidCastException from the cast when newParentNode is not a Diagram.
			LogarithmBaseXPrimitive primitive = new LogarithmBaseXPrimitive((Diagram)newParentNode, this, copyInfo);
			return primitive;
		}

		#endregion

		#endregion

		#region Properties

		#region Public Properties
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Logx", Justification = "TODO")]
		public Terminal LogxOfYTerminal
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

		/// <summary>
		/// y is the second input and the third terminal created, hence index 2.
		/// </summary>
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
