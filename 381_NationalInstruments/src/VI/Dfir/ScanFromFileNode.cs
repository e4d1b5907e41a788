/*
 * Models a diagram node that scans formatted data from a file, with five fixed terminals followed
 * by a variable number of paired "default N" / "output N" Double terminals called chunks. Terminal
 * names and indices are converted into each other arithmetically, so the list layout set up at
 * construction must stay in the same order as chunks are added and removed. At compile time the
 * node is decomposed into a LegacyNode with matching terminals, which are linked by name through
 * the terminal associator. Type propagation is delegated to ScanFromHelper, and the file terminals
 * are then fixed up.
 */
using NationalInstruments.DataTypes;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.Compiler;
using System;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// The Scan From File primitive reads formatted data from a file.
    /// </summary>
    public sealed class ScanFromFileNode : PluginNode, IScanFromNode
    {
        #region Construction

        /// <summary>
        /// Builds the terminal list through TerminalInfo, which rejects a non-positive input count,
        /// so a new node always has at least one chunk.
        /// </summary>
        private ScanFromFileNode(Diagram parentDiagram, int numberOfInputs)
            : base(parentDiagram, TerminalInfo(numberOfInputs))
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ScanFromFileNode"/> class.
        /// </summary>
        /// <param name="newParentDiagram">A <see cref="Diagram"/> to assign as this <see cref="Node"/>'s parent.</param>
        /// <param name="nodeToCopy">The <see cref="Node"/> to copy.</param>
        /// <param name="copyInfo">A <see cref="NodeCopyInfo"/> containing relevant information about the <see cref="Node"/> being copied.</param>
        private ScanFromFileNode(Diagram newParentDiagram, ScanFromFileNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// The new parent is cast to Diagram, so this node can only be copied directly into a
        /// diagram.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new ScanFromFileNode((Diagram)newParentNode, this, copyInfo);
        }

        #endregion

        #region Terminals

        /// <summary>
        /// Produces 5 + 2 * numberOfInputs terminals in a fixed order. For example, 2 inputs give
        /// indices 0–4 for the fixed terminals, then default 1 at 5, output 1 at 6, default 2 at 7
        /// and output 2 at 8.
        /// </summary>
        private static PluginNodeTerminalInfo TerminalInfo(int numberOfInputs)
        {
            Verifier.Verify(numberOfInputs, numberOfInputs > 0, ExceptionGenerator.ArgumentOutOfRange, "numberOfInputs");

            var terminalInfos = new List<CommonPluginNodeTerminalInfo>
            {
                new CommonPluginNodeTerminalInfo { DataType = PFTypes.String, Direction = Direction.Producer, Name = "format string" },
                new CommonPluginNodeTerminalInfo { DataType = PFTypes.Path, Direction = Direction.Producer, Name = "input file" },
                new CommonPluginNodeTerminalInfo { DataType = VITypes.ByteStreamFileRefnum, Direction = Direction.Consumer, Name = "file out" },
                new CommonPluginNodeTerminalInfo { DataType = PFTypes.Error, Direction = Direction.Producer, Name = "error in" },
                new CommonPluginNodeTerminalInfo { DataType = PFTypes.Error, Direction = Direction.Consumer, Name = "error out" }
            };


            // Each chunk adds its Producer default before its Consumer output. GetTerminalByName
            // and GetTerminalNameByIndex depend on this alternating order.
            for (var i = 0; i < numberOfInputs; i++)
            {
                terminalInfos.Add(new CommonPluginNodeTerminalInfo { DataType = PFTypes.Double, Direction = Direction.Producer, Name = "default " + (i + 1) });
                terminalInfos.Add(new CommonPluginNodeTerminalInfo { DataType = PFTypes.Double, Direction = Direction.Consumer, Name = "output " + (i + 1) });
            }

            return new PluginNodeTerminalInfo(terminalInfos);
        }

        public override Terminal GetTerminalByName(string name)
        {
            // PERF: minimize string allocations on common low hanging terminal.
            if (name == "format string") return FormatStringTerminal;
            if (name == "input file") return InputFileTerminal;
            if (name == "file out") return FileOutTerminal;
            if (name == "error in") return ErrorInTerminal;
            if (name == "error out") return ErrorOutTerminal;
            
            // The text after the word and one separating space is parsed as the 1-based chunk
            // number. For example, "default 2" parses to 2, which maps to index 5 + 2 * 1 = 7.
            if (name.StartsWith("default", StringComparison.OrdinalIgnoreCase))
            {
                int chunkIndex;
                if (int.TryParse(name.Substring("default".Length + 1), NumberStyles.Integer, CultureInfo.InvariantCulture, out chunkIndex))
                {
                    return Terminals[FixedTerminalCount + 2 * (chunkIndex - 1)];
                }

                // If the suffix cannot be parsed, an assert is logged and execution falls through
                // to the later checks, so the method ends up returning null.
                Log.Assert(2316490735, false, "Unknown default terminal name for ScanFromFileNode");
            }
            if (name.StartsWith("output", StringComparison.OrdinalIgnoreCase))
            {
                int chunkIndex;
                if (int.TryParse(name.Substring("output".Length + 1), NumberStyles.Integer, CultureInfo.InvariantCulture, out chunkIndex))
                {
                    // Output terminals sit one slot after their default. For example, "output 2"
                    // maps to 5 + 2 * 1 + 1 = 8.
                    return Terminals[FixedTerminalCount + 2 * (chunkIndex - 1) + 1];
                }
                Log.Assert(2934444295, false, "Unknown output terminal name for ScanFromFileNode");
            }
            Log.Assert(2847050527, false, "Unknown terminal name for ScanFromFileNode");
            return null;
        }

        /// <summary>
        /// This is the inverse of GetTerminalByName. DecomposeAsync relies on it to give the legacy
        /// node the same terminal names.
        /// </summary>
        protected override string GetTerminalNameByIndex(int index)
        {
            if (index < FixedTerminalCount)
            {
                //Fixed terminals
                switch (index)
                {
                    default:
                        Log.Assert(3523865890, false, "Unexpected terminal index on ScanFromFileNode!");
                        return null;
                    case 0:
                        return "format string";
                    case 1:
                        return "input file";
                    case 2:
                        return "file out";
                    case 3:
                        return "error in";
                    case 4:
                        return "error out";
                }
            }
            else
            {
                // The offset past the fixed terminals is halved to get the chunk, and its parity
                // picks the side. For example, index 8 gives offset 3, which is chunk 2 and odd,
                // so "output 2".
                int chunkIndex = ((index - FixedTerminalCount) / 2) + 1;
                return String.Format(CultureInfo.InvariantCulture, "{0} {1}", ((index - FixedTerminalCount) % 2) == 0 ? "default" : "output", chunkIndex);
            }
        }

        public Terminal FormatStringTerminal { get { return Terminals[0]; } }

        public Terminal InputFileTerminal { get { return Terminals[1]; } }

        public Terminal FileOutTerminal { get { return Terminals[2]; } }

        public Terminal ErrorInTerminal { get { return Terminals[3]; } }

        public Terminal ErrorOutTerminal { get { return Terminals[4]; } }
        
        /// <summary>
        /// Skips the three fixed Producer terminals (format string, input file, error in), leaving
        /// one default per chunk.
        /// </summary>
        public IEnumerable<Terminal> ElementDefaultTerminals
        {
            get { return InputTerminals.Skip(FixedInputTerminalCount); } 
        }
        
        /// <summary>
        /// Skips the two fixed Consumer terminals (file out, error out), leaving one output per
        /// chunk.
        /// </summary>
        public IEnumerable<Terminal> ElementOutputTerminals
        {
            get { return OutputTerminals.Skip(FixedOutputTerminalCount); } 
        }

        const int FixedInputTerminalCount = 3;

        const int FixedOutputTerminalCount = 2;

        /// <summary>
        /// This must equal FixedInputTerminalCount plus FixedOutputTerminalCount.
        /// </summary>
        public int FixedTerminalCount { get { return 5; } }

        /// <summary>
        /// DecomposeAsync derives the legacy node's functional flag from these flags.
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            get { return RuntimeBehaviorFlags.IsStateful | RuntimeBehaviorFlags.CanModifyData; }
        }

        /// <summary>
        /// Appends a new chunk pair at the end, default first, so the next chunk number continues
        /// the naming sequence.
        /// </summary>
        private void AddElement()
        {
            CreateTerminal(Direction.Producer);
            CreateTerminal(Direction.Consumer);
        }

        public void AddElement(ValriTor elementType)
        {
            CreateTerminal(Direction.Producer, elementType);
            CreateTerminal(Direction.Consumer, elementType);
        }

        /// <summary>
        /// Removes the final chunk. Output N is the last terminal overall, so it is removed before
        /// default N. Each index is read just before its removal.
        /// </summary>
        private void DeleteElement()
        {
            RemoveTerminalAtIndex(OutputTerminals.Last().Index);
            RemoveTerminalAtIndex(InputTerminals.Last().Index);
        }

        #endregion

        #region Properties

        /// <summary>
        /// This counts every input terminal, including the three fixed ones, not only the chunk
        /// defaults.
        /// </summary>
        public int NumberOfInputs
        {
            get { return InputTerminals.Count; }
        }

        #endregion

        #region Factory

        /// <summary>
        /// Name and StaticResourceString identify the LegacyNode created in DecomposeAsync.
        /// </summary>
        const string Name = "Scan From File Node";

        public static readonly string StaticResourceString = "scanFile";

        /// <summary>
        /// Creates a Scan From File primitive.
        /// </summary>
        /// <param name="parentDiagram">Diagram that the new node should reside in.</param>
        /// <param name="numberOfInputs">Number of inputs the new node should have.</param>
        public static ScanFromFileNode Create(Diagram parentDiagram, int numberOfInputs)
        {
            Verifier.VerifyArgumentIsNotNull(parentDiagram, "parentDiagram");

            return new ScanFromFileNode(parentDiagram, numberOfInputs);
        }

        const bool IsAsynchronous = false;

        #endregion

        #region Element Mode

        /// <summary>
        /// The index runs over all input terminals, with the fixed ones first, in the order
        /// InputTerminals returns them.
        /// </summary>
        public Terminal GetInputTerminal(int index)
        {
            Verifier.Verify(index, index >= 0 && index < NumberOfInputs, ExceptionGenerator.ArgumentOutOfRange, "index");

            return InputTerminals.ElementAt(index);
        }

        #endregion

        /// <summary>
        /// Once the base comparison agrees, the other node is cast and only the chunk counts are
        /// compared.
        /// </summary>
        public override bool IsFunctionallyEquivalentTo(Node compareAgainst)
        {
            if (!base.IsFunctionallyEquivalentTo(compareAgainst)) return false;

            var otherScanFrom = (ScanFromFileNode)compareAgainst;

            return NumberOfChunks == otherScanFrom.NumberOfChunks;
        }

        public int NumberOfChunks
        {
            // The chunk count is inferred from the input side alone, assuming every default has
            // its output partner.
            get { return InputTerminals.Count - FixedInputTerminalCount; }
        }

        public int DefaultNumberOfChunks
        {
            get { return 1; }
        }

        /// <summary>
        /// Returns true only when the node ends with exactly the requested count. Zero or negative
        /// requests return false and change nothing. An unchanged count returns true without
        /// raising a notification.
        /// </summary>
        public bool TrySetNumberOfChunks(int newChunkCount)
        {
            var currentNumOfChunks = NumberOfChunks;

            if (newChunkCount == currentNumOfChunks)
                return true;

            if (newChunkCount <= 0)
                return false;

            if (newChunkCount > currentNumOfChunks)
            {
                for (int i = 0; i < newChunkCount - currentNumOfChunks; i++)
                {
                    AddElement();
                }
            }
            else
            {
                // Compute the number of unused chunks to delete.
                var availableChunksForDeletionInputSide = ElementDefaultTerminals.Reverse().TakeWhile(terminal => !terminal.IsConnected).Count();
                var availableChunksForDeletionOutputSide = ElementOutputTerminals.Reverse().TakeWhile(terminal => !terminal.IsConnected).Count();
                var numberToDelete = Math.Min(Math.Min(availableChunksForDeletionInputSide, availableChunksForDeletionOutputSide), currentNumOfChunks - newChunkCount);

                for (int i = 0; i < numberToDelete; i++)
                {
                    DeleteElement();
                }
            }

            // The change is reported only on full success. A partial shrink leaves the node
            // changed but raises no notification.
            if (newChunkCount == NumberOfChunks)
            {
                NotifyPropertyChange("NumberOfChunks");
                return true;
            }

            return false;
        }

        #region Compile-time

        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            return DecomposeStrategy.IntoDFIR;
        }

        /// <summary>
        /// Runs synchronously. The legacy node gets the same number of terminals, and each index
        /// copies its type and direction. Each terminal is then associated by its name, so
        /// connections carry over to the matching terminal.
        /// </summary>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo,
            CompileCancellationToken cancellationToken)
        {
            // Clone ourselves into the target diagram as a legacy node.
            var newNode = LegacyNode.Create(diagram, Name, StaticResourceString, RuntimeBehaviorFlagsHelper.IsFunctional(RuntimeBehavior), sampleGranularityPreservedCommunication: false, terminalCount: Terminals.Count);
            for (int i = 0; i < Terminals.Count; i++)
            {
                var newTerm = newNode.Terminals[i];

                newTerm.DataType = Terminals[i].DataType;
                newTerm.Direction = Terminals[i].Direction;

                terminalAssociator.AssociateTerminalByName(GetTerminalNameByIndex(i), newTerm);
            }

            return AsyncHelpers.CompletedTask;
        }

        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            var scanFromNode = (ScanFromFileNode)node;

            // The helper may report that types are not yet settled. In that case only this node is
            // queued for another propagation pass.
            ScanFromHelper.ScanFromTypeProp(scanFromNode, typePropagationAccessor.Target, out var needsAnotherTypePropagation);

            if (needsAnotherTypePropagation) typePropagationAccessor.MarkOnlyThisNodeNeedsTypeProp(node);

            // Require a populated file path
            SemanticAnalysisTools.TestRequiredTerminalConnected(scanFromNode.InputFileTerminal);

            // The input file type is adjusted to a refnum or a path for the target only when the
            // terminal is wired. The file out terminal is always a byte stream refnum, whatever
            // the input is.
            if (scanFromNode.InputFileTerminal.IsConnected) Utilities.SetTerminalToByteStreamFileRefnumOrPath(scanFromNode.InputFileTerminal, typePropagationAccessor.Target);
            scanFromNode.FileOutTerminal.DataType = VITypes.ByteStreamFileRefnum;
        }

        #endregion
    }
}
