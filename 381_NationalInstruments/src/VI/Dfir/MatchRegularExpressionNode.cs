/*
 * Describes a regular-expression match as a plugin node and lowers it at compile time into a call
 * to a resolved implementation. TerminalInfo builds a fixed layout of six inputs and five outputs,
 * then one string output per requested submatch, and the index-based accessors depend on that
 * exact order. DoTypePropagationAsync checks the wiring and pins the input types. DecomposeAsync,
 * which is always requested, resolves the implementation, creates a method call, and maps this
 * node's terminals onto it by name. It fills unwired optional inputs with constants and splits the
 * call's matched-substrings array into the individual submatch outputs through an array index
 * node.
 */
using System.Threading.Tasks;
using System.Collections.Generic;

using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir.Plugin;

using CommonModelFramework = NationalInstruments.CommonModel;

namespace NationalInstruments.VI.Dfir
{
    
    /// <summary>
    /// This node returns all the matching submatches from a regular expression match into a string.
    /// </summary>
    public sealed class MatchRegularExpressionNode : PluginNode
    {
        /// <summary>
        /// The six fixed inputs occupy terminal indexes 0 through 5, in the order they are added in
        /// TerminalInfo.
        /// </summary>
        private const int FixedInputTerminalCount = 6;
        /// <summary>
        /// The five fixed outputs follow the inputs at indexes 6 through 10, so the first submatch
        /// terminal is at index 11 (6 + 5).
        /// </summary>
        private const int FixedOutputTerminalCount = 5;
        /// <summary>
        /// These side indexes address terminals on the resolved method call by connector side and
        /// position, not on this node; they are used only in DecomposeAsync and do not follow this
        /// node's terminal indexes.
        /// </summary>
        private CommonModelFramework.SideIndex InputSideIndex
        {
            get { return new CommonModelFramework.SideIndex(CommonModelFramework.TerminalSide.Bottom, 0); }
        }
        private CommonModelFramework.SideIndex RegularExpressionSideIndex
        {
            get { return new CommonModelFramework.SideIndex(CommonModelFramework.TerminalSide.Bottom, 1); }
        }
        private CommonModelFramework.SideIndex OffsetSideIndex
        {
            get { return new CommonModelFramework.SideIndex(CommonModelFramework.TerminalSide.Bottom, 3); }
        }
        private CommonModelFramework.SideIndex ErrorInSideIndex
        {
            get { return new CommonModelFramework.SideIndex(CommonModelFramework.TerminalSide.Bottom, 4); }
        }
        private CommonModelFramework.SideIndex IgnoreCaseSideIndex
        {
            // Ignore case and multiline sit on the right side of the method call, while the other
            // inputs are on the bottom.
            get { return new CommonModelFramework.SideIndex(CommonModelFramework.TerminalSide.Right, 0); }
        }
        private CommonModelFramework.SideIndex MultiLineSideIndex
        {
            get { return new CommonModelFramework.SideIndex(CommonModelFramework.TerminalSide.Right, 1); }
        }
        /// <summary>
        /// The five fixed outputs map to top positions 0 through 4, in the same order as this
        /// node's outputs 6 through 10.
        /// </summary>
        private CommonModelFramework.SideIndex BeforeMatchSideIndex
        {
            get { return new CommonModelFramework.SideIndex(CommonModelFramework.TerminalSide.Top, 0); }
        }
        private CommonModelFramework.SideIndex WholeMatchSideIndex
        {
            get { return new CommonModelFramework.SideIndex(CommonModelFramework.TerminalSide.Top, 1); }
        }
        private CommonModelFramework.SideIndex AfterMatchSideIndex
        {
            get { return new CommonModelFramework.SideIndex(CommonModelFramework.TerminalSide.Top, 2); }
        }
        private CommonModelFramework.SideIndex OffsetPastMatchSideIndex
        {
            get { return new CommonModelFramework.SideIndex(CommonModelFramework.TerminalSide.Top, 3); }
        }
        private CommonModelFramework.SideIndex ErrorOutSideIndex
        {
            get { return new CommonModelFramework.SideIndex(CommonModelFramework.TerminalSide.Top, 4); }
        }
        /// <summary>
        /// The matched substrings come out of the method call as one array on the left side, which
        /// DecomposeAsync splits into the submatch outputs.
        /// </summary>
        private CommonModelFramework.SideIndex MatchedSubstringsSideIndex
        {
            get { return new CommonModelFramework.SideIndex(CommonModelFramework.TerminalSide.Left, 2); }
        }

        /// <summary>
        /// Builds the terminal list in index order: input string, reg ex, offset, error in, ignore
        /// case, multiline, then the five fixed outputs, then numberOfElements submatch outputs.
        /// </summary>
        private static PluginNodeTerminalInfo TerminalInfo(int numberOfElements)
        {
            // At least one submatch output is required; zero or a negative count fails
            // verification before any terminal is built.
            Verifier.Verify(numberOfElements, numberOfElements > 0,
                            ExceptionGenerator.ArgumentOutOfRange,
                            "numberOfElementOutputs");
            // The order of entries in this list fixes the indexes used by every terminal accessor
            // below, so inserting or reordering entries shifts all of them.
            List<CommonPluginNodeTerminalInfo> terminalInfo =
                     new List<CommonPluginNodeTerminalInfo>
                     {    new CommonPluginNodeTerminalInfo
                         {
                             DataType = PFTypes.String,
                             Direction = NationalInstruments.Dfir.Direction.Input,
                             Name = "input string"
                         }, 
                         new CommonPluginNodeTerminalInfo
                         {
                             DataType = PFTypes.String,
                             Direction = NationalInstruments.Dfir.Direction.Input,
                             Name = "reg ex"
                         }, 
                         new CommonPluginNodeTerminalInfo
                         {
                             DataType = PFTypes.Int32,
                             Direction = NationalInstruments.Dfir.Direction.Input,
                             Name = "offset"
                         },
                         new CommonPluginNodeTerminalInfo
                         {
                             DataType = PFTypes.Error,
                             Direction = NationalInstruments.Dfir.Direction.Input,
                             Name = "error in"
                         },
                         new CommonPluginNodeTerminalInfo
                         {
                             DataType = PFTypes.Boolean,
                             Direction = NationalInstruments.Dfir.Direction.Input,
                             Name = "ignore case"
                         },
                         new CommonPluginNodeTerminalInfo
                         {
                             DataType = PFTypes.Boolean,
                             Direction = NationalInstruments.Dfir.Direction.Input,
                             Name = "multiline"
                         }, 
                         new CommonPluginNodeTerminalInfo
                         {
                             DataType = PFTypes.String,
                             Direction = NationalInstruments.Dfir.Direction.Output,
                             Name = "before match"
                         },
                         new CommonPluginNodeTerminalInfo
                         {
                             DataType = PFTypes.String,
                             Direction = NationalInstruments.Dfir.Direction.Output,
                             Name = "whole match"
                         }, 
                         new CommonPluginNodeTerminalInfo
                         {
                             DataType = PFTypes.String,
                             Direction = NationalInstruments.Dfir.Direction.Output,
                             Name = "after match"
                         }, 
                         new CommonPluginNodeTerminalInfo
                         {
                             DataType = PFTypes.Int32,
                             Direction = NationalInstruments.Dfir.Direction.Output,
                             Name = "offset past match"
                         },
                         new CommonPluginNodeTerminalInfo
                         {
                             DataType = PFTypes.Error,
                             Direction = NationalInstruments.Dfir.Direction.Output,
                             Name = "error out"
                         }      
                     };
            // Each submatch output is a string named "submatch" plus a 1-based number, for example
            // "submatch1" and "submatch2" for a count of 2.
            for (int i = 0; i < numberOfElements; i++)
            {
                // DecomposeAsync associates terminals by name, so these generated names must stay
                // distinct from each other and from the fixed terminal names.
                terminalInfo.Add(new CommonPluginNodeTerminalInfo { DataType = PFTypes.String, Direction = NationalInstruments.Dfir.Direction.Output, Name = "submatch" + (i+1) });               
            }
            return new PluginNodeTerminalInfo(terminalInfo);
        }

        /// <summary>
        /// Used only by Create; the terminal layout comes entirely from TerminalInfo.
        /// </summary>
        private MatchRegularExpressionNode(Diagram parentDiagram, int numberOfInputs)
            : base(parentDiagram, TerminalInfo(numberOfInputs))
        {
        }

        /// <summary>
        /// Copy constructor: the base class builds the new node from nodeToCopy and copyInfo, so
        /// the submatch count carries over without calling TerminalInfo again.
        /// </summary>
        private MatchRegularExpressionNode(Diagram newParentDiagram, MatchRegularExpressionNode nodeToCopy, NodeCopyInfo copyInfo) :
            base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// See MatchRegularExpressionNode.CopyNodeInto
        /// </summary>
        /// <param name="newParentNode">See Node.CopyNodeInto</param>
        /// <param name="copyInfo">See Node.CopyNodeInto</param>
        /// <returns>See Node.CopyNodeInto</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The new parent is cast to Diagram, so copying into any other kind of node throws an
            // invalid cast exception.
            return new MatchRegularExpressionNode((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Input terminal.
        /// </summary>
        public Terminal InputTerminal
        {
            get
            {
                // Index 0 is the first entry added in TerminalInfo.
                return Terminals[0];
            }
        }

        /// <summary>
        /// RegularExpression terminal.
        /// </summary>
        public Terminal RegularExpressionTerminal
        {
            get
            {
                return Terminals[1];
            }
        }

        /// <summary>
        /// ErrorIn terminal.
        /// </summary>
        public Terminal ErrorInTerminal
        {
            get
            {
                // Error in is the fourth entry in TerminalInfo, so it sits at index 3 even though
                // its accessor is declared before OffsetTerminal.
                return Terminals[3];
            }
        }

        /// <summary>
        /// Offset terminal.
        /// </summary>
        public Terminal OffsetTerminal
        {
            get
            {
                // Offset was added third, so it sits at index 2.
                return Terminals[2];
            }
        }

        /// <summary>
        /// Multiline terminal.
        /// </summary>
        public Terminal MultilineTerminal
        {
            get
            {
                // Multiline was added after ignore case, so it sits at index 5 and ignore case at
                // index 4.
                return Terminals[5];
            }
        }

        /// <summary>
        ///  Ignore case terminal.
        /// </summary>
        public Terminal IgnoreCaseTerminal
        {
            get
            {
                return Terminals[4];
            }
        }

        /// <summary>
        /// Before match terminal.
        /// </summary>
        public Terminal BeforeMatchTerminal
        {
            get
            {
                // The outputs start at index 6, right after the six inputs.
                return Terminals[6];
            }
        }

        /// <summary>
        /// After match terminal.
        /// </summary>
        public Terminal AfterMatchTerminal
        {
            get
            {
                // After match was added third among the outputs (6 + 2), after whole match at
                // index 7.
                return Terminals[8];
            }
        }

        /// <summary>
        /// Whole match terminal.
        /// </summary>
        public Terminal WholeMatchTerminal
        {
            get
            {
                return Terminals[7];
            }
        }

        /// <summary>
        /// Offset past match terminal.
        /// </summary>
        public Terminal OffsetPastMatchTerminal
        {
            get
            {
                // Offset past match is the fourth output, 6 + 3.
                return Terminals[9];
            }
        }

        /// <summary>
        /// Error out terminal.
        /// </summary>
        public Terminal ErrorOutTerminal
        {
            get
            {
                // Error out is the last fixed terminal; submatch terminals start right after it.
                return Terminals[10];
            }
        }
        
        /// <summary>
        ///  Gets a growable submatch terminal.
        /// </summary>
        /// <param name="index">Index of the growable terminal to get</param>
        /// <returns>Element growable terminal at the specified index</returns>
        public Terminal GetGrowableTerminal(int index)
        {
            // Skips the eleven fixed terminals, so index 0 maps to Terminals[11]. No bounds check
            // happens here; valid indexes run from 0 to NumberOfGrowableInputs - 1.
            return Terminals[FixedInputTerminalCount + FixedOutputTerminalCount  + index];
        }

        
        /// <summary>
        /// Number of growable output terminals.
        /// </summary>
        public int NumberOfGrowableInputs
        {
            // Counts the submatch outputs as the total minus the eleven fixed terminals; for
            // example, a node created with 3 submatches has 14 terminals and returns 3.
            get { return Terminals.Count - (FixedInputTerminalCount + FixedOutputTerminalCount); }
        }


         /// <summary>
        /// See PluginNode.GetTerminalNameByIndex
        /// </summary>
        /// <param name="index">See PluginNode.GetTerminalNameByIndex</param>
        /// <returns>See PluginNode.GetTerminalNameByIndex</returns>
        protected override string GetTerminalNameByIndex(int index)
        {
            // Returns the name stored on the terminal, such as "reg ex" or "submatch2".
            return Terminals[index].Name;
        }

        /// <summary>
        /// Creation method for a node with the given number of submatch outputs.
        /// </summary>
        /// <param name="parentDiagram">Diagram that should contain this node.</param>
        /// <param name="numberOfInputs">The number of submatch outputs.</param>
        /// <returns>Newly created node.</returns>
        public static MatchRegularExpressionNode Create(Diagram parentDiagram, int numberOfInputs)
        {
            // numberOfInputs is the submatch output count and goes straight to TerminalInfo, which
            // rejects values below 1.
            return new MatchRegularExpressionNode(parentDiagram, numberOfInputs);
        }

        #region Analysis methods
        /// <summary>
        /// Returns only AlwaysDecompose
        /// </summary>
        /// <param name="targetInfo">See PluginNode.DecomposeWhen</param>
        /// <returns>The decompose strategy for this node.</returns>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // The node is always replaced during decomposition, whatever the target, so
            // DecomposeAsync is the only lowering path.
            return DecomposeStrategy.AlwaysDecompose;
        }

        /// <summary>
        /// See PluginNode.DecomposeAsync
        /// </summary>
        /// <param name="diagram">See PluginNode.DecomposeAsync</param>
        /// <param name="terminalAssociator">See PluginNode.DecomposeAsync</param>
        /// <param name="targetInfo">See PluginNode.DecomposeAsync</param>
        /// <param name="cancellationToken">See PluginNode.DecomposeAsync</param>
        /// <returns>A task representing the asynchronous operation.</returns>
        public override async Task DecomposeAsync(Diagram diagram,
            DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // Looks up the implementation by its qualified name; Item1 of the result is the
            // resolved type and Item2 is the file passed to MethodCall.Create.
            var resolutionResult = await ResolveUtilities.ResolveDependencyAsync(diagram, new QualifiedName(new[] { "NI", "G Core", "Strings", "Match Regular Expression_Execute.gvi" }));
            var expandNodeType = resolutionResult.Item1;
            var expandNodeFile = resolutionResult.Item2;

            // Holds the candidate overloads for the call; only the function branch adds an entry.
            var overloads = new List<ValriTor>();
            // The terminal mapping below runs only when the resolved type is a function.
            if (expandNodeType.IsFunction())
            {
                // If we always resolve to the expandNodeType, there is no need to write a native function dispatcher and compile error messages.
                overloads.Add(expandNodeType);

                // Requests twelve terminals: the eleven fixed terminals plus one for the
                // matched-substrings array output.
                var methodCall = MethodCall.Create(diagram, overloads, FixedInputTerminalCount + FixedOutputTerminalCount + 1, expandNodeFile);
                // Selects the single overload added above, then refreshes the call's terminals, so
                // the side-index lookups that follow find terminals for that overload.
                methodCall.ResolvedOverload = 0;
                methodCall.UpdateTerminals();
                // Association is by this node's terminal name, so each name must be unique on the
                // node for the mapping to land on the right terminal.
                terminalAssociator.AssociateTerminalByName(InputTerminal.Name, methodCall.GetTerminalFromSideIndex(InputSideIndex));
                terminalAssociator.AssociateTerminalByName(RegularExpressionTerminal.Name, methodCall.GetTerminalFromSideIndex(RegularExpressionSideIndex));

                // An unwired offset is not associated; instead, a constant holding the default
                // value of the offset data type is wired into the call.
                if (OffsetTerminal.IsConnected)
                {
                    terminalAssociator.AssociateTerminalByName(OffsetTerminal.Name, methodCall.GetTerminalFromSideIndex(OffsetSideIndex));
                }
                else
                {
                    // The constant takes OffsetTerminal.DataType, which DoTypePropagationAsync
                    // sets to Int32.
                    var constant = OffsetTerminal.DataType.CreateDefaultValue();

                    WiringHelpers.WireTogether(Constant.Create(diagram, constant, OffsetTerminal.DataType).OutputTerminal,
                        methodCall.GetTerminalFromSideIndex(OffsetSideIndex), SourceModelIdCollection.Empty);
                }

                // Unwired multiline and ignore case inputs each get a constant false, so the call
                // always receives a value for both options.
                if (MultilineTerminal.IsConnected)
                {
                    terminalAssociator.AssociateTerminalByName(MultilineTerminal.Name, methodCall.GetTerminalFromSideIndex(MultiLineSideIndex));
                }
                else
                {
                    WiringHelpers.WireTogether(Constant.Create(diagram, false, PFTypes.Boolean).OutputTerminal, methodCall.GetTerminalFromSideIndex(MultiLineSideIndex), SourceModelIdCollection.Empty);
                }

                if (IgnoreCaseTerminal.IsConnected)
                {
                    terminalAssociator.AssociateTerminalByName(IgnoreCaseTerminal.Name, methodCall.GetTerminalFromSideIndex(IgnoreCaseSideIndex));
                }
                else
                {
                    WiringHelpers.WireTogether(Constant.Create(diagram, false, PFTypes.Boolean).OutputTerminal, methodCall.GetTerminalFromSideIndex(IgnoreCaseSideIndex), SourceModelIdCollection.Empty);
                }

                // Error in and every fixed output are associated unconditionally, whether or not
                // they are wired.
                terminalAssociator.AssociateTerminalByName(ErrorInTerminal.Name, methodCall.GetTerminalFromSideIndex(ErrorInSideIndex));
                terminalAssociator.AssociateTerminalByName(BeforeMatchTerminal.Name, methodCall.GetTerminalFromSideIndex(BeforeMatchSideIndex));
                terminalAssociator.AssociateTerminalByName(AfterMatchTerminal.Name, methodCall.GetTerminalFromSideIndex(AfterMatchSideIndex));
                terminalAssociator.AssociateTerminalByName(WholeMatchTerminal.Name, methodCall.GetTerminalFromSideIndex(WholeMatchSideIndex));
                terminalAssociator.AssociateTerminalByName(OffsetPastMatchTerminal.Name, methodCall.GetTerminalFromSideIndex(OffsetPastMatchSideIndex));
                terminalAssociator.AssociateTerminalByName(ErrorOutTerminal.Name, methodCall.GetTerminalFromSideIndex(ErrorOutSideIndex));

                // Creates an array index node with one element terminal per submatch output, which
                // reads elements from the call's matched-substrings array.
                var arrayIndexNode = ArrayIndexNode.Create(diagram, 1, NumberOfGrowableInputs);
                // Feeds the method call's left-side array output into the array index node.
                WiringHelpers.WireTogether(methodCall.GetTerminalFromSideIndex(MatchedSubstringsSideIndex), arrayIndexNode.ArrayInTerminal, SourceModelIdCollection.Empty);

                // Each submatch output takes the array index node's element terminal at the same
                // position; for example, submatch1 maps to element 0 and submatch3 maps to element
                // 2.
                for (int index = 0; index < NumberOfGrowableInputs; ++index)
                {
                    terminalAssociator.AssociateTerminalByName(GetGrowableTerminal(index).Name, arrayIndexNode.GetElementTerminal(index));
                }
            }
            else
            {
                // If the resolved type is not a function, a native call is created from the
                // overloads list and none of this node's terminals are associated.
                MethodCall.CreateNativeCall(diagram, overloads, DispatchFlags.None);
            }
        }

        /// <summary>
        /// See PluginNode.DoTypePropagationAsync
        /// </summary>
        /// <param name="node">See PluginNode.DoTypePropagationAsync</param>
        /// <param name="typePropagationAccessor">See PluginNode.DoTypePropagationAsync</param>
        /// <param name="cancellationToken">See PluginNode.DoTypePropagationAsync</param>
        /// <returns>A task representing the asynchronous operation.</returns>
        public override Task DoTypePropagationAsync(
            Node node,
            ITypePropagationAccessor typePropagationAccessor,
            CompileCancellationToken cancellationToken)
        {
            // The input string and the regular expression must be wired; the offset is only
            // recommended, matching the default constant that DecomposeAsync supplies.
            SemanticAnalysisTools.TestRequiredTerminalConnected(InputTerminal);
            SemanticAnalysisTools.TestRequiredTerminalConnected(RegularExpressionTerminal);
            SemanticAnalysisTools.TestRecommendedTerminalConnected(OffsetTerminal);

            // Input types are set to fixed types regardless of what is wired, and the output and
            // submatch terminal types are not changed here.
            InputTerminal.DataType = PFTypes.String;
            RegularExpressionTerminal.DataType = PFTypes.String;
            ErrorInTerminal.DataType = PFTypes.Error;
            OffsetTerminal.DataType = PFTypes.Int32;
            MultilineTerminal.DataType = PFTypes.Boolean;
            IgnoreCaseTerminal.DataType = PFTypes.Boolean;

            // The work runs synchronously, so an already completed task is returned.
            return AsyncHelpers.CompletedTask;
        }
        #endregion
    }
}
