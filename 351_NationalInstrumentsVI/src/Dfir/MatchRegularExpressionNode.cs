/*
 * Stands for a regular-expression match on the diagram and, after semantic analysis, replaces
 * itself with a call to a resolved library function plus an array index node. DefaultTerminalInfo
 * lays out the terminals: six fixed inputs, five fixed outputs, then one string output per
 * submatch. DoTypePropagationAsync pins the input types and flags required wires before
 * decomposition. DecomposeAsync then uses the private SideIndex properties to find each connector
 * on the called function. It routes every outer terminal to its inner counterpart and feeds
 * constants into optional inputs left unwired. It splits the function's bottom array output into
 * the per-submatch outputs.
 */
using NationalInstruments;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.ExecutionFramework;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Plugin Node to represent the Match Regular Expression function
    /// </summary>
    public sealed class MatchRegularExpressionNode : PluginNode
    {
        /// <summary>
        /// Each SideIndex property names a connector on the called function's connector pane by
        /// side and position. These properties are only used in DecomposeAsync, where they select
        /// inner terminals. Editing one reroutes a wire to a different inner connector.
        /// </summary>
        private NationalInstruments.CommonModel.SideIndex InputSideIndex
        {
            get
            {
                return new SideIndex(NationalInstruments.CommonModel.TerminalSide.Middle, 0);
            }
        }

        private NationalInstruments.CommonModel.SideIndex RegularExpressionSideIndex
        {
            get
            {
                return new SideIndex(NationalInstruments.CommonModel.TerminalSide.Middle, 1);
            }
        }

        private NationalInstruments.CommonModel.SideIndex OffsetSideIndex
        {
            get
            {
                return new SideIndex(NationalInstruments.CommonModel.TerminalSide.Middle, 3);
            }
        }

        private NationalInstruments.CommonModel.SideIndex ErrorInSideIndex
        {
            get
            {
                return new SideIndex(NationalInstruments.CommonModel.TerminalSide.Middle, 4);
            }
        }

        private NationalInstruments.CommonModel.SideIndex IgnoreCaseSideIndex
        {
            get
            {
                return new SideIndex(NationalInstruments.CommonModel.TerminalSide.Right, 0);
            }
        }

        private NationalInstruments.CommonModel.SideIndex MultiLineSideIndex
        {
            get
            {
                return new SideIndex(NationalInstruments.CommonModel.TerminalSide.Right, 1);
            }
        }

        private NationalInstruments.CommonModel.SideIndex BeforeMatchSideIndex
        {
            get
            {
                // Left-side positions 0 to 4 are the called function's outputs. They receive the
                // before, whole, after, offset-past and error-out terminals.
                return new SideIndex(NationalInstruments.CommonModel.TerminalSide.Left, 0);
            }
        }

        private NationalInstruments.CommonModel.SideIndex WholeMatchSideIndex
        {
            get
            {
                return new SideIndex(NationalInstruments.CommonModel.TerminalSide.Left, 1);
            }
        }

        private NationalInstruments.CommonModel.SideIndex AfterMatchSideIndex
        {
            get
            {
                return new SideIndex(NationalInstruments.CommonModel.TerminalSide.Left, 2);
            }
        }

        private NationalInstruments.CommonModel.SideIndex OffsetPastMatchSideIndex
        {
            get
            {
                return new SideIndex(NationalInstruments.CommonModel.TerminalSide.Left, 3);
            }
        }

        private NationalInstruments.CommonModel.SideIndex ErrorOutSideIndex
        {
            get
            {
                return new SideIndex(NationalInstruments.CommonModel.TerminalSide.Left, 4);
            }
        }

        private NationalInstruments.CommonModel.SideIndex MatchedSubstringsSideIndex
        {
            get
            {
                // The matched substrings come out as one array on the bottom side. DecomposeAsync
                // indexes this array to fill the growable submatch terminals.
                return new SideIndex(NationalInstruments.CommonModel.TerminalSide.Bottom, 2);
            }
        }

        /// <summary>
        /// The two counts must stay equal to the number of fixed entries DefaultTerminalInfo
        /// creates: six inputs and five outputs, eleven terminals in all. GetGrowableTerminal and
        /// NumberOfGrowableInputs subtract this total to find the submatch terminals.
        /// </summary>
        private const int FixedInputTerminalCount = 6;
        private const int FixedOutputTerminalCount = 5;

        /// <summary>
        /// The list order fixes the terminal indices that the accessor properties below rely on.
        /// Indices 0 to 5 are inputs, 6 to 10 are fixed outputs, and 11 upward are submatch
        /// outputs.
        /// </summary>
        private static IReadOnlyList<CommonPluginNodeTerminalInfo> DefaultTerminalInfo(int numberOfElements)
        {
            // A count of zero or below is rejected as out of range, so every node has at least one
            // submatch output.
            Verifier.Verify(numberOfElements, numberOfElements > 0, ExceptionGenerator.ArgumentOutOfRange, nameof(numberOfElements));

            var termInfo = new List<CommonPluginNodeTerminalInfo>
            {
                new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.String,
                    Direction = Direction.Input,
                    Name = "input string",
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.String,
                    Direction = Direction.Input,
                    Name = "reg ex",
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.Int32,
                    Direction = Direction.Input,
                    Name = "offset",
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.Error,
                    Direction = Direction.Input,
                    Name = "error in",
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.Boolean,
                    Direction = Direction.Input,
                    Name = "ignore case",
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.Boolean,
                    Direction = Direction.Input,
                    Name = "multiline",
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.String,
                    Direction = Direction.Output,
                    Name = "before match",
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.String,
                    Direction = Direction.Output,
                    Name = "whole match",
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.String,
                    Direction = Direction.Output,
                    Name = "after match",
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.Int32,
                    Direction = Direction.Output,
                    Name = "offset past match",
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.Error,
                    Direction = Direction.Output,
                    Name = "error out",
                },
            };

            // Names are numbered from 1, while positions are numbered from 0. With
            // numberOfElements = 2, the loop adds "submatch1" at index 11 and "submatch2" at index
            // 12.
            for(var i = 0; i < numberOfElements; i++)
            {
                termInfo.Add(
                    new CommonPluginNodeTerminalInfo
                    {
                        DataType = SolvaNia.String,
                        Direction = Direction.Output,
                        Name = $"submatch{i+1}",
                    });
            }

            return termInfo;
        }

        /// <summary>
        /// The count passed in becomes the number of submatch output terminals, not the number of
        /// input terminals.
        /// </summary>
        private MatchRegularExpressionNode(Diagram parentDiagram, int numberOfInputs)
            : base(parentDiagram, MatchRegularExpressionNode.DefaultTerminalInfo(numberOfInputs))
        {
        }

        /// <summary>
        /// Used by CopyNodeInto. It takes the terminal set from the node being copied, so a copy
        /// keeps the same submatch count.
        /// </summary>
        private MatchRegularExpressionNode(Diagram newParentDiagram, MatchRegularExpressionNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Copies the node to the new parent node.
        /// </summary>
        /// <param name="newParentNode">the new parent diagram or simple composite structure</param>
        /// <param name="copyInfo">the copy information</param>
        /// <returns>a copy of this node</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new MatchRegularExpressionNode((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// These indices follow the order of DefaultTerminalInfo. If that list is reordered, every
        /// accessor here must be updated with it.
        /// </summary>
        public Terminal StringInTerminal => this.Terminals[0];
        public Terminal RegularExpressionTerminal => this.Terminals[1];
        public Terminal OffsetInTerminal => this.Terminals[2];
        public Terminal ErrorInTerminal => this.Terminals[3];
        public Terminal IgnoreCaseTerminal => this.Terminals[4];
        public Terminal UseMultilineMatchTerminal => this.Terminals[5];
        public Terminal BeforeStringTerminal => this.Terminals[6];
        /// <summary>
        /// Index 8 is "after match" and index 7 is "whole match", matching the list order even
        /// though the properties are declared out of order.
        /// </summary>
        public Terminal AfterStringTerminal => this.Terminals[8];
        public Terminal MatchStringTerminal => this.Terminals[7];
        public Terminal OffsetOutTerminal => this.Terminals[9];
        public Terminal ErrorOutTerminal => this.Terminals[10];
        /// <summary>
        /// Index 0 is the first submatch output. With eleven fixed terminals,
        /// GetGrowableTerminal(0) returns Terminals[11]. No bounds check is made here beyond the
        /// Terminals indexer.
        /// </summary>
        public Terminal GetGrowableTerminal(int index)
        {
            return this.Terminals[FixedInputTerminalCount + FixedOutputTerminalCount + index];
        }

        /// <summary>
        /// Counts the submatch outputs by subtracting the fixed terminals from the total. A node
        /// with 14 terminals has 14 - 11 = 3.
        /// </summary>
        public int NumberOfGrowableInputs => Terminals.Count - (FixedInputTerminalCount + FixedOutputTerminalCount);

        /// <summary>
        /// numberOfInputs must be positive, as DefaultTerminalInfo checks, and sets how many
        /// submatch outputs the node has.
        /// </summary>
        public static MatchRegularExpressionNode Create(Diagram parentDiagram, int numberOfInputs)
        {
            return new MatchRegularExpressionNode(parentDiagram, numberOfInputs);
        }

        /// <summary>
        /// Determines when the node is decomposed into other nodes.
        /// This node is decomposed when compiling.
        /// </summary>
        /// <param name="targetInfo">Information about the compile target</param>
        /// <returns>The value for specifying when the Node is to be decomposed</returns>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // Decomposition waits until semantic analysis is finished, so DoTypePropagationAsync
            // has already set the terminal types before DecomposeAsync reads
            // OffsetInTerminal.DataType.
            return DecomposeStrategy.AfterSemanticAnalysis;
        }

        /// <summary>
        /// Decomposes the Node into a call of the Match Regular Expression function
        /// and an array index node for the submatches.
        /// If the function cannot be resolved, an unresolved call is created instead.
        /// </summary>
        /// <param name="diagram">the diagram in which to create the nodes</param>
        /// <param name="terminalAssociator">the associator for the terminal</param>
        /// <param name="targetInfo">information about the compile target</param>
        /// <param name="cancellationToken">the cancellation token for the compile</param>
        public override async Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken = default(CompileCancellationToken))
        {
            // The function that does the matching is found by qualified name, not by a direct
            // reference.
            var viName = new QualifiedName("NI", "G Core", "Strings", "Match Regular Expression_Execute.gvi");
            // First throws if resolution returns an empty sequence, so a missing dependency fails
            // here rather than reaching the unresolved branch below.
            var viEnvoy = (await ResolveUtilities.ResolveDependencyAsync(diagram, viName)).First();
            var signature = viEnvoy.Signature;
            var viLabel = viEnvoy.Name.AsCompilableDefinitionName;

            // Only a signature that is a function is wired up. Any other result falls through to
            // an unresolved call.
            if (signature.IsFunction())
            {
                // The call node's terminals are refreshed before any of them is looked up by side
                // index.
                var innerNode = MethodCall.Create(diagram, signature, 12, viLabel);

                innerNode.UpdateTerminals();
                terminalAssociator.AssociateTerminalByIdentifier(StringInTerminal.Identifier, innerNode.GetTerminalFromSideIndex(InputSideIndex));
                terminalAssociator.AssociateTerminalByIdentifier(RegularExpressionTerminal.Identifier, innerNode.GetTerminalFromSideIndex(RegularExpressionSideIndex));
                // An unwired offset gets a constant holding the default value of its type. Without
                // it, the called function's offset connector would be left unwired.
                if (OffsetInTerminal.IsConnected)
                {
                    terminalAssociator.AssociateTerminalByIdentifier(OffsetInTerminal.Identifier, innerNode.GetTerminalFromSideIndex(OffsetSideIndex));
                }
                else
                {
                    var defaultValue = OffsetInTerminal.DataType.CreateDefaultValue();
                    var parentInTerm = Constant.Create(diagram, defaultValue, OffsetInTerminal.DataType).OutputTerminal;
                    WiringHelpers.WireTogether(parentInTerm, innerNode.GetTerminalFromSideIndex(OffsetSideIndex), NationalInstruments.Dfir.SourceModelIdSource.NoId);
                }
                // An unwired multiline input is fed a false constant, so multiline matching stays
                // off unless it is wired.
                if (UseMultilineMatchTerminal.IsConnected)
                {
                    terminalAssociator.AssociateTerminalByIdentifier(UseMultilineMatchTerminal.Identifier, innerNode.GetTerminalFromSideIndex(MultiLineSideIndex));
                }
                else
                {
                    var parentInTerm = Constant.Create(diagram, false, SolvaNia.Boolean).OutputTerminal;
                    WiringHelpers.WireTogether(parentInTerm, innerNode.GetTerminalFromSideIndex(MultiLineSideIndex), NationalInstruments.Dfir.SourceModelIdSource.NoId);
                }
                // Ignore case gets the same treatment, defaulting to false, which means matching
                // is case-sensitive unless the input is wired.
                if (IgnoreCaseTerminal.IsConnected)
                {
                    terminalAssociator.AssociateTerminalByIdentifier(IgnoreCaseTerminal.Identifier, innerNode.GetTerminalFromSideIndex(IgnoreCaseSideIndex));
                }
                else
                {
                    var parentInTerm = Constant.Create(diagram, false, SolvaNia.Boolean).OutputTerminal;
                    WiringHelpers.WireTogether(parentInTerm, innerNode.GetTerminalFromSideIndex(IgnoreCaseSideIndex), NationalInstruments.Dfir.SourceModelIdSource.NoId);
                }
                // Error in and all five fixed outputs are associated whether or not they are
                // wired. Unlike the three optional inputs above, they get no constants.
                terminalAssociator.AssociateTerminalByIdentifier(ErrorInTerminal.Identifier, innerNode.GetTerminalFromSideIndex(ErrorInSideIndex));
                terminalAssociator.AssociateTerminalByIdentifier(BeforeStringTerminal.Identifier, innerNode.GetTerminalFromSideIndex(BeforeMatchSideIndex));
                terminalAssociator.AssociateTerminalByIdentifier(AfterStringTerminal.Identifier, innerNode.GetTerminalFromSideIndex(AfterMatchSideIndex));
                terminalAssociator.AssociateTerminalByIdentifier(MatchStringTerminal.Identifier, innerNode.GetTerminalFromSideIndex(WholeMatchSideIndex));
                terminalAssociator.AssociateTerminalByIdentifier(OffsetOutTerminal.Identifier, innerNode.GetTerminalFromSideIndex(OffsetPastMatchSideIndex));
                terminalAssociator.AssociateTerminalByIdentifier(ErrorOutTerminal.Identifier, innerNode.GetTerminalFromSideIndex(ErrorOutSideIndex));

                // The index node is sized to the submatch count and reads the matched-substrings
                // array. Its element outputs 0..n-1 stand in for the outer submatch terminals.
                var arrayIndexNode = ArrayIndexNode.Create(diagram, 1, NumberOfGrowableInputs);
                WiringHelpers.WireTogether(
                    innerNode.GetTerminalFromSideIndex(MatchedSubstringsSideIndex),
                    arrayIndexNode.ArrayInTerminal,
                    NationalInstruments.Dfir.SourceModelIdSource.NoId);

                // Submatch i maps to array element i. With three submatches, outer terminals 11,
                // 12 and 13 take elements 0, 1 and 2.
                for (var i = 0; i < NumberOfGrowableInputs; i++)
                {
                    terminalAssociator.AssociateTerminalByIdentifier(this.GetGrowableTerminal(i).Identifier, arrayIndexNode.GetElementOutTerminal(i));
                }
            }
            else
            {
                // In this branch a call marked unresolved is placed instead, and none of the outer
                // terminals are associated with it.
                var definitionName = new CompilableDefinitionName(viName, CompilableDefinitionName.NoComponent);
                MethodCall.CreateUnresolved(diagram, definitionName);
            }
        }

        /// <summary>
        /// Checks the connections of the input terminals and sets the types of the input terminals.
        /// This method exposes the node's terminals while the SignatureManager is running so
        /// it is not safe to change the connections in the graph.
        /// </summary>
        /// <param name="typePropagationAccessor">the current type propagation accessor for the system.</param>
        /// <param name="cancellationToken">the cancellation token for the compile</param>
        public override Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken = default(CompileCancellationToken))
        {
            // Only the input string and the regular expression are required. An unwired offset is
            // reported as recommended, and the other inputs are not checked.
            SemanticAnalysisTools.TestRequiredTerminalConnected(StringInTerminal);
            SemanticAnalysisTools.TestRequiredTerminalConnected(RegularExpressionTerminal);
            SemanticAnalysisTools.TestRecommendedTerminalConnected(OffsetInTerminal);

            // Only input types are assigned here. Output terminals keep the types given in
            // DefaultTerminalInfo.
            StringInTerminal.DataType = SolvaNia.String;
            RegularExpressionTerminal.DataType = SolvaNia.String;
            ErrorInTerminal.DataType = SolvaNia.Error;
            OffsetInTerminal.DataType = SolvaNia.Int32;
            UseMultilineMatchTerminal.DataType = SolvaNia.Boolean;
            IgnoreCaseTerminal.DataType = SolvaNia.Boolean;

            // All the work is synchronous, so an already completed task is returned instead of
            // awaiting anything.
            return AsyncHelpers.CompletedTask;
        }
    }
}
