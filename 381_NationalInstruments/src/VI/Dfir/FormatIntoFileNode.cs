/*
 * Defines a diagram node that formats a format string and a variable number of numeric inputs into
 * a file. Its terminal list holds five fixed terminals in this order: format string, input file,
 * output file, error in, error out. One Double input per element follows them, and the named
 * terminal properties, the name lookups and the chunk count all rely on that order.
 * TrySetNumberOfChunks grows or shrinks the element inputs at the end of the list. Type
 * propagation sets the file terminal types. After semantic analysis the node decomposes into a
 * legacy node with the same terminals, and the wires move over by terminal name.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using NationalInstruments.VI.DataTypes;
using VITypes = NationalInstruments.VI.DataTypes.VITypes;
using NationalInstruments.VI.SemanticAnalysis;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Definition for the <see cref="FormatIntoFileNode"/>.
    /// </summary>
    public sealed class FormatIntoFileNode : PluginNode, IFormatIntoNode
    {
        #region Construction and Terminal Info

        /// <summary>
        /// Number of inputs among the fixed terminals (format string, input file, error in);
        /// InputTerminals lists only inputs, so this many are skipped to reach the element inputs.
        /// </summary>
        private const int _FixedInputTerminalCount = 3;
        /// <summary>
        /// Number of outputs among the fixed terminals (output file, error out).
        /// </summary>
        private const int _FixedOutputTerminalCount = 2;

        /// <summary>
        /// Builds the terminal layout for a new node, and the order of the list fixes the terminal
        /// indexes used everywhere else in the class. For example, 2 element inputs give seven
        /// terminals, with "input 1" at index 5 and "input 2" at index 6.
        /// </summary>
        private static PluginNodeTerminalInfo TerminalInfo(int numberOfElementInputs)
        {
            // At least one element input is required; zero or a negative count fails verification
            // with an argument error.
            Verifier.Verify(numberOfElementInputs, numberOfElementInputs > 0, ExceptionGenerator.Argument, "numberOfElementInputs");

            var terminals = new List<CommonPluginNodeTerminalInfo>
            {
                new CommonPluginNodeTerminalInfo
                {
                    DataType = PFTypes.String,
                    Direction = Direction.Input,
                    Name = "format string"
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = PFTypes.Path,
                    Direction = Direction.Input,
                    Name = "input file"
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = PFTypes.Path,
                    Direction = Direction.Output,
                    Name = "output file"
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = PFTypes.Error,
                    Direction = Direction.Input,
                    Name = "error in"
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = PFTypes.Error,
                    Direction = Direction.Output,
                    Name = "error out"
                },
            };
            // Element inputs are named from 1, so the name suffix is one more than the loop
            // counter; GetTerminalByName and GetTerminalNameByIndex depend on this numbering.
            for (int i = 0; i < numberOfElementInputs; ++i)
            {
                terminals.Add(new CommonPluginNodeTerminalInfo
                    {
                        DataType = PFTypes.Double,
                        Direction = Direction.Input,
                        Name = "input " + (i + 1)
                    });
            }

            return new PluginNodeTerminalInfo(terminals);
        }
        #endregion

        /// <summary>
        ///  The static resource string.
        /// </summary>
        public static readonly String StaticResourceString = LocalizationHelpers.NotLocalized("fmtFile");

        /// <summary>
        /// Name and resource string passed to the legacy node created during decomposition.
        /// </summary>
        private const String Name = "Format Into File Node";
        /// <summary>
        /// The legacy node created by DecomposeAsync is marked synchronous.
        /// </summary>
        private const Boolean IsAsynchronous = false;
        #region Properties

        /// <inheritdoc/>
        public override Terminal GetTerminalByName(string name)
        {
            // NOTE: Optimization: short circuit if this is a fixed terminal.
            if (name == "format string")
            {
                return FormatStringTerminal;
            }
            if (name == "input file")
            {
                return InputFileTerminal;
            }
            if (name == "output file")
            {
                return OutputFileTerminal;
            }
            if (name == "error in")
            {
                return ErrorInTerminal;
            }
            if (name == "error out")
            {
                return ErrorOutTerminal;
            }
            // NOTE: Optimization: avoid expensive extra work if this is an element input terminal.
            if (name.StartsWith("input", StringComparison.OrdinalIgnoreCase))
            {
                int index;
                // The number after "input " is 1-based: for "input 3" the substring is "3" and the
                // result is Terminals[5 + 2], the third element input. The fixed name "input file"
                // never gets here because it returned above.
                if (int.TryParse(name.Substring("input".Length + 1), NumberStyles.Integer, CultureInfo.InvariantCulture, out index))
                {
                    return Terminals[FixedTerminalCount + (index - 1)];
                }
                // A name starting with "input" that has no valid number falls through to the
                // general assert and the null result.
                Log.Assert(0xA20D5E55, false, "Unknown input terminal name for ScanFromFileNode");
            }

            Log.Assert(0xAC8DF66E, false, "Unknown terminal name for FormatIntoFileNode");
            // Unknown names yield null after the assert, so callers must be ready for a null
            // terminal.
            return null;
        }

        /// <summary>
        ///   Gets the name of the terminal at the specified index.
        /// </summary>
        /// <param name = "index">Index of the terminal.</param>
        protected override String GetTerminalNameByIndex(Int32 index)
        {
            // Indexes below five map to the fixed names in layout order; the default branch can
            // only be reached by a negative index.
            if (index < FixedTerminalCount)
            {
                switch (index)
                {
                    case 0: return ("format string");
                    case 1: return ("input file");
                    case 2: return ("output file");
                    case 3: return ("error in");
                    case 4: return ("error out");
                    default:
                        Log.Assert(0x4AA4A275, false, "Unexpected terminal index on FormatIntoFileNode!");
                        return null;
                }
            }
            // Element terminals are numbered from 1, so index 6 gives "input 2", matching the
            // names made in TerminalInfo; DecomposeAsync relies on this when it reassociates
            // terminals by name.
            return "input " + (index - FixedTerminalCount + 1).ToString(CultureInfo.InvariantCulture);
        }
        #region Internal Constructors

        /// <summary>
        /// Used by Create; the element count given here sets the initial terminal layout through
        /// TerminalInfo.
        /// </summary>
        private FormatIntoFileNode(
            Diagram parentDiagram,
            int numberOfElementInputs) :
            base(parentDiagram, TerminalInfo(numberOfElementInputs))
        {
        }

        /// <summary>
        /// Copy constructor used by CopyNodeInto; the node keeps no state of its own beyond its
        /// terminals.
        /// </summary>
        private FormatIntoFileNode(
            Diagram newParentDiagram,
            FormatIntoFileNode nodeToCopy,
            NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates the specified parent diagram.
        /// </summary>
        /// <param name="parentDiagram">The parent diagram.</param>
        /// <param name="numberOfElementInputs">The number of element terminals to generate.</param>
        public static FormatIntoFileNode Create(Diagram parentDiagram, int numberOfElementInputs)
        {
            return new FormatIntoFileNode(parentDiagram, numberOfElementInputs);
        }
        #endregion

        #region Terminal Access

        /// <summary>
        /// Gets the error in terminal.
        /// </summary>
        /// <value>The error in terminal.</value>
        public Terminal ErrorInTerminal
        {
            get
            {
                // Fixed positions 0 to 4 in these properties follow the order built in
                // TerminalInfo.
                return Terminals[3];
            }
        }

        /// <summary>
        /// Gets the error out terminal.
        /// </summary>
        /// <value>The error out terminal.</value>
        public Terminal ErrorOutTerminal
        {
            get
            {
                return Terminals[4];
            }
        }

        /// <summary>
        /// Gets the format string terminal.
        /// </summary>
        /// <value>The format string terminal.</value>
        public Terminal FormatStringTerminal
        {
            get
            {
                return Terminals[0];
            }
        }

        /// <summary>
        /// Gets the input file terminal.
        /// </summary>
        /// <value>The input file terminal.</value>
        public Terminal InputFileTerminal
        {
            get
            {
                return Terminals[1];
            }
        }

        /// <summary>
        /// Gets the output file terminal.
        /// </summary>
        /// <value>The output file terminal.</value>
        public Terminal OutputFileTerminal
        {
            get
            {
                return Terminals[2];
            }
        }

        /// <summary>
        /// Gets the element input terminals.
        /// </summary>
        /// <value>The element input terminals.</value>
        public IEnumerable<Terminal> ElementInputTerminals
        {
            get
            {
                // Skipping the three fixed inputs relies on the element inputs following them in
                // the terminal list.
                return InputTerminals.Skip(_FixedInputTerminalCount);
            }
        }

        /// <summary>
        /// Gets the number of chunks.
        /// </summary>
        /// <value>The number of chunks.</value>
        public int NumberOfChunks
        {
            get
            {
                // With three fixed inputs, a node with two element inputs has five input terminals
                // and reports 2.
                return InputTerminals.Count - _FixedInputTerminalCount;
            }
        }

        /// <summary>
        /// Gets the count of fixed terminals.
        /// </summary>
        /// <value>The fixed terminal count.</value>
        public int FixedTerminalCount
        {
            get
            {
                // Counts all fixed terminals, inputs and outputs, unlike _FixedInputTerminalCount;
                // index arithmetic on the full Terminals list uses this value.
                return 5;
            }
        }

        /// <summary>
        /// Tries to change the number of chunks.
        /// </summary>
        /// <param name="newChunkCount">The new chunk count.</param>
        /// <returns>True if the chunk count is changed, otherwise false.</returns>
        public bool TrySetNumberOfChunks(int newChunkCount)
        {
            var count = NumberOfChunks;

            // An unchanged count succeeds without raising a property change.
            if (newChunkCount == count)
            {
                return true;
            }

            // Zero or negative counts are refused, keeping at least one element input as
            // TerminalInfo requires.
            if (newChunkCount <= 0)
            {
                return false;
            }

            if (newChunkCount > count)
            {
                // Each AddElement adds one Double input.
                for (int index = 0; index < newChunkCount - count; index++)
                {
                    AddElement();
                }
            }
            else
            {
                // Shrinking removes only trailing element inputs that are not wired, and the scan
                // stops at the first connected one from the back. Example: count 4, target 2, only
                // the last input unconnected gives min(1, 2) = 1 removal, leaving 3.
                var numberToRemove = Math.Min(ElementInputTerminals.Reverse().TakeWhile(terminal => !terminal.IsConnected).Count(), count - newChunkCount);

                // Delete the necessary elements from the back
                for (int index = 0; index < numberToRemove; index++)
                {
                    DeleteElement();
                }
            }

            // The result reports whether the requested count was really reached. In the example
            // above 3 != 2, so false is returned, but the removal already made is kept.
            if (newChunkCount == NumberOfChunks)
            {
                // Observers are notified only when the target count was reached.
                this.NotifyPropertyChange("NumberOfChunks");
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion
        #endregion

        #region Equality

        /// <inheritdoc/>
        public override bool IsFunctionallyEquivalentTo(Node compareAgainst)
        {
            if (!base.IsFunctionallyEquivalentTo(compareAgainst))
            {
                return false;
            }

            var fifNode = compareAgainst as FormatIntoFileNode;

            // Past the base comparison, this node adds just its element input count to the
            // equivalence check.
            return NumberOfChunks == fifNode.NumberOfChunks;
        }
        #endregion

        #region Copying

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new FormatIntoFileNode((Diagram)newParentNode, this, copyInfo);
        }
        #endregion

        #region Decomposition

        /// <inheritdoc/>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // Decomposition waits for semantic analysis so the propagated terminal types are
            // settled and can be copied onto the legacy node.
            return DecomposeStrategy.AfterSemanticAnalysis;
        }

        /// <inheritdoc/>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // The replacement legacy node has the same terminal count and is marked functional
            // when this node's runtime behavior is functional.
            var newNode = LegacyNode.Create(
                diagram,
                Name,
                FormatIntoFileNode.StaticResourceString,
                RuntimeBehaviorFlagsHelper.IsFunctional(RuntimeBehavior),
                IsAsynchronous,
                Terminals.Count);

            // Copies each terminal's type and direction by index, then registers the new terminal
            // under this node's terminal name so the wires on this node move to the matching
            // legacy terminal.
            for (int i = 0; i < Terminals.Count; i++)
            {
                Terminal newChildTerm = newNode.Terminals[i];
                newChildTerm.DataType = Terminals[i].DataType;
                newChildTerm.Direction = Terminals[i].Direction;
                terminalAssociator.AssociateTerminalByName(GetTerminalNameByIndex(i), newChildTerm);
            }

            // All the work is synchronous, so a completed task is returned.
            return AsyncHelpers.CompletedTask;
        }
        #endregion
        #region Type Propagation

        /// <inheritdoc/>
        public override async Task DoTypePropagationAsync(
            Node node,
            ITypePropagationAccessor typePropagationAccessor,
            CompileCancellationToken cancellationToken)
        {
            var typedNode = (FormatIntoFileNode)node;

            await base.DoTypePropagationAsync(typedNode, typePropagationAccessor, cancellationToken);

            // Shared format-into type propagation runs first, and then the file terminals are set
            // explicitly.
            FormatIntoHelper.FormatIntoTypeProp(typedNode, typePropagationAccessor.Target);
            // An unwired input file terminal keeps its declared Path type.
            if (typedNode.InputFileTerminal.IsConnected)
            {
                Utilities.SetTerminalToByteStreamFileRefnumOrPath(typedNode.InputFileTerminal, typePropagationAccessor.Target);
            }

            // The output file is set to a byte stream file refnum whether the input was a path or
            // a refnum.
            typedNode.OutputFileTerminal.DataType = VITypes.ByteStreamFileRefnum;
        }
        #endregion

        #region Dynamic Dataflow Terminal Manipulation

        private void AddElement()
        {
            // New element inputs are Double, like those made by TerminalInfo.
            CreateTerminal(Direction.Input, PFTypes.Double);
        }

        private void DeleteElement()
        {
            // Removes the last element input, using its index in the full terminal list.
            RemoveTerminalAtIndex(ElementInputTerminals.Last().Index);
        }
        #endregion
    }
}
