#pragma warning disable 1591

namespace NationalInstruments.LabVIEW.DFIR
{
	/// <summary>
	/// Represents the Get Date/Time In Seconds node (aka PrimID 1303).
	/// </summary>
	public class GetDateOrTimeInSecondsPrimitive : Primitive
	{
		/// <summary>
		/// The resource ID for this node.
		/// </summary>
		public const int StaticResourceId = 1303;
		
		/// <summary>
		/// Shared by every instance and set once by the static constructor.
		/// </summary>
		private static TypeSpecificPrimitiveData _primitiveData;
		/// <summary>
		/// Holds a single entry, because this node has one output and no inputs.
		/// </summary>
		private static System.Collections.Generic.List<NationalInstruments.LabVIEW.DFIR.TypeSpecificTerminalData> _terminalData;
		
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification="TODO")]
		static GetDateOrTimeInSecondsPrimitive()
		{
        	var terminalData = new System.Collections.Generic.List<NationalInstruments.LabVIEW.DFIR.TypeSpecificTerminalData>();
        	// The declared type is Void rather than a concrete data type.
        	terminalData.Add(new NationalInstruments.LabVIEW.DFIR.TypeSpecificTerminalData("current time", 0, -1, false, true, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Void));
        	_terminalData = terminalData;
        	
			// The 1, 0 and 1 equal the terminal, input and output counts. This node takes no
			// inputs, so nothing needs to be wired for it to produce a value.
			_primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.Miscellaneous, 15, "Get Date/Time In Seconds", StaticResourceId, 1, 0, 1, 4800,
                0, 0, false, _terminalData, false, false, false);
		}
       
		/// <summary>
		/// Exactly one output terminal, matching the single terminal data entry.
		/// </summary>
		private  GetDateOrTimeInSecondsPrimitive(Diagram diagram)
            : base(diagram)
        {
            // Add output terminal for this node.
			CreateTerminal(Direction.Output);
        }
		
		/// <summary>
		/// The base copies the terminals from nodeToCopy, so the body stays empty.
		/// </summary>
		GetDateOrTimeInSecondsPrimitive(Diagram newParentDiagram, GetDateOrTimeInSecondsPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }
        
		/// <summary>
		/// Creates a Get Date/Time In Seconds primitive node.
		/// </summary>
		public static GetDateOrTimeInSecondsPrimitive Create(Diagram diagram)
		{
			return new GetDateOrTimeInSecondsPrimitive(diagram);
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
			// Only index 0 passes. Any other value is rejected before the one-element list is
			// read.
			Verifier.Verify(index, index < 1 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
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
			var copy = new GetDateOrTimeInSecondsPrimitive((Diagram)newParentNode, this, copyInfo);
			
			return copy;
		}
		
        /// <summary>
        /// Gets the current time terminal.
        /// </summary>
        public NationalInstruments.LabVIEW.DFIR.Terminal CurrentTimeTerminal
        {
            get
            {
                // The only terminal, so it is always Terminals[0].
                return Terminals[0];
            }
        }
}
}

#pragma warning restore 1591
