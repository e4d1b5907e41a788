/*
 * Defines the match pattern primitive as a diagram node. Its three inputs are a string, a regular
 * expression and an Int32 offset. Its four outputs are the before, match and after substrings and
 * an Int32 offset past the match. A static constructor builds seven terminal descriptors and one
 * primitive descriptor once for the type, and every instance shares them. The diagram constructor
 * creates all inputs and then all outputs in descriptor order. The seven accessors read Terminals
 * at 0 to 6 on that assumption.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
	public class MatchPatternPrimitive : Primitive
	{
		#region Constants

		/// <summary>
		/// Passed into the primitive descriptor and returned by ResourceId, so both agree.
		/// </summary>
		public const Int32 StaticResourceId = 1535;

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
        /// Runs once before first use and fills _terminalData before the descriptor that takes it.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
		static MatchPatternPrimitive()
		{
			List<TypeSpecificTerminalData> list2 = new List<TypeSpecificTerminalData>();
			list2.Add(new TypeSpecificTerminalData("string", 0, -1, true, false, true, false, false, false, false, BuiltinDataType.String));
			list2.Add(new TypeSpecificTerminalData("regular expression", 1, -1, true, false, true, false, false, false, false, BuiltinDataType.String));
			// The offset entry carries a different pair of flags from the other two inputs: true,
			// true, false against true, false, true.
			list2.Add(new TypeSpecificTerminalData("offset (0)", 2, -1, true, true, false, false, false, false, false, BuiltinDataType.Int32));
			list2.Add(new TypeSpecificTerminalData("before substring", 3, -1, false, true, false, false, false, false, false, BuiltinDataType.String));
			list2.Add(new TypeSpecificTerminalData("match substring", 4, -1, false, true, false, false, false, false, false, BuiltinDataType.String));
			list2.Add(new TypeSpecificTerminalData("after substring", 5, -1, false, true, false, false, false, false, false, BuiltinDataType.String));
			list2.Add(new TypeSpecificTerminalData("offset past match", 6, -1, false, true, false, false, false, false, false, BuiltinDataType.Int32));
			_terminalData = list2;
			// Built from the completed seven-entry list; reordering the list entries would change
			// which descriptor each index returns.
			TypeSpecificPrimitiveData data1 = new TypeSpecificPrimitiveData(PrimitiveProc.String, 35, "Match Pattern", StaticResourceId, 7, 3, 4, 4811, 11, 2, false, _terminalData, true, false, false);
			_primitiveData = data1;
		}

        /// <summary>
        /// Private by default, so new nodes come from Create. Three inputs are created and then
        /// four outputs, matching descriptor indexes 0 to 2 for inputs and 3 to 6 for outputs.
        /// </summary>
        MatchPatternPrimitive(Diagram diagram)
            : base(diagram)
        {
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Output);
        }

        /// <summary>
        /// Creates no terminals and copies no state of its own.
        /// </summary>
        private MatchPatternPrimitive(Diagram newParentDiagram, MatchPatternPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        public static MatchPatternPrimitive Create(Diagram diagram)
        {
            return new MatchPatternPrimitive(diagram);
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
			// Valid indexes run from 0 to 6. For example, 7 fails the check before _terminalData
			// is indexed.
			Verifier.Verify(index, (index < 7) && (index >= 0), ExceptionGenerator.ArgumentOutOfRange, "index");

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
			// The cast throws InvalidCastException when newParentNode is not a Diagram.
			MatchPatternPrimitive primitive = new MatchPatternPrimitive((Diagram)newParentNode, this, copyInfo);
			return primitive;
		}

		#endregion

		#endregion

		#region Properties

		#region Public Properties

		public Terminal StringTerminal
		{
			get
			{
				return Terminals[0];
			}
		}

		public Terminal RegularExpressionTerminal
		{
			get
			{
				return Terminals[1];
			}
		}

		/// <summary>
		/// The offset is the third input created, so it is index 2.
		/// </summary>
		public Terminal OffsetTerminal
		{
			get
			{
				return Terminals[2];
			}
		}

		public Terminal BeforeSubstringTerminal
		{
			get
			{
				return Terminals[3];
			}
		}

		public Terminal MatchSubstringTerminal
		{
			get
			{
				return Terminals[4];
			}
		}

		public Terminal AfterSubstringTerminal
		{
			get
			{
				return Terminals[5];
			}
		}

		/// <summary>
		/// This last terminal, the fourth output, sits at index 6.
		/// </summary>
		public Terminal OffsetPastMatchTerminal
		{
			get
			{
				return Terminals[6];
			}
		}
		#endregion

		#endregion

		#endregion

	}
}
