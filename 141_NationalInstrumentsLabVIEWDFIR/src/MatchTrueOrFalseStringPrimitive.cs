/*
 * Defines the match-true/false-string primitive as a diagram node. Its two outputs are a Boolean
 * selection and an output string. Its three String inputs are a false string, a true string and a
 * string. A static constructor builds five terminal descriptors and one primitive descriptor once,
 * and all instances share them. The diagram constructor creates the two outputs and then the three
 * inputs, in descriptor order. The five accessors read Terminals at 0 to 4 in that order.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
	public class MatchTrueOrFalseStringPrimitive : Primitive
	{
		#region Constants

		/// <summary>
		/// Fed into the primitive descriptor and returned by ResourceId, keeping both the same.
		/// </summary>
		public const Int32 StaticResourceId = 1533;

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
        /// Runs once before the type is first used. Selection is the only Boolean terminal, and the
        /// other four are String.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
		static MatchTrueOrFalseStringPrimitive()
		{
			List<TypeSpecificTerminalData> list2 = new List<TypeSpecificTerminalData>();
			list2.Add(new TypeSpecificTerminalData("selection", 0, -1, false, true, false, false, false, false, false, BuiltinDataType.Boolean));
			list2.Add(new TypeSpecificTerminalData("output string", 1, -1, false, true, false, false, false, false, false, BuiltinDataType.String));
			list2.Add(new TypeSpecificTerminalData("false string", 2, -1, true, false, true, false, false, false, false, BuiltinDataType.String));
			list2.Add(new TypeSpecificTerminalData("true string", 3, -1, true, false, true, false, false, false, false, BuiltinDataType.String));
			list2.Add(new TypeSpecificTerminalData("string", 4, -1, true, false, true, false, false, false, false, BuiltinDataType.String));
			_terminalData = list2;
			// Takes the finished _terminalData list, so it must be built after the list is filled.
			TypeSpecificPrimitiveData data1 = new TypeSpecificPrimitiveData(PrimitiveProc.String, 31, "Match True/False String", StaticResourceId, 5, 3, 2, 4807, 7, 0, false, _terminalData, true, false, false);
			_primitiveData = data1;
		}

        /// <summary>
        /// Private by default, so nodes come from Create. Outputs are created first and inputs
        /// after: selection is 0 and output string is 1, then false string 2, true string 3 and
        /// string 4.
        /// </summary>
        MatchTrueOrFalseStringPrimitive(Diagram diagram)
            : base(diagram)
        {
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Calls CreateTerminal nowhere and copies no fields of its own.
        /// </summary>
        private MatchTrueOrFalseStringPrimitive(Diagram newParentDiagram, MatchTrueOrFalseStringPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        public static MatchTrueOrFalseStringPrimitive Create(Diagram diagram)
        {
            return new MatchTrueOrFalseStringPrimitive(diagram);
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
			// Only 0 to 4 pass. An index of 5 or -1 is stopped by Verifier before the list is
			// read.
			Verifier.Verify(index, (index < 5) && (index >= 0), ExceptionGenerator.ArgumentOutOfRange, "index");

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
			// Throws InvalidCastException from the cast for a parent that is not a Diagram.
			MatchTrueOrFalseStringPrimitive primitive = new MatchTrueOrFalseStringPrimitive((Diagram)newParentNode, this, copyInfo);
			return primitive;
		}

		#endregion

		#endregion

		#region Properties

		#region Public Properties

		public Terminal SelectionTerminal
		{
			get
			{
				return Terminals[0];
			}
		}

		public Terminal OutputStringTerminal
		{
			get
			{
				return Terminals[1];
			}
		}

		/// <summary>
		/// The false string is the first input created, third overall, so it is index 2.
		/// </summary>
		public Terminal FalseStringTerminal
		{
			get
			{
				return Terminals[2];
			}
		}

		public Terminal TrueStringTerminal
		{
			get
			{
				return Terminals[3];
			}
		}

		/// <summary>
		/// The plain string input is created last and so sits at index 4.
		/// </summary>
		public Terminal StringTerminal
		{
			get
			{
				return Terminals[4];
			}
		}
		#endregion

		#endregion

		#endregion

	}
}
