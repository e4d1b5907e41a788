#pragma warning disable 1591

namespace NationalInstruments.LabVIEW.DFIR
{
	/// <summary>
	/// Represents the Hexadecimal String To Number node (aka PrimID 1185).
	/// </summary>
	public class HexadecimalStringToNumberPrimitive : Primitive
	{
		/// <summary>
		/// The resource ID for this node.
		/// </summary>
		public const int StaticResourceId = 1185;
		
		/// <summary>
		/// Shared static data, set once before the type is first used.
		/// </summary>
		private static TypeSpecificPrimitiveData _primitiveData;
		/// <summary>
		/// Entry i describes Terminals[i]. Keep its order in step with the constructor.
		/// </summary>
		private static System.Collections.Generic.List<NationalInstruments.LabVIEW.DFIR.TypeSpecificTerminalData> _terminalData;
		
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification="TODO")]
		static HexadecimalStringToNumberPrimitive()
		{
        	var terminalData = new System.Collections.Generic.List<NationalInstruments.LabVIEW.DFIR.TypeSpecificTerminalData>();
        	// This output is declared Int32, unlike the Double "number" output of Fract/Exp String
        	// To Number.
        	terminalData.Add(new NationalInstruments.LabVIEW.DFIR.TypeSpecificTerminalData("number", 0, -1, false, true, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Int32));
			terminalData.Add(new NationalInstruments.LabVIEW.DFIR.TypeSpecificTerminalData("offset past number", 1, -1, false, false, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Int32));
			// The name says U32, but the declared default type is Int32. The type in the last
			// argument is what the entry records.
			terminalData.Add(new NationalInstruments.LabVIEW.DFIR.TypeSpecificTerminalData("default (0 U32)", 2, -1, true, false, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Int32));
			terminalData.Add(new NationalInstruments.LabVIEW.DFIR.TypeSpecificTerminalData("offset", 3, -1, true, false, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Int32));
			// As in the decimal parser, "string" is the only terminal with true in the sixth
			// argument.
			terminalData.Add(new NationalInstruments.LabVIEW.DFIR.TypeSpecificTerminalData("string", 4, -1, true, false, true, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.String));
        	_terminalData = terminalData;
        	
			// The 5, 3 and 2 equal the terminal, input and output counts. Change them, and the
			// bound of 5, together with the list.
			_primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.String, 79, "Hexadecimal String To Number", StaticResourceId, 5, 3, 2, 4807,
                7, 0, false, _terminalData, true, false, false);
		}
       
		/// <summary>
		/// Two outputs, then three inputs, matching indices 0 to 4.
		/// </summary>
		private  HexadecimalStringToNumberPrimitive(Diagram diagram)
            : base(diagram)
        {
            // Add output terminal for this node.
			CreateTerminal(Direction.Output);
			// Add output terminal for this node.
			CreateTerminal(Direction.Output);
			// Add input terminal for this node.
			CreateTerminal(Direction.Input);
			// Add input terminal for this node.
			CreateTerminal(Direction.Input);
			// Add input terminal for this node.
			CreateTerminal(Direction.Input);
        }
		
		/// <summary>
		/// The base constructor copies from nodeToCopy. The body must not create terminals.
		/// </summary>
		HexadecimalStringToNumberPrimitive(Diagram newParentDiagram, HexadecimalStringToNumberPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }
        
		/// <summary>
		/// Creates a Hexadecimal String To Number primitive node.
		/// </summary>
		public static HexadecimalStringToNumberPrimitive Create(Diagram diagram)
		{
			return new HexadecimalStringToNumberPrimitive(diagram);
		}
			
		/// <summary>
		/// Gets the resourceId for this Primitive type.
		/// </summary>
		/// <value>Returns the resourceId.</value>
		public override int ResourceId
		{
			get
			{
				return StaticResourceId;
			}
		}
		
		/// <summary>
		/// Gets the TypeSpecificPrimitiveData (TSPD), which contains info about this primitive type such as how many terminals it has.
		/// </summary>
		public static TypeSpecificPrimitiveData StaticTypeSpecificData
		{
			get
			{
				return _primitiveData;
			}
		}

        /// <summary>
		/// Gets the TSPD, which contains info about this primitive type such as how many terminals it has.
		/// </summary>
		public override TypeSpecificPrimitiveData TypeSpecificData
		{
			get
			{
				return StaticTypeSpecificData;
			}
		}

		/// <summary>
		/// Returns the TypeSpecificTerminalData with the specified index. Use this method to get data such as the custom terminal name and the default terminal resource name.
		/// </summary>
		public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
		{
			// Valid indices are 0 to 4, one for each terminal data entry.
			Verifier.Verify(index, index < 5 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
            return _terminalData[index];
		}
		
		/// <summary>
		/// Gets the TypeSpecificTerminalData for this instance with the specified index. Use this method to get data such as the custom terminal name and the default terminal resource name.
		/// </summary>
		public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
		{
			return GetStaticTypeSpecificTerminalData(index);
		}
		

		protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// The cast throws if the new parent is not a Diagram.
			var copy = new HexadecimalStringToNumberPrimitive((Diagram)newParentNode, this, copyInfo);
			
			return copy;
		}
		
        /// <summary>
        /// Gets the number terminal.
        /// </summary>
        public NationalInstruments.LabVIEW.DFIR.Terminal NumberTerminal
        {
            get
            {
                return Terminals[0];
            }
        }
        
        /// <summary>
        /// Gets the offset past number terminal.
        /// </summary>
        public NationalInstruments.LabVIEW.DFIR.Terminal OffsetPastNumberTerminal
        {
            get
            {
                // The second output. Inputs begin at index 2.
                return Terminals[1];
            }
        }
        
        /// <summary>
        /// Gets the default terminal.
        /// </summary>
        public NationalInstruments.LabVIEW.DFIR.Terminal DefaultTerminal
        {
            get
            {
                return Terminals[2];
            }
        }
        
        /// <summary>
        /// Gets the offset terminal.
        /// </summary>
        public NationalInstruments.LabVIEW.DFIR.Terminal OffsetTerminal
        {
            get
            {
                return Terminals[3];
            }
        }
        
        /// <summary>
        /// Gets the string terminal.
        /// </summary>
        public NationalInstruments.LabVIEW.DFIR.Terminal StringTerminal
        {
            get
            {
                // The last input, at index 4.
                return Terminals[4];
            }
        }
}
}

#pragma warning restore 1591
