#pragma warning disable 1591

namespace NationalInstruments.LabVIEW.DFIR
{
	/// <summary>
	/// Represents the Fract/Exp String To Number node (aka PrimID 1187).
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Fract", Justification="TODO")]
	public class FractOrExpStringToNumberPrimitive : Primitive
	{
		/// <summary>
		/// The resource ID for this node.
		/// </summary>
		public const int StaticResourceId = 1187;
		
		/// <summary>
		/// Shared static data for all instances. It is filled once, before any member of this type
		/// is first used.
		/// </summary>
		private static TypeSpecificPrimitiveData _primitiveData;
		/// <summary>
		/// Entry i describes Terminals[i]. Keep this order in step with the CreateTerminal calls.
		/// </summary>
		private static System.Collections.Generic.List<NationalInstruments.LabVIEW.DFIR.TypeSpecificTerminalData> _terminalData;
		
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification="TODO")]
		static FractOrExpStringToNumberPrimitive()
		{
        	// This node has two outputs ahead of four inputs. Outputs come first in both this list
        	// and the constructor.
        	var terminalData = new System.Collections.Generic.List<NationalInstruments.LabVIEW.DFIR.TypeSpecificTerminalData>();
        	terminalData.Add(new NationalInstruments.LabVIEW.DFIR.TypeSpecificTerminalData("number", 0, -1, false, true, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Double));
			// Unlike "number", this output passes false in the fifth argument. The flag differs
			// per terminal, so copy it along with the entry rather than assuming it.
			terminalData.Add(new NationalInstruments.LabVIEW.DFIR.TypeSpecificTerminalData("offset past number", 1, -1, false, false, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Int32));
			terminalData.Add(new NationalInstruments.LabVIEW.DFIR.TypeSpecificTerminalData("use system decimal point (T)", 2, -1, true, false, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Boolean));
			terminalData.Add(new NationalInstruments.LabVIEW.DFIR.TypeSpecificTerminalData("default (0 DBL)", 3, -1, true, false, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Double));
			terminalData.Add(new NationalInstruments.LabVIEW.DFIR.TypeSpecificTerminalData("offset", 4, -1, true, false, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Int32));
			// "string" is the only terminal here with true in the sixth argument. Like the other
			// flags, it belongs to this entry.
			terminalData.Add(new NationalInstruments.LabVIEW.DFIR.TypeSpecificTerminalData("string", 5, -1, true, false, true, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.String));
        	_terminalData = terminalData;
        	
			// The 6, 4 and 2 equal the terminal, input and output counts built above. Keep them,
			// and the bound of 6 in the index check, in step with the list.
			_primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.String, 81, "Fract/Exp String To Number", StaticResourceId, 6, 4, 2, 4832,
                32, 0, false, _terminalData, true, false, false);
		}
       
		/// <summary>
		/// Two outputs, then four inputs, matching indices 0 to 5 of the terminal data.
		/// </summary>
		private  FractOrExpStringToNumberPrimitive(Diagram diagram)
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
			// Add input terminal for this node.
			CreateTerminal(Direction.Input);
        }
		
		/// <summary>
		/// The base constructor copies from nodeToCopy. Creating terminals here as well would
		/// duplicate them.
		/// </summary>
		FractOrExpStringToNumberPrimitive(Diagram newParentDiagram, FractOrExpStringToNumberPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }
        
		/// <summary>
		/// Creates a Fract/Exp String To Number primitive node.
		/// </summary>
		public static FractOrExpStringToNumberPrimitive Create(Diagram diagram)
		{
			return new FractOrExpStringToNumberPrimitive(diagram);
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
			// Valid indices are 0 to 5, one for each entry added in the static constructor.
			Verifier.Verify(index, index < 6 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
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
			// Throws on the cast if the new parent is not a Diagram.
			var copy = new FractOrExpStringToNumberPrimitive((Diagram)newParentNode, this, copyInfo);
			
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
                // Index 1 is the second output. Inputs start at index 2.
                return Terminals[1];
            }
        }
        
        /// <summary>
        /// Gets the use system decimal point terminal.
        /// </summary>
        public NationalInstruments.LabVIEW.DFIR.Terminal UseSystemDecimalPointTerminal
        {
            get
            {
                return Terminals[2];
            }
        }
        
        /// <summary>
        /// Gets the default terminal.
        /// </summary>
        public NationalInstruments.LabVIEW.DFIR.Terminal DefaultTerminal
        {
            get
            {
                return Terminals[3];
            }
        }
        
        /// <summary>
        /// Gets the offset terminal.
        /// </summary>
        public NationalInstruments.LabVIEW.DFIR.Terminal OffsetTerminal
        {
            get
            {
                return Terminals[4];
            }
        }
        
        /// <summary>
        /// Gets the string terminal.
        /// </summary>
        public NationalInstruments.LabVIEW.DFIR.Terminal StringTerminal
        {
            get
            {
                // Index 5 is the last terminal and the last input.
                return Terminals[5];
            }
        }
}
}

#pragma warning restore 1591
