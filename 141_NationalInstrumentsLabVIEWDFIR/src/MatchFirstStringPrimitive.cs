/*
 * Defines the match-first-string primitive as a diagram node with two outputs, an Int32 index and
 * an output string. Its two inputs are a one-dimensional string array and a string. A static
 * constructor builds four terminal descriptors and one primitive descriptor once, and all
 * instances share them. The diagram constructor creates both outputs before both inputs, in
 * descriptor order. The four accessors read Terminals at fixed positions 0 to 3 on that basis.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
	public class MatchFirstStringPrimitive : Primitive
	{
		#region Constants

		/// <summary>
		/// Given to the primitive descriptor and returned by ResourceId so both carry the same id.
		/// </summary>
		public const Int32 StaticResourceId = 1532;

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
        /// Runs once before the type is first used. The descriptors list index, output string,
        /// string array and string, in that order, and the primitive descriptor is built from that
        /// list.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
		static MatchFirstStringPrimitive()
		{
			List<TypeSpecificTerminalData> list2 = new List<TypeSpecificTerminalData>();
			list2.Add(new TypeSpecificTerminalData("index", 0, -1, false, true, false, false, false, false, false, BuiltinDataType.Int32));
			list2.Add(new TypeSpecificTerminalData("output string", 1, -1, false, true, false, false, false, false, false, BuiltinDataType.String));
			list2.Add(new TypeSpecificTerminalData("string array", 2, -1, true, false, true, false, false, false, false, BuiltinDataType.StringArray1D));
			list2.Add(new TypeSpecificTerminalData("string", 3, -1, true, false, true, false, false, false, false, BuiltinDataType.String));
			_terminalData = list2;
			TypeSpecificPrimitiveData data1 = new TypeSpecificPrimitiveData(PrimitiveProc.String, 30, "Match First String", StaticResourceId, 4, 2, 2, 4805, 5, 0, false, _terminalData, true, false, false);
			_primitiveData = data1;
		}

        /// <summary>
        /// Private by default, so Create is the entry point. The two outputs come first and the two
        /// inputs after, matching descriptor positions 0 and 1 for outputs and 2 and 3 for inputs.
        /// </summary>
        MatchFirstStringPrimitive(Diagram diagram)
            : base(diagram)
        {
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Adds no terminals here and copies no fields of its own.
        /// </summary>
        private MatchFirstStringPrimitive(Diagram newParentDiagram, MatchFirstStringPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        public static MatchFirstStringPrimitive Create(Diagram diagram)
        {
            return new MatchFirstStringPrimitive(diagram);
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
			// Accepts 0 to 3. For example, 4 or -1 is rejected by Verifier before the list lookup.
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
			// Throws InvalidCastException from the cast if the new parent is not a Diagram.
			MatchFirstStringPrimitive primitive = new MatchFirstStringPrimitive((Diagram)newParentNode, this, copyInfo);
			return primitive;
		}

		#endregion

		#endregion

		#region Properties

		#region Public Properties

		public Terminal IndexTerminal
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
		/// The string array is the first input created, third overall, hence index 2.
		/// </summary>
		public Terminal StringArrayTerminal
		{
			get
			{
				return Terminals[2];
			}
		}

		public Terminal StringTerminal
		{
			get
			{
				return Terminals[3];
			}
		}
		#endregion

		#endregion

		#endregion

	}
}
