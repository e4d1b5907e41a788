#pragma warning disable 1591

namespace NationalInstruments.LabVIEW.DFIR
{
	/// <summary>
	/// Represents the Hyperbolic Cosine node (aka PrimID 1215).
	/// </summary>
	public class HyperbolicCosinePrimitive : Primitive
	{
		/// <summary>
		/// The resource ID for this node.
		/// </summary>
		public const int StaticResourceId = 1215;
		
		/// <summary>
		/// Shared static data, set once by the static constructor.
		/// </summary>
		private static TypeSpecificPrimitiveData _primitiveData;
		/// <summary>
		/// Two entries: the result at index 0 and x at index 1.
		/// </summary>
		private static System.Collections.Generic.List<NationalInstruments.LabVIEW.DFIR.TypeSpecificTerminalData> _terminalData;
		
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification="TODO")]
		static HyperbolicCosinePrimitive()
		{
        	var terminalData = new System.Collections.Generic.List<NationalInstruments.LabVIEW.DFIR.TypeSpecificTerminalData>();
        	// The output is listed first, matching the first CreateTerminal call.
        	terminalData.Add(new NationalInstruments.LabVIEW.DFIR.TypeSpecificTerminalData("cosh(x)", 0, -1, false, true, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Double));
			// x is the only input. It has true in the sixth argument, as on the other hyperbolic
			// nodes.
			terminalData.Add(new NationalInstruments.LabVIEW.DFIR.TypeSpecificTerminalData("x", 1, -1, true, false, true, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Double));
        	_terminalData = terminalData;
        	
			// The 2, 1 and 1 equal the terminal, input and output counts. The trailing flags match
			// the other hyperbolic nodes.
			_primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.UnaryMathAndLogic, 17, "Hyperbolic Cosine", StaticResourceId, 2, 1, 1, 4801,
                1, 0, false, _terminalData, true, false, true);
		}
       
		/// <summary>
		/// One output, then one input, matching terminal data indices 0 and 1.
		/// </summary>
		private  HyperbolicCosinePrimitive(Diagram diagram)
            : base(diagram)
        {
            // Add output terminal for this node.
			CreateTerminal(Direction.Output);
			// Add input terminal for this node.
			CreateTerminal(Direction.Input);
        }
		
		/// <summary>
		/// The base constructor copies from nodeToCopy, so the body is empty.
		/// </summary>
		HyperbolicCosinePrimitive(Diagram newParentDiagram, HyperbolicCosinePrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }
        
		/// <summary>
		/// Creates a Hyperbolic Cosine primitive node.
		/// </summary>
		public static HyperbolicCosinePrimitive Create(Diagram diagram)
		{
			return new HyperbolicCosinePrimitive(diagram);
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
			// Only indices 0 and 1 pass, matching the two entries.
			Verifier.Verify(index, index < 2 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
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
			var copy = new HyperbolicCosinePrimitive((Diagram)newParentNode, this, copyInfo);
			
			return copy;
		}
		
        /// <summary>
        /// Gets the cosh(x) terminal.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Cosh", Justification="TODO")]
        public NationalInstruments.LabVIEW.DFIR.Terminal CoshOfXTerminal
        {
            get
            {
                // The output, created first by the constructor.
                return Terminals[0];
            }
        }
        
        /// <summary>
        /// Gets the x terminal.
        /// </summary>
        public NationalInstruments.LabVIEW.DFIR.Terminal XTerminal
        {
            get
            {
                // The single input, at index 1.
                return Terminals[1];
            }
        }
}
}

#pragma warning restore 1591
