#pragma warning disable 1591

namespace NationalInstruments.LabVIEW.DFIR
{
	/// <summary>
	/// Represents the Get Date/Time String node (aka PrimID 1600).
	/// </summary>
	public class GetDateOrTimeStringPrimitive : Primitive
	{
		/// <summary>
		/// The resource ID for this node.
		/// </summary>
		public const int StaticResourceId = 1600;
		
		/// <summary>
		/// Shared across instances and set once by the static constructor.
		/// </summary>
		private static TypeSpecificPrimitiveData _primitiveData;
		/// <summary>
		/// Entry i describes Terminals[i]. The two outputs come first, then the three inputs.
		/// </summary>
		private static System.Collections.Generic.List<NationalInstruments.LabVIEW.DFIR.TypeSpecificTerminalData> _terminalData;
		
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification="TODO")]
		static GetDateOrTimeStringPrimitive()
		{
        		// Outputs are listed before inputs, the same order used by the constructor's
        		// CreateTerminal calls.
        		var terminalData = new System.Collections.Generic.List<NationalInstruments.LabVIEW.DFIR.TypeSpecificTerminalData>();
        		terminalData.Add(new NationalInstruments.LabVIEW.DFIR.TypeSpecificTerminalData("time string", 0, -1, false, true, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.String));
			terminalData.Add(new NationalInstruments.LabVIEW.DFIR.TypeSpecificTerminalData("date string", 1, -1, false, true, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.String));
			// Defaults to false, as "(F)" in the name shows.
			terminalData.Add(new NationalInstruments.LabVIEW.DFIR.TypeSpecificTerminalData("want seconds? (F)", 2, -1, true, true, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Boolean));
			// This input and "date format" are declared Void instead of a concrete type.
			terminalData.Add(new NationalInstruments.LabVIEW.DFIR.TypeSpecificTerminalData("time stamp", 3, -1, true, true, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Void));
			// The parentheses give this input's default of 0.
			terminalData.Add(new NationalInstruments.LabVIEW.DFIR.TypeSpecificTerminalData("date format (0)", 4, -1, true, true, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Void));
		_terminalData = terminalData;
        	
			// The 5, 3 and 2 equal the terminal, input and output counts. Keep them, and the bound
			// of 5, in step when editing the list.
			_primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.Miscellaneous, 18, "Get Date/Time String", StaticResourceId, 5, 3, 2, 4807,
                7, 0, false, _terminalData, false, false, false);
		}
       
		/// <summary>
		/// Two outputs, then three inputs, matching indices 0 to 4.
		/// </summary>
		private  GetDateOrTimeStringPrimitive(Diagram diagram)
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
		/// The base constructor copies from nodeToCopy, so no terminals are created here.
		/// </summary>
		GetDateOrTimeStringPrimitive(Diagram newParentDiagram, GetDateOrTimeStringPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }
        
		/// <summary>
		/// Creates a Get Date/Time String primitive node.
		/// </summary>
		public static GetDateOrTimeStringPrimitive Create(Diagram diagram)
		{
			return new GetDateOrTimeStringPrimitive(diagram);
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
			// Valid indices are 0 to 4, one for each entry in the terminal data.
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
			var copy = new GetDateOrTimeStringPrimitive((Diagram)newParentNode, this, copyInfo);
			
			return copy;
		}
		
        /// <summary>
        /// Gets the time string terminal.
        /// </summary>
        public NationalInstruments.LabVIEW.DFIR.Terminal TimeStringTerminal
        {
            get
            {
                return Terminals[0];
            }
        }
        
        /// <summary>
        /// Gets the date string terminal.
        /// </summary>
        public NationalInstruments.LabVIEW.DFIR.Terminal DateStringTerminal
        {
            get
            {
                return Terminals[1];
            }
        }
        
        /// <summary>
        /// Gets the is want seconds terminal.
        /// </summary>
        public NationalInstruments.LabVIEW.DFIR.Terminal IsWantSecondsTerminal
        {
            get
            {
                // Index 2 is the first input. Indices 0 and 1 are the outputs.
                return Terminals[2];
            }
        }
        
        /// <summary>
        /// Gets the time stamp terminal.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId="TimeStamp", Justification="TODO")]
        public NationalInstruments.LabVIEW.DFIR.Terminal TimeStampTerminal
        {
            get
            {
                return Terminals[3];
            }
        }
        
        /// <summary>
        /// Gets the date format terminal.
        /// </summary>
        public NationalInstruments.LabVIEW.DFIR.Terminal DateFormatTerminal
        {
            get
            {
                // The last input and the highest valid index, 4.
                return Terminals[4];
            }
        }
}
}

#pragma warning restore 1591
