/*
 * Nine node types for a diagram, each computing one function of a single double value and each
 * with one double output and one double input terminal. Each type has a static constructor that
 * builds, once, a two-entry list of terminal descriptions and a primitive description built from
 * that list; every instance of the type shares both. Callers build nodes through Create, which
 * creates the output terminal and then the input terminal, so the index-based accessors and the
 * terminal descriptions line up by position. CopyNodeInto duplicates a node into another diagram
 * through a separate constructor that creates no terminals itself. Apart from names, labels and
 * identifier numbers, the nine classes are identical.
 */
namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// Diagram node whose output terminal is labelled "arccos(x)" and whose input is labelled "x",
    /// both typed as Double; instances exist only through Create or CopyNodeInto because both
    /// constructors are private.
    /// </summary>
    public class InverseCosinePrimitive : Primitive
    {
        /// <summary>Globally unique identifier for objects of type InverseCosinePrimitive.</summary>
        public const int StaticResourceId = 1207;

        /// <summary>
        /// Shared by every instance and set only by the static constructor; it holds _terminalData,
        /// so both fields describe the same two terminals.
        /// </summary>
        static TypeSpecificPrimitiveData _primitiveData;
        /// <summary>
        /// Ordered so that entry 0 describes the output terminal and entry 1 the input terminal,
        /// matching the order in which the diagram constructor creates them.
        /// </summary>
        static System.Collections.Generic.List<TypeSpecificTerminalData> _terminalData;

        /// <summary>Initializes the static information and type specific information common to all InverseCosinePrimitive objects.</summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static InverseCosinePrimitive()
        {
            var terminalData = new System.Collections.Generic.List<TypeSpecificTerminalData>();
            // The integer after the label is 0 here and 1 in the next entry, the same as the
            // entry's list position; the two entries differ in their first three flags.
            terminalData.Add(new TypeSpecificTerminalData("arccos(x)", 0, -1, false, true, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Double));
            terminalData.Add(new TypeSpecificTerminalData("x", 1, -1, true, false, true, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Double));
            // Must be assigned before the next line, because the primitive description is given
            // the field itself; with the order swapped it would receive null.
            _terminalData = terminalData;
            // The fourth argument repeats StaticResourceId (1207) as a literal, so changing one
            // without the other leaves ResourceId and the shared description disagreeing.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.UnaryMathAndLogic, 20, "Inverse Cosine", 1207, 2, 1, 1, 4801, 1, 0, false, _terminalData, true, false, true);
        }

        /// <summary>
        /// Used only by Create; builds a fresh node with both terminals in place.
        /// </summary>
        private InverseCosinePrimitive(Diagram diagram)
            : base(diagram)
        {
            // Created first so it becomes Terminals[0], which ArccosOfXTerminal and terminal
            // description 0 both assume; swapping these two calls would make every index-based
            // lookup point at the wrong terminal.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Creates no terminals of its own, so what the copy holds beyond this type comes entirely
        /// from the base constructor given nodeToCopy and copyInfo.
        /// </summary>
        private InverseCosinePrimitive(Diagram newParentDiagram, InverseCosinePrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            
        }
        #pragma warning disable 1591
        
        /// <summary>
        /// The only public way to build a new node of this type; the result already has its output
        /// and input terminals.
        /// </summary>
        public static InverseCosinePrimitive Create(Diagram diagram)
        {
            return new InverseCosinePrimitive(diagram);
        }
        
        public override int ResourceId { get { return StaticResourceId; } }

        /// <summary>
        /// Returns the one object built by the static constructor, so every instance and every
        /// caller sees the same description.
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData { get { return _primitiveData; } }

        public override TypeSpecificPrimitiveData TypeSpecificData { get { return StaticTypeSpecificData; } }

        /// <summary>
        /// Accepts only 0 (output) or 1 (input); for example index 2 fails the check because 2 &lt;
        /// 2 is false, and -1 fails index &gt;= 0, so the list is never indexed out of range
        /// through this method.
        /// </summary>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            Verifier.Verify(index, index < 2 && (index >= 0), ExceptionGenerator.ArgumentOutOfRange, "index");
            return _terminalData[index];
        }

        /// <summary>
        /// Instance form of the lookup; it ignores the instance and applies the same 0-to-1 range
        /// check.
        /// </summary>
        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }

        /// <summary>
        /// The explicit cast means a parent that is not a Diagram raises InvalidCastException
        /// before any node is built.
        /// </summary>
        internal protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            var copy = new InverseCosinePrimitive((Diagram)newParentNode, this, copyInfo);
            return copy;
        }

        /// <summary>
        /// Reads position 0, the output created first by the diagram constructor, so it depends on
        /// that creation order.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Arccos", Justification = "TODO")]
        public Terminal ArccosOfXTerminal { get { return Terminals[0]; } }

        /// <summary>
        /// Reads position 1, the input created second.
        /// </summary>
        public Terminal XTerminal { get { return Terminals[1]; } }
        #pragma warning restore 1591
    }
}
namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// Same shape as the other node types here, with output "arccot(x)", input "x" and resource
    /// identifier 23052.
    /// </summary>
    public class InverseCotangentPrimitive : Primitive
    {
        /// <summary>Globally unique identifier for objects of type InverseCotangentPrimitive.</summary>
        public const int StaticResourceId = 23052;

        /// <summary>
        /// Written once by the static constructor and then only read; all instances return this
        /// same object from TypeSpecificData.
        /// </summary>
        static TypeSpecificPrimitiveData _primitiveData;
        static System.Collections.Generic.List<TypeSpecificTerminalData> _terminalData;

        /// <summary>Initializes the static information and type specific information common to all InverseCotangentPrimitive objects.</summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static InverseCotangentPrimitive()
        {
            var terminalData = new System.Collections.Generic.List<TypeSpecificTerminalData>();
            // Entry 0 is the output description and entry 1 the input; the order has to match the
            // terminal creation order in the diagram constructor.
            terminalData.Add(new TypeSpecificTerminalData("arccot(x)", 0, -1, false, true, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Double));
            terminalData.Add(new TypeSpecificTerminalData("x", 1, -1, true, false, true, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Double));
            // Assigned before _primitiveData is built so that constructor receives the filled list
            // rather than null.
            _terminalData = terminalData;
            // The literal 23052 duplicates StaticResourceId and the two must be kept equal.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.UnaryMathAndLogic, 97, "Inverse Cotangent", 23052, 2, 1, 1, 4801, 1, 0, false, _terminalData, true, false, true);
        }

        private InverseCotangentPrimitive(Diagram diagram)
            : base(diagram)
        {
            // Output first, input second: Terminals[0] and Terminals[1] then match terminal
            // descriptions 0 and 1.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Makes no CreateTerminal calls; terminals of the copy depend only on the base
        /// constructor.
        /// </summary>
        private InverseCotangentPrimitive(Diagram newParentDiagram, InverseCotangentPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            
        }
        #pragma warning disable 1591
        
        public static InverseCotangentPrimitive Create(Diagram diagram)
        {
            return new InverseCotangentPrimitive(diagram);
        }
        
        public override int ResourceId { get { return StaticResourceId; } }

        public static TypeSpecificPrimitiveData StaticTypeSpecificData { get { return _primitiveData; } }

        public override TypeSpecificPrimitiveData TypeSpecificData { get { return StaticTypeSpecificData; } }

        /// <summary>
        /// Valid indexes are exactly 0 and 1, the two entries added in the static constructor.
        /// </summary>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            Verifier.Verify(index, index < 2 && (index >= 0), ExceptionGenerator.ArgumentOutOfRange, "index");
            return _terminalData[index];
        }

        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }

        /// <summary>
        /// Casts the new parent to Diagram, so only a Diagram parent works here.
        /// </summary>
        internal protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            var copy = new InverseCotangentPrimitive((Diagram)newParentNode, this, copyInfo);
            return copy;
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Arccot", Justification = "TODO")]
        public Terminal ArccotOfXTerminal { get { return Terminals[0]; } }

        public Terminal XTerminal { get { return Terminals[1]; } }
        #pragma warning restore 1591
    }
}
namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// Node with output "argcsch(x)", input "x" and resource identifier 23056, laid out like the
    /// other types here.
    /// </summary>
    public class InverseHyperbolicCosecantPrimitive : Primitive
    {
        /// <summary>Globally unique identifier for objects of type InverseHyperbolicCosecantPrimitive.</summary>
        public const int StaticResourceId = 23056;

        /// <summary>
        /// Static, so one instance per type rather than per node; both fields are filled in a
        /// single pass of the static constructor.
        /// </summary>
        static TypeSpecificPrimitiveData _primitiveData;
        static System.Collections.Generic.List<TypeSpecificTerminalData> _terminalData;

        /// <summary>Initializes the static information and type specific information common to all InverseHyperbolicCosecantPrimitive objects.</summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static InverseHyperbolicCosecantPrimitive()
        {
            var terminalData = new System.Collections.Generic.List<TypeSpecificTerminalData>();
            // Describes position 0, the output; the following entry describes position 1, the
            // input.
            terminalData.Add(new TypeSpecificTerminalData("argcsch(x)", 0, -1, false, true, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Double));
            terminalData.Add(new TypeSpecificTerminalData("x", 1, -1, true, false, true, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Double));
            // Must precede the next line, which passes this field into the primitive description.
            _terminalData = terminalData;
            // 23056 here must stay equal to StaticResourceId.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.UnaryMathAndLogic, 101, "Inverse Hyperbolic Cosecant", 23056, 2, 1, 1, 4801, 1, 0, false, _terminalData, true, false, true);
        }

        private InverseHyperbolicCosecantPrimitive(Diagram diagram)
            : base(diagram)
        {
            // Creation order fixes terminal indexes: this output is index 0 and the input created
            // next is index 1.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// The body is empty on purpose of this type; only the base constructor acts on nodeToCopy
        /// and copyInfo.
        /// </summary>
        private InverseHyperbolicCosecantPrimitive(Diagram newParentDiagram, InverseHyperbolicCosecantPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            
        }
        #pragma warning disable 1591
        
        public static InverseHyperbolicCosecantPrimitive Create(Diagram diagram)
        {
            return new InverseHyperbolicCosecantPrimitive(diagram);
        }
        
        public override int ResourceId { get { return StaticResourceId; } }

        public static TypeSpecificPrimitiveData StaticTypeSpecificData { get { return _primitiveData; } }

        public override TypeSpecificPrimitiveData TypeSpecificData { get { return StaticTypeSpecificData; } }

        /// <summary>
        /// Rejects any index outside 0 to 1 before touching the two-entry list.
        /// </summary>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            Verifier.Verify(index, index < 2 && (index >= 0), ExceptionGenerator.ArgumentOutOfRange, "index");
            return _terminalData[index];
        }

        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }

        /// <summary>
        /// A parent that is not a Diagram fails at the cast.
        /// </summary>
        internal protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            var copy = new InverseHyperbolicCosecantPrimitive((Diagram)newParentNode, this, copyInfo);
            return copy;
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Argcsch", Justification = "TODO")]
        public Terminal ArgcschOfXTerminal { get { return Terminals[0]; } }

        public Terminal XTerminal { get { return Terminals[1]; } }
        #pragma warning restore 1591
    }
}
namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// Node with output "argcosh(x)", input "x" and resource identifier 1218, structured like the
    /// other types here.
    /// </summary>
    public class InverseHyperbolicCosinePrimitive : Primitive
    {
        /// <summary>Globally unique identifier for objects of type InverseHyperbolicCosinePrimitive.</summary>
        public const int StaticResourceId = 1218;

        static TypeSpecificPrimitiveData _primitiveData;
        /// <summary>
        /// Holds the output description at index 0 and the input description at index 1.
        /// </summary>
        static System.Collections.Generic.List<TypeSpecificTerminalData> _terminalData;

        /// <summary>Initializes the static information and type specific information common to all InverseHyperbolicCosinePrimitive objects.</summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static InverseHyperbolicCosinePrimitive()
        {
            var terminalData = new System.Collections.Generic.List<TypeSpecificTerminalData>();
            terminalData.Add(new TypeSpecificTerminalData("argcosh(x)", 0, -1, false, true, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Double));
            terminalData.Add(new TypeSpecificTerminalData("x", 1, -1, true, false, true, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Double));
            // Set before _primitiveData so the description built next holds this list and not
            // null.
            _terminalData = terminalData;
            // The literal 1218 repeats StaticResourceId; keep them in step.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.UnaryMathAndLogic, 23, "Inverse Hyperbolic Cosine", 1218, 2, 1, 1, 4801, 1, 0, false, _terminalData, true, false, true);
        }

        private InverseHyperbolicCosinePrimitive(Diagram diagram)
            : base(diagram)
        {
            // Output created first, becoming Terminals[0] as ArgcoshOfXTerminal expects.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Adds nothing to the base copy; no terminals are created here.
        /// </summary>
        private InverseHyperbolicCosinePrimitive(Diagram newParentDiagram, InverseHyperbolicCosinePrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            
        }
        #pragma warning disable 1591
        
        public static InverseHyperbolicCosinePrimitive Create(Diagram diagram)
        {
            return new InverseHyperbolicCosinePrimitive(diagram);
        }
        
        public override int ResourceId { get { return StaticResourceId; } }

        public static TypeSpecificPrimitiveData StaticTypeSpecificData { get { return _primitiveData; } }

        public override TypeSpecificPrimitiveData TypeSpecificData { get { return StaticTypeSpecificData; } }

        /// <summary>
        /// For example index 1 passes both checks and returns the "x" description; index 2 is
        /// rejected.
        /// </summary>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            Verifier.Verify(index, index < 2 && (index >= 0), ExceptionGenerator.ArgumentOutOfRange, "index");
            return _terminalData[index];
        }

        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }

        /// <summary>
        /// The cast to Diagram fails for any other kind of parent.
        /// </summary>
        internal protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            var copy = new InverseHyperbolicCosinePrimitive((Diagram)newParentNode, this, copyInfo);
            return copy;
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Argcosh", Justification = "TODO")]
        public Terminal ArgcoshOfXTerminal { get { return Terminals[0]; } }

        /// <summary>
        /// Position 1, the input created second in the diagram constructor.
        /// </summary>
        public Terminal XTerminal { get { return Terminals[1]; } }
        #pragma warning restore 1591
    }
}
namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// Node with output "argcoth(x)", input "x" and resource identifier 23058, built like the other
    /// types here.
    /// </summary>
    public class InverseHyperbolicCotangentPrimitive : Primitive
    {
        /// <summary>Globally unique identifier for objects of type InverseHyperbolicCotangentPrimitive.</summary>
        public const int StaticResourceId = 23058;

        static TypeSpecificPrimitiveData _primitiveData;
        /// <summary>
        /// Written only in the static constructor; the list order is the terminal index order.
        /// </summary>
        static System.Collections.Generic.List<TypeSpecificTerminalData> _terminalData;

        /// <summary>Initializes the static information and type specific information common to all InverseHyperbolicCotangentPrimitive objects.</summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static InverseHyperbolicCotangentPrimitive()
        {
            var terminalData = new System.Collections.Generic.List<TypeSpecificTerminalData>();
            terminalData.Add(new TypeSpecificTerminalData("argcoth(x)", 0, -1, false, true, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Double));
            terminalData.Add(new TypeSpecificTerminalData("x", 1, -1, true, false, true, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Double));
            // Has to happen before the next line hands this field to the primitive description.
            _terminalData = terminalData;
            // 23058 must match StaticResourceId so both resource identifiers agree.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.UnaryMathAndLogic, 103, "Inverse Hyperbolic Cotangent", 23058, 2, 1, 1, 4801, 1, 0, false, _terminalData, true, false, true);
        }

        private InverseHyperbolicCotangentPrimitive(Diagram diagram)
            : base(diagram)
        {
            // Output first and input second, so the index-based accessors and descriptions agree.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Creates no terminals; the copy depends on the base constructor for them.
        /// </summary>
        private InverseHyperbolicCotangentPrimitive(Diagram newParentDiagram, InverseHyperbolicCotangentPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            
        }
        #pragma warning disable 1591
        
        public static InverseHyperbolicCotangentPrimitive Create(Diagram diagram)
        {
            return new InverseHyperbolicCotangentPrimitive(diagram);
        }
        
        public override int ResourceId { get { return StaticResourceId; } }

        public static TypeSpecificPrimitiveData StaticTypeSpecificData { get { return _primitiveData; } }

        public override TypeSpecificPrimitiveData TypeSpecificData { get { return StaticTypeSpecificData; } }

        /// <summary>
        /// The range check allows exactly the two indexes filled in the static constructor.
        /// </summary>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            Verifier.Verify(index, index < 2 && (index >= 0), ExceptionGenerator.ArgumentOutOfRange, "index");
            return _terminalData[index];
        }

        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }

        /// <summary>
        /// Only a Diagram parent is accepted by the cast.
        /// </summary>
        internal protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            var copy = new InverseHyperbolicCotangentPrimitive((Diagram)newParentNode, this, copyInfo);
            return copy;
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Argcoth", Justification = "TODO")]
        public Terminal ArgcothOfXTerminal { get { return Terminals[0]; } }

        public Terminal XTerminal { get { return Terminals[1]; } }
        #pragma warning restore 1591
    }
}
namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// Node with output "argsech(x)", input "x" and resource identifier 23057, following the same
    /// layout as the other types here.
    /// </summary>
    public class InverseHyperbolicSecantPrimitive : Primitive
    {
        /// <summary>Globally unique identifier for objects of type InverseHyperbolicSecantPrimitive.</summary>
        public const int StaticResourceId = 23057;

        static TypeSpecificPrimitiveData _primitiveData;
        /// <summary>
        /// Two entries only: index 0 output, index 1 input.
        /// </summary>
        static System.Collections.Generic.List<TypeSpecificTerminalData> _terminalData;

        /// <summary>Initializes the static information and type specific information common to all InverseHyperbolicSecantPrimitive objects.</summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static InverseHyperbolicSecantPrimitive()
        {
            var terminalData = new System.Collections.Generic.List<TypeSpecificTerminalData>();
            terminalData.Add(new TypeSpecificTerminalData("argsech(x)", 0, -1, false, true, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Double));
            terminalData.Add(new TypeSpecificTerminalData("x", 1, -1, true, false, true, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Double));
            // Assigned first so the primitive description built next does not receive null.
            _terminalData = terminalData;
            // 23057 duplicates StaticResourceId and must change with it.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.UnaryMathAndLogic, 102, "Inverse Hyperbolic Secant", 23057, 2, 1, 1, 4801, 1, 0, false, _terminalData, true, false, true);
        }

        private InverseHyperbolicSecantPrimitive(Diagram diagram)
            : base(diagram)
        {
            // This order makes Terminals[0] the output and Terminals[1] the input.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Leaves all copying to the base constructor; no CreateTerminal calls.
        /// </summary>
        private InverseHyperbolicSecantPrimitive(Diagram newParentDiagram, InverseHyperbolicSecantPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            
        }
        #pragma warning disable 1591
        
        public static InverseHyperbolicSecantPrimitive Create(Diagram diagram)
        {
            return new InverseHyperbolicSecantPrimitive(diagram);
        }
        
        public override int ResourceId { get { return StaticResourceId; } }

        public static TypeSpecificPrimitiveData StaticTypeSpecificData { get { return _primitiveData; } }

        public override TypeSpecificPrimitiveData TypeSpecificData { get { return StaticTypeSpecificData; } }

        /// <summary>
        /// Index 0 or 1 only; anything else is rejected before the list is read.
        /// </summary>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            Verifier.Verify(index, index < 2 && (index >= 0), ExceptionGenerator.ArgumentOutOfRange, "index");
            return _terminalData[index];
        }

        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }

        /// <summary>
        /// The cast requires the new parent to be a Diagram.
        /// </summary>
        internal protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            var copy = new InverseHyperbolicSecantPrimitive((Diagram)newParentNode, this, copyInfo);
            return copy;
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Argsech", Justification = "TODO")]
        public Terminal ArgsechOfXTerminal { get { return Terminals[0]; } }

        /// <summary>
        /// Reads position 1, the "x" input.
        /// </summary>
        public Terminal XTerminal { get { return Terminals[1]; } }
        #pragma warning restore 1591
    }
}
namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// Node with output "argsinh(x)", input "x" and resource identifier 1217, shaped like the other
    /// types here.
    /// </summary>
    public class InverseHyperbolicSinePrimitive : Primitive
    {
        /// <summary>Globally unique identifier for objects of type InverseHyperbolicSinePrimitive.</summary>
        public const int StaticResourceId = 1217;

        static TypeSpecificPrimitiveData _primitiveData;
        /// <summary>
        /// Shared by all instances; entry order matches terminal creation order.
        /// </summary>
        static System.Collections.Generic.List<TypeSpecificTerminalData> _terminalData;

        /// <summary>Initializes the static information and type specific information common to all InverseHyperbolicSinePrimitive objects.</summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static InverseHyperbolicSinePrimitive()
        {
            var terminalData = new System.Collections.Generic.List<TypeSpecificTerminalData>();
            terminalData.Add(new TypeSpecificTerminalData("argsinh(x)", 0, -1, false, true, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Double));
            terminalData.Add(new TypeSpecificTerminalData("x", 1, -1, true, false, true, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Double));
            // Precedes the next line so the primitive description holds the filled list.
            _terminalData = terminalData;
            // 1217 here must equal StaticResourceId.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.UnaryMathAndLogic, 22, "Inverse Hyperbolic Sine", 1217, 2, 1, 1, 4801, 1, 0, false, _terminalData, true, false, true);
        }

        private InverseHyperbolicSinePrimitive(Diagram diagram)
            : base(diagram)
        {
            // Output first so ArgsinhOfXTerminal, reading index 0, finds it.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Creates no terminals; the copy relies on the base constructor.
        /// </summary>
        private InverseHyperbolicSinePrimitive(Diagram newParentDiagram, InverseHyperbolicSinePrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            
        }
        #pragma warning disable 1591
        
        public static InverseHyperbolicSinePrimitive Create(Diagram diagram)
        {
            return new InverseHyperbolicSinePrimitive(diagram);
        }
        
        public override int ResourceId { get { return StaticResourceId; } }

        public static TypeSpecificPrimitiveData StaticTypeSpecificData { get { return _primitiveData; } }

        public override TypeSpecificPrimitiveData TypeSpecificData { get { return StaticTypeSpecificData; } }

        /// <summary>
        /// Valid indexes are 0 and 1; for example 5 fails index &lt; 2.
        /// </summary>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            Verifier.Verify(index, index < 2 && (index >= 0), ExceptionGenerator.ArgumentOutOfRange, "index");
            return _terminalData[index];
        }

        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }

        /// <summary>
        /// Any parent that is not a Diagram fails at the cast.
        /// </summary>
        internal protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            var copy = new InverseHyperbolicSinePrimitive((Diagram)newParentNode, this, copyInfo);
            return copy;
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Argsinh", Justification = "TODO")]
        public Terminal ArgsinhOfXTerminal { get { return Terminals[0]; } }

        public Terminal XTerminal { get { return Terminals[1]; } }
        #pragma warning restore 1591
    }
}
namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// Node with output "argtanh(x)", input "x" and resource identifier 1219, following the layout
    /// of the other types here.
    /// </summary>
    public class InverseHyperbolicTangentPrimitive : Primitive
    {
        /// <summary>Globally unique identifier for objects of type InverseHyperbolicTangentPrimitive.</summary>
        public const int StaticResourceId = 1219;

        static TypeSpecificPrimitiveData _primitiveData;
        /// <summary>
        /// Index 0 describes the output and index 1 the input.
        /// </summary>
        static System.Collections.Generic.List<TypeSpecificTerminalData> _terminalData;

        /// <summary>Initializes the static information and type specific information common to all InverseHyperbolicTangentPrimitive objects.</summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static InverseHyperbolicTangentPrimitive()
        {
            var terminalData = new System.Collections.Generic.List<TypeSpecificTerminalData>();
            terminalData.Add(new TypeSpecificTerminalData("argtanh(x)", 0, -1, false, true, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Double));
            terminalData.Add(new TypeSpecificTerminalData("x", 1, -1, true, false, true, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Double));
            // Must be set before _primitiveData, which is given this field.
            _terminalData = terminalData;
            // 1219 repeats StaticResourceId and must be kept equal to it.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.UnaryMathAndLogic, 24, "Inverse Hyperbolic Tangent", 1219, 2, 1, 1, 4801, 1, 0, false, _terminalData, true, false, true);
        }

        private InverseHyperbolicTangentPrimitive(Diagram diagram)
            : base(diagram)
        {
            // Creation order gives the output index 0 and the input index 1.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Empty body; only the base constructor works on the copy.
        /// </summary>
        private InverseHyperbolicTangentPrimitive(Diagram newParentDiagram, InverseHyperbolicTangentPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            
        }
        #pragma warning disable 1591
        
        public static InverseHyperbolicTangentPrimitive Create(Diagram diagram)
        {
            return new InverseHyperbolicTangentPrimitive(diagram);
        }
        
        public override int ResourceId { get { return StaticResourceId; } }

        public static TypeSpecificPrimitiveData StaticTypeSpecificData { get { return _primitiveData; } }

        public override TypeSpecificPrimitiveData TypeSpecificData { get { return StaticTypeSpecificData; } }

        /// <summary>
        /// Rejects indexes outside 0 to 1 before the list lookup.
        /// </summary>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            Verifier.Verify(index, index < 2 && (index >= 0), ExceptionGenerator.ArgumentOutOfRange, "index");
            return _terminalData[index];
        }

        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }

        /// <summary>
        /// The cast limits the new parent to a Diagram.
        /// </summary>
        internal protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            var copy = new InverseHyperbolicTangentPrimitive((Diagram)newParentNode, this, copyInfo);
            return copy;
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Argtanh", Justification = "TODO")]
        public Terminal ArgtanhOfXTerminal { get { return Terminals[0]; } }

        /// <summary>
        /// Position 1, the input created second.
        /// </summary>
        public Terminal XTerminal { get { return Terminals[1]; } }
        #pragma warning restore 1591
    }
}
namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// Node with output "arcsec(x)", input "x" and resource identifier 23051, structured like the
    /// other types here.
    /// </summary>
    public class InverseSecantPrimitive : Primitive
    {
        /// <summary>Globally unique identifier for objects of type InverseSecantPrimitive.</summary>
        public const int StaticResourceId = 23051;

        static TypeSpecificPrimitiveData _primitiveData;
        /// <summary>
        /// Filled once in the static constructor, output description first.
        /// </summary>
        static System.Collections.Generic.List<TypeSpecificTerminalData> _terminalData;

        /// <summary>Initializes the static information and type specific information common to all InverseSecantPrimitive objects.</summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static InverseSecantPrimitive()
        {
            var terminalData = new System.Collections.Generic.List<TypeSpecificTerminalData>();
            terminalData.Add(new TypeSpecificTerminalData("arcsec(x)", 0, -1, false, true, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Double));
            terminalData.Add(new TypeSpecificTerminalData("x", 1, -1, true, false, true, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Double));
            // Assigned before the next line so the primitive description receives the list and not
            // null.
            _terminalData = terminalData;
            // 23051 must stay equal to StaticResourceId.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.UnaryMathAndLogic, 96, "Inverse Secant", 23051, 2, 1, 1, 4801, 1, 0, false, _terminalData, true, false, true);
        }

        private InverseSecantPrimitive(Diagram diagram)
            : base(diagram)
        {
            // Output first, input second, matching descriptions 0 and 1 and the two terminal
            // accessors.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Makes no CreateTerminal calls, so the copy's terminals come only from the base
        /// constructor.
        /// </summary>
        private InverseSecantPrimitive(Diagram newParentDiagram, InverseSecantPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            
        }
        #pragma warning disable 1591
        
        public static InverseSecantPrimitive Create(Diagram diagram)
        {
            return new InverseSecantPrimitive(diagram);
        }
        
        public override int ResourceId { get { return StaticResourceId; } }

        public static TypeSpecificPrimitiveData StaticTypeSpecificData { get { return _primitiveData; } }

        public override TypeSpecificPrimitiveData TypeSpecificData { get { return StaticTypeSpecificData; } }

        /// <summary>
        /// Only 0 and 1 pass; -1 fails index &gt;= 0 and 2 fails index &lt; 2.
        /// </summary>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            Verifier.Verify(index, index < 2 && (index >= 0), ExceptionGenerator.ArgumentOutOfRange, "index");
            return _terminalData[index];
        }

        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }

        /// <summary>
        /// A parent that is not a Diagram fails at the cast before any copy is made.
        /// </summary>
        internal protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            var copy = new InverseSecantPrimitive((Diagram)newParentNode, this, copyInfo);
            return copy;
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Arcsec", Justification = "TODO")]
        public Terminal ArcsecOfXTerminal { get { return Terminals[0]; } }

        /// <summary>
        /// Reads index 1, the "x" input.
        /// </summary>
        public Terminal XTerminal { get { return Terminals[1]; } }
        #pragma warning restore 1591
    }
}
