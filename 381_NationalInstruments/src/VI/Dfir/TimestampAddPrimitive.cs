/*
 * Defines the Add primitive for timestamps, with inputs "x" and "y" and one output "x+y". A static
 * terminal table and a primitive descriptor are shared by all instances and returned through the
 * type-specific data accessors. Type propagation decides which input is the timestamp: that input
 * keeps its type, the other input is forced to Double, and the output becomes Timestamp, or a
 * timestamp array when an array is involved. The node joins the "NI:Add" overload group and
 * decomposes during pass 1.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.VI.Dfir
{
    public sealed class TimestampAddPrimitive : PluginPrimitiveNode, IOverloadGroup
    {

        /// <summary>
        /// The same number is returned by ResourceId and stored in the primitive descriptor, so the
        /// two always agree.
        /// </summary>
        public const int StaticResourceId = 1050;

        private static TypeSpecificPrimitiveData _primitiveData;
        /// <summary>
        /// The list order is output, x, y, which is the order of the Terminals indices used by the
        /// accessors. The label indices are not in that order: "x" has label 2 and "y" has label 1.
        /// </summary>
        private static List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>()
        {

            new TypeSpecificTerminalData(
            name: "x+y",
            labelIndex: 0,
            terminalIndex: 0,
            isInput: false,
            isOutput: true,
            isStatic: false,
            isField: true,
            isStaticField: false,
            isRefnum: false,
            isOutputAnArray: false,
            dataType: PFTypes.Timestamp,
          sideIndex: new SideIndex(TerminalSide.Right, 0)
            ),

            new TypeSpecificTerminalData(
            name: "x",
            labelIndex: 2,
            terminalIndex: 0,
            isInput: true,
            isOutput: false,
            isStatic: true,
            isField: false,
            isStaticField: false,
            isRefnum: false,
            isOutputAnArray: false,
            dataType: PFTypes.Timestamp,
          sideIndex: new SideIndex(TerminalSide.Left, 0)
            ),

            new TypeSpecificTerminalData(
            name: "y",
            labelIndex: 1,
            terminalIndex: 0,
            isInput: true,
            isOutput: false,
            isStatic: true,
            isField: false,
            isStaticField: false,
            isRefnum: false,
            isOutputAnArray: false,
            dataType: PFTypes.Timestamp,
          sideIndex: new SideIndex(TerminalSide.Left, 1)
            )
        };

        /// <summary>
        /// C# runs static field initializers before the static constructor body, so _terminalData
        /// is already filled in when it is passed here as terminals.
        /// </summary>
        static TimestampAddPrimitive()
        {
            _primitiveData = new TypeSpecificPrimitiveData(
                                    primitiveType: PrimitiveProc.Add,
                                    functionType: 0,
                                    displayName: "Add",
                                    resourceId: StaticResourceId,
                                    numberOfLabels: 3,
                                    numberOfInputTerminals: 2,
                                    numberOfOutputTerminals: 1,
                                    cpcId: 4802,
                                    primitiveId: 2,
                                    optionFlags: 0,
                                    isExcludedFromLib: false,
                                    terminals: _terminalData,
                                    isVectorizable: true,
                                    terminalDataIsSorted: false,
                                    isInPlace: true);
        }

        /// <summary>
        /// The constructor is private, so new nodes are made only through Create, and their
        /// terminals are built from the shared terminal table.
        /// </summary>
        private TimestampAddPrimitive(Diagram diagram)
            : base(diagram
                   , GetTerminalInfo(_terminalData)
                  )
        {
        }
        private TimestampAddPrimitive(Diagram newParentDiagram,
                                      TimestampAddPrimitive nodeToCopy,
                                      NodeCopyInfo copyInfo)
            : base(newParentDiagram,
                   nodeToCopy,
                   copyInfo)
        {
        }
        public static TimestampAddPrimitive Create(Diagram diagram)
        {
            return new TimestampAddPrimitive(diagram);
        }

        /// <summary>
        /// LabVIEW Resource ID
        /// </summary>
        public override int ResourceId
        {
            get { return StaticResourceId; }
        }
        /// <summary>
        /// This primitive's type specific IR information.
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get { return _primitiveData; }
        }
        /// <summary>
        /// This instance's type specific IR informaion.
        /// </summary>
        public override TypeSpecificPrimitiveData TypeSpecificData
        {
            get { return StaticTypeSpecificData; }

        }
        /// <summary>
        /// The index must be 0, 1 or 2, matching the three table entries; any other value fails
        /// verification with ArgumentOutOfRange before the list is read.
        /// </summary>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            Verifier.Verify(index,
                            (index >= 0) && (index < 3),
                            ExceptionGenerator.ArgumentOutOfRange,
                            "index");

            return _terminalData[index];
        }
        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new TimestampAddPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Terminal Definition for x+y
        /// </summary>
        public NationalInstruments.Dfir.Terminal XplusYTerminal
        {
            get { return Terminals[0]; }
        }

        /// <summary>
        /// Terminal Definition for y
        /// </summary>
        public NationalInstruments.Dfir.Terminal YTerminal
        {
            get { return Terminals[2]; }
        }

        /// <summary>
        /// Terminal Definition for x
        /// </summary>
        public NationalInstruments.Dfir.Terminal XTerminal
        {
            get { return Terminals[1]; }
        }

        public override DecomposeStrategy DecomposeWhen(Compiler.SemanticAnalysis.ISemanticAnalysisTargetInfo targetInfo)
        {
            return DecomposeStrategy.DuringPass1;
        }

        /// <summary>
        /// All nodes of this class report the same group, "NI:Add", and use the full type name as
        /// their sub-id.
        /// </summary>
        public string OverloadGroup
        {
            get { return @"NI:Add"; }
        }

        public string OverloadGroupSubId
        {
            get { return typeof(TimestampAddPrimitive).ToString(); }
        }

        /// <summary>
        /// This is a plain settable property and is not read anywhere in this class.
        /// </summary>
        public Node OriginalNode
        {
            get;
            set;
        }

        public SideIndex GetSideIndexFromTerminal(Terminal terminal)
        {
            return GetSideIndexFromTerminalHelper(_terminalData, terminal);
        }

        /// <summary>
        /// Both inputs are required; after the wired types are pulled in, the branches are tested
        /// in order and the first match wins. For example, if x is a timestamp and y is a 2-D
        /// array, y becomes a 2-D Double array and the output becomes a 2-D timestamp array.
        /// </summary>
        public override Task DoTypePropagationAsync(Node node, Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, Compiler.CompileCancellationToken cancellationToken)
        {
            Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRequiredTerminalConnected(YTerminal);
            Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRequiredTerminalConnected(XTerminal);
            Compiler.SemanticAnalysis.SemanticAnalysisTools.PullInputTypes(this);

            // Scalar timestamp inputs are checked before timestamp arrays. So if x is a scalar
            // timestamp and y is a timestamp array, y is retyped as a Double array of the same
            // rank.
            if (XTerminal.IsConnected && XTerminal.DataType.IsTimestamp())
            {
                if (YTerminal.IsConnected && YTerminal.DataType.IsArray())
                {
                    // Reading the rank again after the reassignment gives the same value, because
                    // the new Double array keeps y's rank.
                    YTerminal.DataType = PFTypes.Double.MakeArray(YTerminal.DataType.GetRank());
                    XplusYTerminal.DataType = PFTypes.Timestamp.MakeArray(YTerminal.DataType.GetRank());
                }
                else
                {
                    YTerminal.DataType = PFTypes.Double;
                    XplusYTerminal.DataType = PFTypes.Timestamp;
                }
            }
            else if (YTerminal.IsConnected && YTerminal.DataType.IsTimestamp())
            {
                if (XTerminal.IsConnected && XTerminal.DataType.IsArray())
                {
                    XTerminal.DataType = PFTypes.Double.MakeArray(XTerminal.DataType.GetRank());
                    XplusYTerminal.DataType = PFTypes.Timestamp.MakeArray(XTerminal.DataType.GetRank());
                }
                else
                {
                    XTerminal.DataType = PFTypes.Double;
                    XplusYTerminal.DataType = PFTypes.Timestamp;
                }
            }
            else if (XTerminal.IsConnected && XTerminal.DataType.IsArray() && XTerminal.DataType.GetElementType().IsTimestamp())
            {
                YTerminal.DataType = PFTypes.Double;
                XplusYTerminal.DataType = PFTypes.Timestamp.MakeArray(XTerminal.DataType.GetRank());
            }
            else if (YTerminal.IsConnected && YTerminal.DataType.IsArray() && YTerminal.DataType.GetElementType().IsTimestamp())
            {
                XTerminal.DataType = PFTypes.Double;
                XplusYTerminal.DataType = PFTypes.Timestamp.MakeArray(YTerminal.DataType.GetRank());
            }
            else
            {
                // If neither input carries a timestamp type, the default signature applies: x is
                // Timestamp, y is Double and x+y is Timestamp.
                YTerminal.DataType = PFTypes.Double;
                XTerminal.DataType = PFTypes.Timestamp;
                XplusYTerminal.DataType = PFTypes.Timestamp;
            }

            return AsyncHelpers.CompletedTask;
        }
    }
}
