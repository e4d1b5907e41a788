#pragma warning disable 1591

namespace NationalInstruments.LabVIEW.DFIR
{
	/// <summary>
	/// Represents the Format Value node (aka PrimID 1512).
	/// </summary>
	public class FormatValuePrimitive : Primitive
	{
		/// <summary>
		/// The resource ID for this node.
		/// </summary>
		public const int StaticResourceId = 1512;
		
		/// <summary>
		/// Built once by the static constructor and shared by every instance of this node type.
		/// </summary>
		private static TypeSpecificPrimitiveData _primitiveData;
		/// <summary>
		/// Entry i describes Terminals[i], so its order must match the CreateTerminal calls in the
		/// constructor.
		/// </summary>
		private static System.Collections.Generic.List<NationalInstruments.LabVIEW.DFIR.TypeSpecificTerminalData> _terminalData;
		
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification="TODO")]
		static FormatValuePrimitive()
		{
        	// Entries are added in index order. The second constructor argument repeats that
        	// index, so an entry's position and its stated index must agree.
        	var terminalData = new System.Collections.Generic.List<NationalInstruments.LabVIEW.DFIR.TypeSpecificTerminalData>();
        	// Index 0 is the only output, which is why it is created first as Direction.Output in
        	// the instance constructor.
        	terminalData.Add(new NationalInstruments.LabVIEW.DFIR.TypeSpecificTerminalData("output string", 0, -1, false, true, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.String));
			terminalData.Add(new NationalInstruments.LabVIEW.DFIR.TypeSpecificTerminalData("value (0)", 1, -1, true, true, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Double));
			terminalData.Add(new NationalInstruments.LabVIEW.DFIR.TypeSpecificTerminalData("format string", 2, -1, true, true, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.String));
			// Indices 1 to 3 are the inputs. Each name carries its default in parentheses, such as
			// "(0)" or "(\"\")".
			terminalData.Add(new NationalInstruments.LabVIEW.DFIR.TypeSpecificTerminalData("string (\"\")", 3, -1, true, true, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.String));
        	_terminalData = terminalData;
        	
			// The 4, 3 and 1 equal the terminal, input and output counts built here. Adding or
			// removing a terminal means changing these along with the bound in
			// GetStaticTypeSpecificTerminalData.
			_primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.String, 28, "Format Value", StaticResourceId, 4, 3, 1, 4804,
                4, 0, false, _terminalData, true, false, false);
		}
       
		/// <summary>
		/// Creates the terminals in the same order as the terminal data list: one output, then
		/// three inputs. Reordering these calls would make the index-based properties return the
		/// wrong terminals.
		/// </summary>
		private  FormatValuePrimitive(Diagram diagram)
            : base(diagram)
        {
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
		/// The body is empty because the base constructor copies from nodeToCopy. No terminals are
		/// created here, so none are duplicated.
		/// </summary>
		FormatValuePrimitive(Diagram newParentDiagram, FormatValuePrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }
        
		/// <summary>
		/// Creates a Format Value primitive node.
		/// </summary>
		public static FormatValuePrimitive Create(Diagram diagram)
		{
			return new FormatValuePrimitive(diagram);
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
			// The upper bound 4 equals the number of entries added in the static constructor. An
			// out-of-range index is rejected here before the list is indexed.
			Verifier.Verify(index, index < 4 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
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
			// The cast throws if newParentNode is not a Diagram, so this type can only be copied
			// into a diagram.
			var copy = new FormatValuePrimitive((Diagram)newParentNode, this, copyInfo);
			
			return copy;
		}
		
        /// <summary>
        /// Gets the output string terminal.
        /// </summary>
        public NationalInstruments.LabVIEW.DFIR.Terminal OutputStringTerminal
        {
            get
            {
                // Index 0 follows the first CreateTerminal call, the output.
                return Terminals[0];
            }
        }
        
        /// <summary>
        /// Gets the value terminal.
        /// </summary>
        public NationalInstruments.LabVIEW.DFIR.Terminal ValueTerminal
        {
            get
            {
                return Terminals[1];
            }
        }
        
        /// <summary>
        /// Gets the format string terminal.
        /// </summary>
        public NationalInstruments.LabVIEW.DFIR.Terminal FormatStringTerminal
        {
            get
            {
                return Terminals[2];
            }
        }
        
        /// <summary>
        /// Gets the string terminal.
        /// </summary>
        public NationalInstruments.LabVIEW.DFIR.Terminal StringTerminal
        {
            get
            {
                // The last input, index 3, the highest index the terminal data allows.
                return Terminals[3];
            }
        }
}
}

#pragma warning restore 1591
