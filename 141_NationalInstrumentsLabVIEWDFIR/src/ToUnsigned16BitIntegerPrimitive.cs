using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
	/// <summary>
	/// DFIR node for Converts a number to an &lt;em&gt;unsigned&lt;/em&gt; 16-bit integer.
	/// </summary>
	public class ToUnsigned16BitIntegerPrimitive : Primitive
	{
		/// <summary>
		/// The static resource that is displayed by this node.
		/// </summary>
		public const int StaticResourceId = 1144;

		/// <summary>
		/// Shared by every instance of this node type. The static constructor sets it once, and it
		/// is never reassigned afterwards.
		/// </summary>
		private static TypeSpecificPrimitiveData _primitiveData;
		private static List<TypeSpecificTerminalData> _terminalData;

		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
		static ToUnsigned16BitIntegerPrimitive() 
		{
			// Entries are added in terminal index order: the output at 0, then the input at 1. The
			// instance constructor and the terminal properties rely on that same order.
			var terminalData = new List<TypeSpecificTerminalData>();
			terminalData.Add(new TypeSpecificTerminalData("unsigned 16bit integer", 0, -1, false, true, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.UInt16));
			terminalData.Add(new TypeSpecificTerminalData("number", 1, -1, true, false, true, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Double));
			// This must be assigned before the primitive data is built, because the next line
			// passes _terminalData into it.
			_terminalData = terminalData;
			_primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.UnaryMathAndLogic, 40, "To Unsigned 16-bit Integer", StaticResourceId, 2, 1, 1, 4837, 1, 0, false, _terminalData, true, false, false);
		}

		#region Constructors and Fabricators

		private ToUnsigned16BitIntegerPrimitive(Diagram diagram) : base(diagram)
		{
			// The output is created first so it lands at Terminals[0], matching entry 0 of
			// _terminalData. Swapping these two calls would pair each terminal with the other's
			// type data.
			CreateTerminal(Direction.Output);
			CreateTerminal(Direction.Input);
		}

		/// <summary>
		/// No terminals are created here; the base copy constructor builds the copy from nodeToCopy
		/// and copyInfo.
		/// </summary>
		private ToUnsigned16BitIntegerPrimitive(Diagram newParentDiagram, ToUnsigned16BitIntegerPrimitive nodeToCopy, NodeCopyInfo copyInfo) :
			base(newParentDiagram, nodeToCopy, copyInfo)
		{
		}

		/// <summary>
		/// Creates a ToUnsigned16BitIntegerPrimitive within the specified diagram.
		/// </summary>
		/// <param name="diagram">The diagram in which to create the node.</param>
		/// <returns>The created node.</returns>
		public static ToUnsigned16BitIntegerPrimitive Create(Diagram diagram)
		{
			return new ToUnsigned16BitIntegerPrimitive(diagram);
		}

		#endregion

		#region Static / Virtual members

		/// <summary>
		/// The static resource that is displayed by this node.
		/// </summary>
		public override int ResourceId
		{
			get
			{
				return StaticResourceId;
			}
		}

		/// <summary>
		/// TypeSpecificPrimitiveData for this type of node.
		/// </summary>
		public static TypeSpecificPrimitiveData StaticTypeSpecificData
		{
			get
			{
				return _primitiveData;
			}
		}

		/// <summary>
		/// The TypeSpecificPrimitiveData for this node.
		/// </summary>
		public override TypeSpecificPrimitiveData TypeSpecificData
		{
			get
			{
				return StaticTypeSpecificData;
			}
		}

		/// <summary>
		/// Gets TypeSpecificTerminalData for this node at the specified index based on the kind of Node without instantiating the node.
		/// </summary>
		/// <param name="index">The index of the Terminal.</param>
		/// <returns>The TypeSpecificTerminalData on the requested terminal.</returns>
		public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
		{
			// Only indices 0 and 1 exist, because this node has exactly two terminals. Any other
			// index fails the check before the list is read.
			Verifier.Verify(index, index < 2 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
			return _terminalData[index];
		}

		///<inheritdoc />
		public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
		{
			return GetStaticTypeSpecificTerminalData(index);
		}

		#endregion

		/// <inheritdoc />
		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// The cast throws InvalidCastException if newParentNode is not a Diagram, so a copy
			// can only be placed directly into a diagram.
			var newNode = new ToUnsigned16BitIntegerPrimitive((Diagram)newParentNode, this, copyInfo);
			return newNode;
		}

	    #region Terminals

        /// <summary>
        /// The unsigned 16bit integer Terminal of this Node. Output, Not Required.
        /// </summary>
        public Terminal UnsignedSixteenBitIntegerTerminal
        {
            get
            {
                // Index 0 is the UInt16 output, matching the first CreateTerminal call and entry 0
                // of _terminalData.
                return Terminals[0];
            }
        }

        /// <summary>
        /// The number Terminal of this Node. Input, Required.
        /// </summary>
        public Terminal NumberTerminal
        {
            get
            {
                // Index 1 is the required input, matching the second CreateTerminal call and entry
                // 1 of _terminalData.
                return Terminals[1];
            }
        }
        #endregion

    }
}
