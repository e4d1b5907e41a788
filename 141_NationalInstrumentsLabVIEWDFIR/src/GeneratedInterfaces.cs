using System;
using System.Collections.Generic;
using NationalInstruments;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Core;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// 1/x.
    /// </summary>
    public class ReciprocalPrimitive : Primitive
    {
        /// <summary>
        /// Node ResourceId
        /// </summary>
        public const int StaticResourceId = 1059;
        
        /// <summary>
        /// Shared by every instance and filled once by the static constructor. The terminal order
        /// in this list must match the order the diagram constructor creates terminals in.
        /// </summary>
        private static TypeSpecificPrimitiveData _primitiveData;
        /// <summary>
        /// Entry i describes Terminals[i]. Index 0 is the "1/x" output and index 1 is the "x"
        /// input, matching the accessor properties below.
        /// </summary>
        private static List<TypeSpecificTerminalData> _terminalData;

        /// <summary>
        /// Both lists are built in code because the list must be complete before it is handed to
        /// TypeSpecificPrimitiveData.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static ReciprocalPrimitive()
        {
            List<TypeSpecificTerminalData> inputOutputTerminalDataGeneratedList = new List<TypeSpecificTerminalData>();
            // Each entry's second argument is its own position in the list, so an entry must be
            // inserted at the index it names. The third argument is -1 here, and in other nodes it
            // holds another entry's index.
            inputOutputTerminalDataGeneratedList.Add(new TypeSpecificTerminalData("1/x", 0, -1, false, true, false, true, false, false, false, BuiltinDataType.Double));
            // The input and output flags are set in the opposite pattern to the entry above, and
            // that pattern matches the Direction.Input created second in the constructor.
            inputOutputTerminalDataGeneratedList.Add(new TypeSpecificTerminalData("x", 1, -1, true, false, true, false, false, false, false, BuiltinDataType.Double));
            _terminalData = inputOutputTerminalDataGeneratedList;
            // The 2, 1, 1 arguments match this node's 2 terminals, 1 input and 1 output. Keep them
            // in step with the list and the constructor if a terminal is added.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.UnaryMathAndLogic, 7, "Reciprocal", StaticResourceId, 2, 1, 1, 4801, 1, 0, false, _terminalData, true, false, true);
        }

        /// <summary>
        /// Used only by Create. It builds terminals in list order, output first, so Terminals[0]
        /// lines up with entry 0 in _terminalData.
        /// </summary>
        private ReciprocalPrimitive(Diagram diagram) : base(diagram) 
        {
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Creates no terminals here, unlike the diagram constructor. The copy's terminals rest on
        /// the base constructor and on the node being copied.
        /// </summary>
        private ReciprocalPrimitive(Diagram newParentDiagram, ReciprocalPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a new <see cref="ReciprocalPrimitive"/> on the given diagram.
        /// </summary>
        /// <param name="diagram">The diagram to contain the node.</param>
        /// <returns>The new <see cref="ReciprocalPrimitive"/>.</returns>
        public static ReciprocalPrimitive Create(Diagram diagram)
        {
            return new ReciprocalPrimitive(diagram);
        }

        /// <inheritdoc />
        public override int ResourceId
        {
            get
            {
                return StaticResourceId;
            }
        }

        /// <summary>
        /// Gets the TypeSpecificPrimitiveData for ReciprocalPrimitive.
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get
            {
                return _primitiveData;
            }
        }

        /// <summary>
        /// Gets the type specific data for the node.
        /// </summary>
        public override TypeSpecificPrimitiveData TypeSpecificData
        {
            get
            {
                return StaticTypeSpecificData;
            }
        }

        /// <summary>
        /// Gets the static TypeSpecificTerminalData at the specified index.
        /// </summary>
        /// <param name="index">The index of the term in question.</param>
        /// <returns>TypeSpecificTerminalData.</returns>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // The upper bound 2 equals the number of entries added in the static constructor. An
            // index of 2 or more, or below 0, fails here instead of reaching the list indexer.
            Verifier.Verify(index, (index < 2) && (index >= 0), ExceptionGenerator.ArgumentOutOfRange, "index");
            return _terminalData[index];
        }

        /// <summary>
        /// Gets the TypeSpecificTerminalData at the specified index.
        /// </summary>
        /// <param name="index">The index of the term in question.</param>
        /// <returns>TypeSpecificTerminalData.</returns>
        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }

        /// <summary>
        /// Copies this node into the specified diagram.
        /// </summary>
        /// <param name="newParentNode">The diagram to receive the new node.</param>
        /// <param name="copyInfo">Contains a dictionary of source model objects and their copies.</param>
        /// <returns>The copied node.</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Throws InvalidCastException if newParentNode is not a Diagram, because the private
            // copy constructor needs a Diagram parent.
            ReciprocalPrimitive nodeCopy = new ReciprocalPrimitive((Diagram)newParentNode, this, copyInfo);
            return nodeCopy;
        }

        /// <summary>
        /// Returns the 1/x.
        /// </summary>
        public Terminal OneDividedByXTerminal
        {
            get
            {
                // Index 0 holds this terminal because the constructor's first CreateTerminal call
                // is the output.
                return Terminals[0];
            }
        }

        /// <summary>
        /// Returns the x.
        /// </summary>
        public Terminal XTerminal
        {
            get
            {
                // Index 1 holds this terminal, the single input created second.
                return Terminals[1];
            }
        }
    }

    /// <summary>
    /// x + iy.
    /// </summary>

    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Re", Justification = "TODO")]
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Im", Justification = "TODO")]
    public class ReOrImToComplexPrimitive : Primitive
    {
        /// <summary>
        /// Node ResourceId
        /// </summary>
        public const int StaticResourceId = 1046;
        
        /// <summary>
        /// Shared by all instances of this node.
        /// </summary>
        private static TypeSpecificPrimitiveData _primitiveData;
        /// <summary>
        /// List order is the output "x + iy", then "y", then "x". Input y comes before input x, so
        /// the index order is not alphabetical and not x-first.
        /// </summary>
        private static List<TypeSpecificTerminalData> _terminalData;

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static ReOrImToComplexPrimitive()
        {
            // Built before _primitiveData, which receives the finished list.
            List<TypeSpecificTerminalData> inputOutputTerminalDataGeneratedList = new List<TypeSpecificTerminalData>();
            // This is the only ComplexDouble terminal. The two inputs below are Double.
            inputOutputTerminalDataGeneratedList.Add(new TypeSpecificTerminalData("x + iy", 0, -1, false, true, false, false, false, false, false, BuiltinDataType.ComplexDouble));
            inputOutputTerminalDataGeneratedList.Add(new TypeSpecificTerminalData("y", 1, -1, true, false, true, false, false, false, false, BuiltinDataType.Double));
            // The x input sits at index 2, after y. XTerminal and YTerminal depend on this order.
            inputOutputTerminalDataGeneratedList.Add(new TypeSpecificTerminalData("x", 2, -1, true, false, true, false, false, false, false, BuiltinDataType.Double));
            _terminalData = inputOutputTerminalDataGeneratedList;
            // The 3, 2, 1 arguments match 3 terminals, 2 inputs and 1 output.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.NaryMathAndLogic, 18, "Re/Im To Complex", StaticResourceId, 3, 2, 1, 4802, 2, 0, false, _terminalData, true, false, true);
        }

        /// <summary>
        /// The sequence of one output and two inputs mirrors list entries 0, 1 and 2.
        /// </summary>
        private ReOrImToComplexPrimitive(Diagram diagram) : base(diagram) 
        {
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Adds no terminals. The copy relies on the base copy constructor.
        /// </summary>
        private ReOrImToComplexPrimitive(Diagram newParentDiagram, ReOrImToComplexPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a new <see cref="ReOrImToComplexPrimitive"/> on the given diagram.
        /// </summary>
        /// <param name="diagram">The diagram to contain the node.</param>
        /// <returns>The new <see cref="ReOrImToComplexPrimitive"/>.</returns>
        public static ReOrImToComplexPrimitive Create(Diagram diagram)
        {
            return new ReOrImToComplexPrimitive(diagram);
        }

        /// <inheritdoc />
        public override int ResourceId
        {
            get
            {
                return StaticResourceId;
            }
        }

        /// <summary>
        /// Gets the TypeSpecificPrimitiveData for ReOrImToComplexPrimitive.
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get
            {
                return _primitiveData;
            }
        }

        /// <summary>
        /// Gets the type specific data for the node.
        /// </summary>
        public override TypeSpecificPrimitiveData TypeSpecificData
        {
            get
            {
                return StaticTypeSpecificData;
            }
        }

        /// <summary>
        /// Gets the static TypeSpecificTerminalData at the specified index.
        /// </summary>
        /// <param name="index">The index of the term in question.</param>
        /// <returns>TypeSpecificTerminalData.</returns>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // The bound 3 is the entry count. Indices 0 to 2 are valid.
            Verifier.Verify(index, (index < 3) && (index >= 0), ExceptionGenerator.ArgumentOutOfRange, "index");
            return _terminalData[index];
        }

        /// <summary>
        /// Gets the TypeSpecificTerminalData at the specified index.
        /// </summary>
        /// <param name="index">The index of the term in question.</param>
        /// <returns>TypeSpecificTerminalData.</returns>
        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }

        /// <summary>
        /// Copies this node into the specified diagram.
        /// </summary>
        /// <param name="newParentNode">The diagram to receive the new node.</param>
        /// <param name="copyInfo">Contains a dictionary of source model objects and their copies.</param>
        /// <returns>The copied node.</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // A non-Diagram parent fails the cast with InvalidCastException.
            ReOrImToComplexPrimitive nodeCopy = new ReOrImToComplexPrimitive((Diagram)newParentNode, this, copyInfo);
            return nodeCopy;
        }

        /// <summary>
        /// Returns the x + iy.
        /// </summary>

        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Iy", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Iy", Justification = "TODO")]
        public Terminal XPlusIyTerminal
        {
            get
            {
                // The complex output is at index 0.
                return Terminals[0];
            }
        }

        /// <summary>
        /// Returns the y.
        /// </summary>
        public Terminal YTerminal
        {
            get
            {
                // Index 1 is y, not x, following the list order.
                return Terminals[1];
            }
        }

        /// <summary>
        /// Returns the x.
        /// </summary>
        public Terminal XTerminal
        {
            get
            {
                // Index 2 is x, the last input created.
                return Terminals[2];
            }
        }
    }

    /// <summary>
    /// theta, r.
    /// </summary>

    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Re", Justification = "TODO")]
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Im", Justification = "TODO")]
    public class ReOrImToPolarPrimitive : Primitive
    {
        /// <summary>
        /// Node ResourceId
        /// </summary>
        public const int StaticResourceId = 23060;
        
        /// <summary>
        /// Shared by every instance of this node.
        /// </summary>
        private static TypeSpecificPrimitiveData _primitiveData;
        /// <summary>
        /// This node has two outputs, theta then r, followed by two inputs, y then x.
        /// </summary>
        private static List<TypeSpecificTerminalData> _terminalData;

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static ReOrImToPolarPrimitive()
        {
            // The list must be filled before _primitiveData is built from it.
            List<TypeSpecificTerminalData> inputOutputTerminalDataGeneratedList = new List<TypeSpecificTerminalData>();
            inputOutputTerminalDataGeneratedList.Add(new TypeSpecificTerminalData("theta", 0, -1, false, true, false, false, false, false, false, BuiltinDataType.Double));
            // Both outputs come before any input. This matches the two Direction.Output calls that
            // start the constructor.
            inputOutputTerminalDataGeneratedList.Add(new TypeSpecificTerminalData("r", 1, -1, false, true, false, false, false, false, false, BuiltinDataType.Double));
            inputOutputTerminalDataGeneratedList.Add(new TypeSpecificTerminalData("y", 2, -1, true, false, true, false, false, false, false, BuiltinDataType.Double));
            // The x input is last, at index 3.
            inputOutputTerminalDataGeneratedList.Add(new TypeSpecificTerminalData("x", 3, -1, true, false, true, false, false, false, false, BuiltinDataType.Double));
            _terminalData = inputOutputTerminalDataGeneratedList;
            // The 4, 2, 2 arguments match 4 terminals, 2 inputs and 2 outputs.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.NaryMathAndLogic, 29, "Re/Im To Polar", StaticResourceId, 4, 2, 2, 4805, 5, 0, false, _terminalData, true, false, true);
        }

        /// <summary>
        /// Two outputs and then two inputs, in the same order as entries 0 to 3.
        /// </summary>
        private ReOrImToPolarPrimitive(Diagram diagram) : base(diagram) 
        {
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Adds no terminals of its own.
        /// </summary>
        private ReOrImToPolarPrimitive(Diagram newParentDiagram, ReOrImToPolarPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a new <see cref="ReOrImToPolarPrimitive"/> on the given diagram.
        /// </summary>
        /// <param name="diagram">The diagram to contain the node.</param>
        /// <returns>The new <see cref="ReOrImToPolarPrimitive"/>.</returns>
        public static ReOrImToPolarPrimitive Create(Diagram diagram)
        {
            return new ReOrImToPolarPrimitive(diagram);
        }

        /// <inheritdoc />
        public override int ResourceId
        {
            get
            {
                return StaticResourceId;
            }
        }

        /// <summary>
        /// Gets the TypeSpecificPrimitiveData for ReOrImToPolarPrimitive.
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get
            {
                return _primitiveData;
            }
        }

        /// <summary>
        /// Gets the type specific data for the node.
        /// </summary>
        public override TypeSpecificPrimitiveData TypeSpecificData
        {
            get
            {
                return StaticTypeSpecificData;
            }
        }

        /// <summary>
        /// Gets the static TypeSpecificTerminalData at the specified index.
        /// </summary>
        /// <param name="index">The index of the term in question.</param>
        /// <returns>TypeSpecificTerminalData.</returns>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // The bound 4 equals the four entries in the list.
            Verifier.Verify(index, (index < 4) && (index >= 0), ExceptionGenerator.ArgumentOutOfRange, "index");
            return _terminalData[index];
        }

        /// <summary>
        /// Gets the TypeSpecificTerminalData at the specified index.
        /// </summary>
        /// <param name="index">The index of the term in question.</param>
        /// <returns>TypeSpecificTerminalData.</returns>
        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }

        /// <summary>
        /// Copies this node into the specified diagram.
        /// </summary>
        /// <param name="newParentNode">The diagram to receive the new node.</param>
        /// <param name="copyInfo">Contains a dictionary of source model objects and their copies.</param>
        /// <returns>The copied node.</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The parent must be a Diagram, or the cast throws.
            ReOrImToPolarPrimitive nodeCopy = new ReOrImToPolarPrimitive((Diagram)newParentNode, this, copyInfo);
            return nodeCopy;
        }

        /// <summary>
        /// Returns the theta.
        /// </summary>
        public Terminal ThetaTerminal
        {
            get
            {
                // Theta is index 0, the first output.
                return Terminals[0];
            }
        }

        /// <summary>
        /// Returns the r.
        /// </summary>
        public Terminal RTerminal
        {
            get
            {
                // R is index 1, the second output.
                return Terminals[1];
            }
        }

        /// <summary>
        /// Returns the y.
        /// </summary>
        public Terminal YTerminal
        {
            get
            {
                // Y is index 2, the first input.
                return Terminals[2];
            }
        }

        /// <summary>
        /// Returns the x.
        /// </summary>
        public Terminal XTerminal
        {
            get
            {
                // X is index 3, the last input.
                return Terminals[3];
            }
        }
    }

    /// <summary>
    /// replaced substring, result string.
    /// </summary>
    public class ReplaceSubstringPrimitive : Primitive
    {
        /// <summary>
        /// Node ResourceId
        /// </summary>
        public const int StaticResourceId = 3913;
        
        /// <summary>
        /// Shared by all instances of this node.
        /// </summary>
        private static TypeSpecificPrimitiveData _primitiveData;
        /// <summary>
        /// There are six entries: two string outputs first, then the inputs length, offset,
        /// substring and string.
        /// </summary>
        private static List<TypeSpecificTerminalData> _terminalData;

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static ReplaceSubstringPrimitive()
        {
            // Built before _primitiveData, which keeps a reference to this list.
            List<TypeSpecificTerminalData> inputOutputTerminalDataGeneratedList = new List<TypeSpecificTerminalData>();
            inputOutputTerminalDataGeneratedList.Add(new TypeSpecificTerminalData("replaced substring", 0, -1, false, true, false, false, false, false, false, BuiltinDataType.String));
            // The third argument is 5, the index of the "string" input entry. The other outputs
            // here use -1.
            inputOutputTerminalDataGeneratedList.Add(new TypeSpecificTerminalData("result string", 1, 5, false, true, false, false, false, false, false, BuiltinDataType.String));
            // The input and output flags differ from the other inputs in this list. The label text
            // carries the default shown to the user, which is the length of the substring.
            inputOutputTerminalDataGeneratedList.Add(new TypeSpecificTerminalData("length (len. of substring)", 2, -1, true, true, false, false, false, false, false, BuiltinDataType.Int32));
            // The label shows a default offset of 0.
            inputOutputTerminalDataGeneratedList.Add(new TypeSpecificTerminalData("offset (0)", 3, -1, true, true, false, false, false, false, false, BuiltinDataType.Int32));
            // The escaped quotes produce a label that shows "" as the default.
            inputOutputTerminalDataGeneratedList.Add(new TypeSpecificTerminalData("substring (\"\")", 4, -1, true, true, false, false, false, false, false, BuiltinDataType.String));
            // The last entry is the main string input at index 5. It is the entry that "result
            // string" points at.
            inputOutputTerminalDataGeneratedList.Add(new TypeSpecificTerminalData("string", 5, -1, true, false, true, false, false, true, false, BuiltinDataType.String));
            _terminalData = inputOutputTerminalDataGeneratedList;
            // The 6, 4, 2 arguments match 6 terminals, 4 inputs and 2 outputs. The last argument
            // is false here, whereas the math nodes above pass true.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.String, 67, "Replace Substring", StaticResourceId, 6, 4, 2, 4809, 9, 0, false, _terminalData, true, false, false);
        }

        /// <summary>
        /// Two outputs and then four inputs, matching list entries 0 to 5. Reordering these calls
        /// shifts every accessor below.
        /// </summary>
        private ReplaceSubstringPrimitive(Diagram diagram) : base(diagram) 
        {
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Adds no terminals. The terminal layout comes through the base copy constructor.
        /// </summary>
        private ReplaceSubstringPrimitive(Diagram newParentDiagram, ReplaceSubstringPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a new <see cref="ReplaceSubstringPrimitive"/> on the given diagram.
        /// </summary>
        /// <param name="diagram">The diagram to contain the node.</param>
        /// <returns>The new <see cref="ReplaceSubstringPrimitive"/>.</returns>
        public static ReplaceSubstringPrimitive Create(Diagram diagram)
        {
            return new ReplaceSubstringPrimitive(diagram);
        }

        /// <inheritdoc />
        public override int ResourceId
        {
            get
            {
                return StaticResourceId;
            }
        }

        /// <summary>
        /// Gets the TypeSpecificPrimitiveData for ReplaceSubstringPrimitive.
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get
            {
                return _primitiveData;
            }
        }

        /// <summary>
        /// Gets the type specific data for the node.
        /// </summary>
        public override TypeSpecificPrimitiveData TypeSpecificData
        {
            get
            {
                return StaticTypeSpecificData;
            }
        }

        /// <summary>
        /// Gets the static TypeSpecificTerminalData at the specified index.
        /// </summary>
        /// <param name="index">The index of the term in question.</param>
        /// <returns>TypeSpecificTerminalData.</returns>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // The bound 6 equals the six entries in the list.
            Verifier.Verify(index, (index < 6) && (index >= 0), ExceptionGenerator.ArgumentOutOfRange, "index");
            return _terminalData[index];
        }

        /// <summary>
        /// Gets the TypeSpecificTerminalData at the specified index.
        /// </summary>
        /// <param name="index">The index of the term in question.</param>
        /// <returns>TypeSpecificTerminalData.</returns>
        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }

        /// <summary>
        /// Copies this node into the specified diagram.
        /// </summary>
        /// <param name="newParentNode">The diagram to receive the new node.</param>
        /// <param name="copyInfo">Contains a dictionary of source model objects and their copies.</param>
        /// <returns>The copied node.</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Throws InvalidCastException if the parent is not a Diagram.
            ReplaceSubstringPrimitive nodeCopy = new ReplaceSubstringPrimitive((Diagram)newParentNode, this, copyInfo);
            return nodeCopy;
        }

        /// <summary>
        /// Returns the replaced substring.
        /// </summary>
        public Terminal ReplacedSubstringTerminal
        {
            get
            {
                // Index 0 is the first output.
                return Terminals[0];
            }
        }

        /// <summary>
        /// Returns the result string.
        /// </summary>
        public Terminal ResultStringTerminal
        {
            get
            {
                // Index 1 is the second output, the one whose entry refers to index 5.
                return Terminals[1];
            }
        }

        /// <summary>
        /// Returns the length (len. of substring).
        /// </summary>
        public Terminal LengthTerminal
        {
            get
            {
                // Index 2 is the first input created.
                return Terminals[2];
            }
        }

        /// <summary>
        /// Returns the offset (0).
        /// </summary>
        public Terminal OffsetTerminal
        {
            get
            {
                // Index 3 is offset.
                return Terminals[3];
            }
        }

        /// <summary>
        /// Returns the substring ("").
        /// </summary>
        public Terminal SubstringTerminal
        {
            get
            {
                // Index 4 is substring.
                return Terminals[4];
            }
        }

        /// <summary>
        /// Returns the string.
        /// </summary>
        public Terminal StringTerminal
        {
            get
            {
                // Index 5 is the input that entry 1 refers to.
                return Terminals[5];
            }
        }
    }

    /// <summary>
    /// reversed array, array.
    /// </summary>
    public class Reverse1DArrayPrimitive : Primitive
    {
        /// <summary>
        /// Node ResourceId
        /// </summary>
        public const int StaticResourceId = 1900;
        
        /// <summary>
        /// Shared by all instances of this node.
        /// </summary>
        private static TypeSpecificPrimitiveData _primitiveData;
        /// <summary>
        /// The output is at index 0 and the input array is at index 1.
        /// </summary>
        private static List<TypeSpecificTerminalData> _terminalData;

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static Reverse1DArrayPrimitive()
        {
            // Filled before _primitiveData is constructed from it.
            List<TypeSpecificTerminalData> inputOutputTerminalDataGeneratedList = new List<TypeSpecificTerminalData>();
            // The third argument is 1, the index of the "array" input. Both terminals are
            // DoubleArray1D.
            inputOutputTerminalDataGeneratedList.Add(new TypeSpecificTerminalData("reversed array", 0, 1, false, true, false, false, false, false, false, BuiltinDataType.DoubleArray1D));
            // This input sets the same flag that ReplaceSubstring sets on the entry another
            // terminal refers to.
            inputOutputTerminalDataGeneratedList.Add(new TypeSpecificTerminalData("array", 1, -1, true, false, true, false, false, true, false, BuiltinDataType.DoubleArray1D));
            _terminalData = inputOutputTerminalDataGeneratedList;
            // The 2, 1, 1 arguments match 2 terminals, 1 input and 1 output.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.Array, 0, "Reverse 1D Array", StaticResourceId, 2, 1, 1, 4801, 1, 0, false, _terminalData, true, false, false);
        }

        /// <summary>
        /// Creates the output first, so Terminals[0] is the reversed array.
        /// </summary>
        private Reverse1DArrayPrimitive(Diagram diagram) : base(diagram) 
        {
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Creates no terminals itself.
        /// </summary>
        private Reverse1DArrayPrimitive(Diagram newParentDiagram, Reverse1DArrayPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a new <see cref="Reverse1DArrayPrimitive"/> on the given diagram.
        /// </summary>
        /// <param name="diagram">The diagram to contain the node.</param>
        /// <returns>The new <see cref="Reverse1DArrayPrimitive"/>.</returns>
        public static Reverse1DArrayPrimitive Create(Diagram diagram)
        {
            return new Reverse1DArrayPrimitive(diagram);
        }

        /// <inheritdoc />
        public override int ResourceId
        {
            get
            {
                return StaticResourceId;
            }
        }

        /// <summary>
        /// Gets the TypeSpecificPrimitiveData for Reverse1DArrayPrimitive.
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get
            {
                return _primitiveData;
            }
        }

        /// <summary>
        /// Gets the type specific data for the node.
        /// </summary>
        public override TypeSpecificPrimitiveData TypeSpecificData
        {
            get
            {
                return StaticTypeSpecificData;
            }
        }

        /// <summary>
        /// Gets the static TypeSpecificTerminalData at the specified index.
        /// </summary>
        /// <param name="index">The index of the term in question.</param>
        /// <returns>TypeSpecificTerminalData.</returns>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // The bound 2 is the entry count.
            Verifier.Verify(index, (index < 2) && (index >= 0), ExceptionGenerator.ArgumentOutOfRange, "index");
            return _terminalData[index];
        }

        /// <summary>
        /// Gets the TypeSpecificTerminalData at the specified index.
        /// </summary>
        /// <param name="index">The index of the term in question.</param>
        /// <returns>TypeSpecificTerminalData.</returns>
        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }

        /// <summary>
        /// Copies this node into the specified diagram.
        /// </summary>
        /// <param name="newParentNode">The diagram to receive the new node.</param>
        /// <param name="copyInfo">Contains a dictionary of source model objects and their copies.</param>
        /// <returns>The copied node.</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The parent must be a Diagram, or the cast throws.
            Reverse1DArrayPrimitive nodeCopy = new Reverse1DArrayPrimitive((Diagram)newParentNode, this, copyInfo);
            return nodeCopy;
        }

        /// <summary>
        /// Returns the reversed array.
        /// </summary>
        public Terminal ReversedArrayTerminal
        {
            get
            {
                // Index 0 is the output.
                return Terminals[0];
            }
        }

        /// <summary>
        /// Returns the array.
        /// </summary>
        public Terminal ArrayTerminal
        {
            get
            {
                // Index 1 is the input, the one entry 0 refers to.
                return Terminals[1];
            }
        }
    }

    /// <summary>
    /// string.
    /// </summary>
    public class ReverseStringPrimitive : Primitive
    {
        /// <summary>
        /// Node ResourceId
        /// </summary>
        public const int StaticResourceId = 1537;
        
        /// <summary>
        /// Shared by all instances of this node.
        /// </summary>
        private static TypeSpecificPrimitiveData _primitiveData;
        /// <summary>
        /// The output "reversed" is at index 0 and the input "string" is at index 1.
        /// </summary>
        private static List<TypeSpecificTerminalData> _terminalData;

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static ReverseStringPrimitive()
        {
            // Built before _primitiveData, which takes this list.
            List<TypeSpecificTerminalData> inputOutputTerminalDataGeneratedList = new List<TypeSpecificTerminalData>();
            // The third argument is -1. Unlike Reverse1DArray, the output names no input entry.
            inputOutputTerminalDataGeneratedList.Add(new TypeSpecificTerminalData("reversed", 0, -1, false, true, false, false, false, false, false, BuiltinDataType.String));
            // The last flags are all false, unlike the array input of Reverse1DArray.
            inputOutputTerminalDataGeneratedList.Add(new TypeSpecificTerminalData("string", 1, -1, true, false, true, false, false, false, false, BuiltinDataType.String));
            _terminalData = inputOutputTerminalDataGeneratedList;
            // The 2, 1, 1 arguments match 2 terminals, 1 input and 1 output.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.String, 84, "Reverse String", StaticResourceId, 2, 1, 1, 4801, 1, 0, false, _terminalData, true, false, false);
        }

        /// <summary>
        /// Output first and input second, matching the list order.
        /// </summary>
        private ReverseStringPrimitive(Diagram diagram) : base(diagram) 
        {
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Adds no terminals of its own.
        /// </summary>
        private ReverseStringPrimitive(Diagram newParentDiagram, ReverseStringPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a new <see cref="ReverseStringPrimitive"/> on the given diagram.
        /// </summary>
        /// <param name="diagram">The diagram to contain the node.</param>
        /// <returns>The new <see cref="ReverseStringPrimitive"/>.</returns>
        public static ReverseStringPrimitive Create(Diagram diagram)
        {
            return new ReverseStringPrimitive(diagram);
        }

        /// <inheritdoc />
        public override int ResourceId
        {
            get
            {
                return StaticResourceId;
            }
        }

        /// <summary>
        /// Gets the TypeSpecificPrimitiveData for ReverseStringPrimitive.
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get
            {
                return _primitiveData;
            }
        }

        /// <summary>
        /// Gets the type specific data for the node.
        /// </summary>
        public override TypeSpecificPrimitiveData TypeSpecificData
        {
            get
            {
                return StaticTypeSpecificData;
            }
        }

        /// <summary>
        /// Gets the static TypeSpecificTerminalData at the specified index.
        /// </summary>
        /// <param name="index">The index of the term in question.</param>
        /// <returns>TypeSpecificTerminalData.</returns>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // The bound 2 matches the two entries.
            Verifier.Verify(index, (index < 2) && (index >= 0), ExceptionGenerator.ArgumentOutOfRange, "index");
            return _terminalData[index];
        }

        /// <summary>
        /// Gets the TypeSpecificTerminalData at the specified index.
        /// </summary>
        /// <param name="index">The index of the term in question.</param>
        /// <returns>TypeSpecificTerminalData.</returns>
        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }

        /// <summary>
        /// Copies this node into the specified diagram.
        /// </summary>
        /// <param name="newParentNode">The diagram to receive the new node.</param>
        /// <param name="copyInfo">Contains a dictionary of source model objects and their copies.</param>
        /// <returns>The copied node.</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Throws InvalidCastException if the parent is not a Diagram.
            ReverseStringPrimitive nodeCopy = new ReverseStringPrimitive((Diagram)newParentNode, this, copyInfo);
            return nodeCopy;
        }

        /// <summary>
        /// Returns the reversed.
        /// </summary>
        public Terminal ReversedTerminal
        {
            get
            {
                // Index 0 is the output.
                return Terminals[0];
            }
        }

        /// <summary>
        /// Returns the string.
        /// </summary>
        public Terminal StringTerminal
        {
            get
            {
                // Index 1 is the input.
                return Terminals[1];
            }
        }
    }

    /// <summary>
    /// array (last n elements first), array, n.
    /// </summary>
    public class Rotate1DArrayPrimitive : Primitive
    {
        /// <summary>
        /// Node ResourceId
        /// </summary>
        public const int StaticResourceId = 1906;
        
        /// <summary>
        /// Shared by all instances of this node.
        /// </summary>
        private static TypeSpecificPrimitiveData _primitiveData;
        /// <summary>
        /// There are three entries: the output array, the input array, then n.
        /// </summary>
        private static List<TypeSpecificTerminalData> _terminalData;

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static Rotate1DArrayPrimitive()
        {
            // Filled before _primitiveData, which receives the finished list.
            List<TypeSpecificTerminalData> inputOutputTerminalDataGeneratedList = new List<TypeSpecificTerminalData>();
            // The third argument 1 points at the "array" input entry.
            inputOutputTerminalDataGeneratedList.Add(new TypeSpecificTerminalData("array (last n elements first)", 0, 1, false, true, false, false, false, false, false, BuiltinDataType.DoubleArray1D));
            // The input array carries the same flag as the array input in Reverse1DArray. The n
            // input below does not.
            inputOutputTerminalDataGeneratedList.Add(new TypeSpecificTerminalData("array", 1, -1, true, false, true, false, false, true, false, BuiltinDataType.DoubleArray1D));
            // N is Int32 and comes after the array, so it is index 2.
            inputOutputTerminalDataGeneratedList.Add(new TypeSpecificTerminalData("n", 2, -1, true, false, true, false, false, false, false, BuiltinDataType.Int32));
            _terminalData = inputOutputTerminalDataGeneratedList;
            // The 3, 2, 1 arguments match 3 terminals, 2 inputs and 1 output.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.Array, 1, "Rotate 1D Array", StaticResourceId, 3, 2, 1, 4802, 2, 0, false, _terminalData, true, false, false);
        }

        /// <summary>
        /// One output and then the array and n inputs, in list order.
        /// </summary>
        private Rotate1DArrayPrimitive(Diagram diagram) : base(diagram) 
        {
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Creates no terminals itself.
        /// </summary>
        private Rotate1DArrayPrimitive(Diagram newParentDiagram, Rotate1DArrayPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a new <see cref="Rotate1DArrayPrimitive"/> on the given diagram.
        /// </summary>
        /// <param name="diagram">The diagram to contain the node.</param>
        /// <returns>The new <see cref="Rotate1DArrayPrimitive"/>.</returns>
        public static Rotate1DArrayPrimitive Create(Diagram diagram)
        {
            return new Rotate1DArrayPrimitive(diagram);
        }

        /// <inheritdoc />
        public override int ResourceId
        {
            get
            {
                return StaticResourceId;
            }
        }

        /// <summary>
        /// Gets the TypeSpecificPrimitiveData for Rotate1DArrayPrimitive.
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get
            {
                return _primitiveData;
            }
        }

        /// <summary>
        /// Gets the type specific data for the node.
        /// </summary>
        public override TypeSpecificPrimitiveData TypeSpecificData
        {
            get
            {
                return StaticTypeSpecificData;
            }
        }

        /// <summary>
        /// Gets the static TypeSpecificTerminalData at the specified index.
        /// </summary>
        /// <param name="index">The index of the term in question.</param>
        /// <returns>TypeSpecificTerminalData.</returns>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // The bound 3 is the entry count. Indices 0 to 2 are valid.
            Verifier.Verify(index, (index < 3) && (index >= 0), ExceptionGenerator.ArgumentOutOfRange, "index");
            return _terminalData[index];
        }

        /// <summary>
        /// Gets the TypeSpecificTerminalData at the specified index.
        /// </summary>
        /// <param name="index">The index of the term in question.</param>
        /// <returns>TypeSpecificTerminalData.</returns>
        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }

        /// <summary>
        /// Copies this node into the specified diagram.
        /// </summary>
        /// <param name="newParentNode">The diagram to receive the new node.</param>
        /// <param name="copyInfo">Contains a dictionary of source model objects and their copies.</param>
        /// <returns>The copied node.</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The parent must be a Diagram, or the cast throws.
            Rotate1DArrayPrimitive nodeCopy = new Rotate1DArrayPrimitive((Diagram)newParentNode, this, copyInfo);
            return nodeCopy;
        }

        /// <summary>
        /// Returns the array (last n elements first).
        /// </summary>
        public Terminal OutputArrayTerminal
        {
            get
            {
                // Index 0 is the output array.
                return Terminals[0];
            }
        }

        /// <summary>
        /// Returns the array.
        /// </summary>
        public Terminal InputArrayTerminal
        {
            get
            {
                // Index 1 is the input array, which entry 0 refers to.
                return Terminals[1];
            }
        }

        /// <summary>
        /// Returns the n.
        /// </summary>
        public Terminal NTerminal
        {
            get
            {
                // Index 2 is n.
                return Terminals[2];
            }
        }
    }

    /// <summary>
    /// value, msb carry out, value, carry.
    /// </summary>
    public class RotateLeftWithCarryPrimitive : Primitive
    {
        /// <summary>
        /// Node ResourceId
        /// </summary>
        public const int StaticResourceId = 1606;
        
        /// <summary>
        /// Shared by all instances of this node.
        /// </summary>
        private static TypeSpecificPrimitiveData _primitiveData;
        /// <summary>
        /// Two entries are named "value", an output at index 0 and an input at index 2. The list
        /// index tells them apart, not the name.
        /// </summary>
        private static List<TypeSpecificTerminalData> _terminalData;

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static RotateLeftWithCarryPrimitive()
        {
            // Built before _primitiveData, which references this list.
            List<TypeSpecificTerminalData> inputOutputTerminalDataGeneratedList = new List<TypeSpecificTerminalData>();
            // The third argument 2 points at the "value" input. The output is Int32, like that
            // input.
            inputOutputTerminalDataGeneratedList.Add(new TypeSpecificTerminalData("value", 0, 2, false, true, false, false, false, false, false, BuiltinDataType.Int32));
            // The third argument 3 points at the "carry" input. Both are Boolean.
            inputOutputTerminalDataGeneratedList.Add(new TypeSpecificTerminalData("msb carry out", 1, 3, false, true, false, false, false, false, false, BuiltinDataType.Boolean));
            // Both inputs set the flag that marks an entry another terminal refers to.
            inputOutputTerminalDataGeneratedList.Add(new TypeSpecificTerminalData("value", 2, -1, true, false, true, false, false, true, false, BuiltinDataType.Int32));
            inputOutputTerminalDataGeneratedList.Add(new TypeSpecificTerminalData("carry", 3, -1, true, false, true, false, false, true, false, BuiltinDataType.Boolean));
            _terminalData = inputOutputTerminalDataGeneratedList;
            // The 4, 2, 2 arguments match 4 terminals, 2 inputs and 2 outputs.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.NaryMathAndLogic, 22, "Rotate Left With Carry", StaticResourceId, 4, 2, 2, 4805, 5, 0, false, _terminalData, true, false, false);
        }

        /// <summary>
        /// Two outputs and then two inputs. The output/input pairs 0 and 2, and 1 and 3, depend on
        /// this order.
        /// </summary>
        private RotateLeftWithCarryPrimitive(Diagram diagram) : base(diagram) 
        {
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Adds no terminals itself.
        /// </summary>
        private RotateLeftWithCarryPrimitive(Diagram newParentDiagram, RotateLeftWithCarryPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a new <see cref="RotateLeftWithCarryPrimitive"/> on the given diagram.
        /// </summary>
        /// <param name="diagram">The diagram to contain the node.</param>
        /// <returns>The new <see cref="RotateLeftWithCarryPrimitive"/>.</returns>
        public static RotateLeftWithCarryPrimitive Create(Diagram diagram)
        {
            return new RotateLeftWithCarryPrimitive(diagram);
        }

        /// <inheritdoc />
        public override int ResourceId
        {
            get
            {
                return StaticResourceId;
            }
        }

        /// <summary>
        /// Gets the TypeSpecificPrimitiveData for RotateLeftWithCarryPrimitive.
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get
            {
                return _primitiveData;
            }
        }

        /// <summary>
        /// Gets the type specific data for the node.
        /// </summary>
        public override TypeSpecificPrimitiveData TypeSpecificData
        {
            get
            {
                return StaticTypeSpecificData;
            }
        }

        /// <summary>
        /// Gets the static TypeSpecificTerminalData at the specified index.
        /// </summary>
        /// <param name="index">The index of the term in question.</param>
        /// <returns>TypeSpecificTerminalData.</returns>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // The bound 4 equals the four entries.
            Verifier.Verify(index, (index < 4) && (index >= 0), ExceptionGenerator.ArgumentOutOfRange, "index");
            return _terminalData[index];
        }

        /// <summary>
        /// Gets the TypeSpecificTerminalData at the specified index.
        /// </summary>
        /// <param name="index">The index of the term in question.</param>
        /// <returns>TypeSpecificTerminalData.</returns>
        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }

        /// <summary>
        /// Copies this node into the specified diagram.
        /// </summary>
        /// <param name="newParentNode">The diagram to receive the new node.</param>
        /// <param name="copyInfo">Contains a dictionary of source model objects and their copies.</param>
        /// <returns>The copied node.</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Throws InvalidCastException if the parent is not a Diagram.
            RotateLeftWithCarryPrimitive nodeCopy = new RotateLeftWithCarryPrimitive((Diagram)newParentNode, this, copyInfo);
            return nodeCopy;
        }

        /// <summary>
        /// Returns the value.
        /// </summary>
        public Terminal OutputValueTerminal
        {
            get
            {
                // Index 0 is the "value" output, which is distinct from InputValueTerminal.
                return Terminals[0];
            }
        }

        /// <summary>
        /// Returns the msb carry out.
        /// </summary>

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Msb", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "CarryOut", Justification = "TODO")]
        public Terminal MsbCarryOutTerminal
        {
            get
            {
                // Index 1 is the Boolean output paired with index 3.
                return Terminals[1];
            }
        }

        /// <summary>
        /// Returns the value.
        /// </summary>
        public Terminal InputValueTerminal
        {
            get
            {
                // Index 2 is the "value" input.
                return Terminals[2];
            }
        }

        /// <summary>
        /// Returns the carry.
        /// </summary>
        public Terminal CarryTerminal
        {
            get
            {
                // Index 3 is the carry input.
                return Terminals[3];
            }
        }
    }

    /// <summary>
    /// x rotated left by y, x, y.
    /// </summary>
    public class RotatePrimitive : Primitive
    {
        /// <summary>
        /// Node ResourceId
        /// </summary>
        public const int StaticResourceId = 1082;
        
        /// <summary>
        /// Shared by all instances of this node.
        /// </summary>
        private static TypeSpecificPrimitiveData _primitiveData;
        /// <summary>
        /// The entries are the output, then x, then y.
        /// </summary>
        private static List<TypeSpecificTerminalData> _terminalData;

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static RotatePrimitive()
        {
            // Filled before _primitiveData is built from it.
            List<TypeSpecificTerminalData> inputOutputTerminalDataGeneratedList = new List<TypeSpecificTerminalData>();
            inputOutputTerminalDataGeneratedList.Add(new TypeSpecificTerminalData("x rotated left by y", 0, -1, false, true, false, false, false, false, false, BuiltinDataType.Int32));
            inputOutputTerminalDataGeneratedList.Add(new TypeSpecificTerminalData("x", 1, -1, true, false, true, false, false, false, false, BuiltinDataType.Int32));
            // Y is SByte, not Int32 like x and the output, so its data type differs from the other
            // two entries.
            inputOutputTerminalDataGeneratedList.Add(new TypeSpecificTerminalData("y", 2, -1, true, false, true, false, false, false, false, BuiltinDataType.SByte));
            _terminalData = inputOutputTerminalDataGeneratedList;
            // The 3, 2, 1 arguments match 3 terminals, 2 inputs and 1 output.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.NaryMathAndLogic, 15, "Rotate", StaticResourceId, 3, 2, 1, 4802, 2, 0, false, _terminalData, true, false, false);
        }

        /// <summary>
        /// The output comes first, then the x and y inputs, matching entries 0 to 2.
        /// </summary>
        private RotatePrimitive(Diagram diagram) : base(diagram) 
        {
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Creates no terminals itself.
        /// </summary>
        private RotatePrimitive(Diagram newParentDiagram, RotatePrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a new <see cref="RotatePrimitive"/> on the given diagram.
        /// </summary>
        /// <param name="diagram">The diagram to contain the node.</param>
        /// <returns>The new <see cref="RotatePrimitive"/>.</returns>
        public static RotatePrimitive Create(Diagram diagram)
        {
            return new RotatePrimitive(diagram);
        }

        /// <inheritdoc />
        public override int ResourceId
        {
            get
            {
                return StaticResourceId;
            }
        }

        /// <summary>
        /// Gets the TypeSpecificPrimitiveData for RotatePrimitive.
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get
            {
                return _primitiveData;
            }
        }

        /// <summary>
        /// Gets the type specific data for the node.
        /// </summary>
        public override TypeSpecificPrimitiveData TypeSpecificData
        {
            get
            {
                return StaticTypeSpecificData;
            }
        }

        /// <summary>
        /// Gets the static TypeSpecificTerminalData at the specified index.
        /// </summary>
        /// <param name="index">The index of the term in question.</param>
        /// <returns>TypeSpecificTerminalData.</returns>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // The bound 3 is the entry count.
            Verifier.Verify(index, (index < 3) && (index >= 0), ExceptionGenerator.ArgumentOutOfRange, "index");
            return _terminalData[index];
        }

        /// <summary>
        /// Gets the TypeSpecificTerminalData at the specified index.
        /// </summary>
        /// <param name="index">The index of the term in question.</param>
        /// <returns>TypeSpecificTerminalData.</returns>
        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }

        /// <summary>
        /// Copies this node into the specified diagram.
        /// </summary>
        /// <param name="newParentNode">The diagram to receive the new node.</param>
        /// <param name="copyInfo">Contains a dictionary of source model objects and their copies.</param>
        /// <returns>The copied node.</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The parent must be a Diagram, or the cast throws.
            RotatePrimitive nodeCopy = new RotatePrimitive((Diagram)newParentNode, this, copyInfo);
            return nodeCopy;
        }

        /// <summary>
        /// Returns the x rotated left by y.
        /// </summary>
        public Terminal XRotatedLeftByYTerminal
        {
            get
            {
                // Index 0 is the output.
                return Terminals[0];
            }
        }

        /// <summary>
        /// Returns the x.
        /// </summary>
        public Terminal XTerminal
        {
            get
            {
                // Index 1 is x, an Int32 input.
                return Terminals[1];
            }
        }

        /// <summary>
        /// Returns the y.
        /// </summary>
        public Terminal YTerminal
        {
            get
            {
                // Index 2 is y, the SByte input.
                return Terminals[2];
            }
        }
    }
}
