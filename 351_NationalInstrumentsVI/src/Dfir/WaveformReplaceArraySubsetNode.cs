/*
 * Defines a plugin node that replaces an element or a sub-array inside the Y data of an analog
 * waveform. DoTypePropagationAsync fixes the types of the four terminals declared in
 * _terminalData. DecomposeAsync runs after semantic analysis and rebuilds the node from three
 * parts: a property read of the input waveform's Y array, a ReplaceArraySubsetNode acting on that
 * array, and a property write of the result back into Y on the same waveform instance. The element
 * input may be a waveform, an array or a scalar, and the type that propagation picks for it
 * decides which wiring decomposition emits.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.CommonModel;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Waveform Replace Array Subset node for replacing element or sub-array of a waveform
    /// </summary>
    public sealed class WaveformReplaceArraySubsetNode : PluginNode, IOverloadGroup
    {
        /// <summary>
        /// Names given to the four terminals in _terminalData.
        /// </summary>
        internal const string WaveformInTerminalIdentifier = "waveform";
        internal const string IndexInTerminalIdentifier = "index";
        internal const string ElementInTerminalIdentifier = "waveform_subarray";
        internal const string WaveformOutTerminalIdentifier = "output_waveform";

        /// <summary>
        /// Gets the Waveform In Terminal
        /// </summary>
        public Terminal WaveformInTerminal
        {
            // The Terminals index follows the order of entries in _terminalData, not their
            // SideIndex, so reordering that array shifts all four getters.
            get { return Terminals[0]; }
        }

        /// <summary>
        /// Gets the Waveform out Terminal
        /// </summary>
        public Terminal WaveformOutTerminal
        {
            get { return Terminals[1]; }
        }

        /// <summary>
        /// Gets the Indx In Terminal
        /// </summary>
        public Terminal IndexInTerminal
        {
            get { return Terminals[2]; }
        }

        /// <summary>
        /// Gets the Element in Terminal
        /// </summary>
        public Terminal ElementInTerminal
        {
            get { return Terminals[3]; }
        }


        private WaveformReplaceArraySubsetNode(Node parentNode, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo)
            : base(parentNode, terminalInfo)
        {
        }

        private WaveformReplaceArraySubsetNode(Node parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Terminal order here is waveform in, waveform out, index, element, which matches the
        /// getters above. On the left side the element sits at position 1, above the index at
        /// position 2. The list is static, so every node made by Create starts from this one shared
        /// list.
        /// </summary>
        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new[]
        {
            new CommonPluginNodeTerminalInfo()
            {
                Name = WaveformInTerminalIdentifier,
                Direction = Direction.Input,
                DataType = SolvaNia.DoubleAnalogWaveform,
                SideIndex = new SideIndex(TerminalSide.Left, 0)
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = WaveformOutTerminalIdentifier,
                Direction = Direction.Output,
                DataType = SolvaNia.DoubleAnalogWaveform,
                SideIndex = new SideIndex(TerminalSide.Right, 0)
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = IndexInTerminalIdentifier,
                Direction = Direction.Input,
                DataType = SolvaNia.Int32,
                SideIndex = new SideIndex(TerminalSide.Left, 2)
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = ElementInTerminalIdentifier,
                Direction = Direction.Input,
                DataType = SolvaNia.DoubleAnalogWaveform,
                SideIndex = new SideIndex(TerminalSide.Left, 1)
            }
        };


        /// <summary>
        /// Create an instance of the WaveformReplaceArraySubsetNode.
        /// </summary>
        /// <param name="diagram">The diagram the WaveformReplaceArraySubsetNode will be created in.</param>
        /// <returns>The WaveformReplaceArraySubsetNode that was created.</returns>
        public static WaveformReplaceArraySubsetNode Create(Diagram diagram)
        {
            // A new node always starts with a double analog waveform on both waveform terminals
            // and on the element; DoTypePropagationAsync may change these types later.
            return new WaveformReplaceArraySubsetNode(diagram, _terminalData);
        }

        /// <summary>
        /// Explicit IOverloadGroup member that forwards to the inherited GetSideIndexFromTerminal,
        /// so overload handling sees the same side layout as the node itself.
        /// </summary>
        SideIndex IOverloadGroup.GetSideIndexFromTerminal(Terminal terminal)
        {
            return GetSideIndexFromTerminal(terminal);
        }

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Uses the private copy constructor so the copy stays a WaveformReplaceArraySubsetNode
            // under the new parent.
            return new WaveformReplaceArraySubsetNode(newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        public override Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The waveform and element inputs are tested as required; the index input is not
            // tested here.
            SemanticAnalysisTools.TestRequiredTerminalConnected(WaveformInTerminal);
            SemanticAnalysisTools.TestRequiredTerminalConnected(ElementInTerminal);
            // Pulls the wired types onto the input terminals before the checks below read them.
            SemanticAnalysisTools.PullInputTypes(this);
            // Any type that is not an analog waveform is replaced by the double analog waveform
            // type, so the GetAnalogWaveformSampleType calls below always act on a waveform type.
            if (!WaveformInTerminal.DataType.IsAnalogWaveform())
            {
                WaveformInTerminal.DataType = SolvaNia.DoubleAnalogWaveform;
            }
            // The index is set to Int32 whatever type was pulled in.
            IndexInTerminal.DataType = SolvaNia.Int32;
            // The element type follows the waveform. A waveform element takes the full waveform
            // type, an array element becomes a 1D array of the waveform's sample type, and any
            // other value becomes that sample type itself. For a double waveform input, a wired
            // array becomes a 1D array of the double waveform's sample type.
            if (ElementInTerminal.DataType.IsAnalogWaveform())
            {
                ElementInTerminal.DataType = WaveformInTerminal.DataType;
            }
            else if (ElementInTerminal.DataType.IsArray())
            {
                ElementInTerminal.DataType = WaveformInTerminal.DataType.GetAnalogWaveformSampleType().MakeArray(1);
            }
            else
            {
                ElementInTerminal.DataType = WaveformInTerminal.DataType.GetAnalogWaveformSampleType();
            }
            // The output always carries the same type as the waveform input.
            WaveformOutTerminal.DataType = WaveformInTerminal.DataType;

            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc />
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // Decomposing after semantic analysis lets DecomposeAsync branch on the element type
            // that DoTypePropagationAsync has already set.
            return DecomposeStrategy.AfterSemanticAnalysis;
        }

        /// <inheritdoc />
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // When the output is unwired, nothing is scripted and the node adds no code.
            if (!WaveformOutTerminal.IsConnected)
            {
                return AsyncHelpers.CompletedTask;
            }
            // The first property node reads the input waveform's "Y" field as a 1D double array.
            // Its instance output is kept so it can feed the writer further down.
            var instanceInformer = PropertyNode.Create(diagram, SolvaNia.DoubleAnalogWaveform);
            instanceInformer.PullInstanceTypeFromConnectedTerminal = true;
            instanceInformer.AddPropertyItem(NIFieldAccessPolicies.DFIR_GetVal, SolvaNia.DoubleArray1D, new[] { "Y" });
            var waveformSplitterInTerminal = instanceInformer.InstanceOutTerminal;
            var waveformDataFieldTerminal = instanceInformer.PropertyItems[0].Terminal;

            // The outer waveform input is routed to the reader's instance input.
            terminalAssociator.AssociateTerminalByIdentifier(WaveformInTerminal.Identifier, instanceInformer.InstanceInTerminal);
            var replaceArraySubset = ReplaceArraySubsetNode.Create(diagram, 1, 1);

            // The Y array read from the input is the array being modified, and the outer index
            // input drives index terminal (0, 0) of the replace node.
            WiringHelpers.WireTogether(waveformDataFieldTerminal, replaceArraySubset.ArrayInTerminal, SourceModelIdSource.NoSourceModelId);
            terminalAssociator.AssociateTerminalByIdentifier(IndexInTerminal.Identifier, replaceArraySubset.GetIndexTerminal(0, 0));
            // This branch follows the element type chosen during propagation. A waveform element
            // has its own "Y" read by a second property node, and that array becomes the
            // replacement. An array or scalar element is routed straight to the replace node's
            // element input.
            if (ElementInTerminal.DataType.IsAnalogWaveform())
            {
                var elementInstanceInformer = PropertyNode.Create(diagram, SolvaNia.DoubleAnalogWaveform);
                elementInstanceInformer.PullInstanceTypeFromConnectedTerminal = true;
                elementInstanceInformer.AddPropertyItem(NIFieldAccessPolicies.DFIR_GetVal, SolvaNia.DoubleArray1D, new[] { "Y" });
                var elementWaveformDataFieldTerminal = elementInstanceInformer.PropertyItems[0].Terminal;

                terminalAssociator.AssociateTerminalByIdentifier(ElementInTerminal.Identifier, elementInstanceInformer.InstanceInTerminal);
                WiringHelpers.WireTogether(elementWaveformDataFieldTerminal, replaceArraySubset.GetElementInTerminal(0), SourceModelIdSource.NoSourceModelId);
            }
            else
            {
                terminalAssociator.AssociateTerminalByIdentifier(ElementInTerminal.Identifier, replaceArraySubset.GetElementInTerminal(0));
            }

            // The second property node writes "Y". Its instance input comes from the reader's
            // instance output, so every field other than Y passes through unchanged from the input
            // waveform.
            var instanceConstructor = PropertyNode.Create(diagram, SolvaNia.DoubleAnalogWaveform);
            instanceConstructor.PullInstanceTypeFromConnectedTerminal = true;

            instanceConstructor.AddPropertyItem(NIFieldAccessPolicies.DFIR_SetVal, SolvaNia.DoubleArray1D, new[] { "Y" });
            WiringHelpers.WireTogether(waveformSplitterInTerminal, instanceConstructor.InstanceInTerminal, SourceModelIdSource.NoSourceModelId);

            var waveformDataFieldTerminal2 = instanceConstructor.PropertyItems[0].Terminal;

            var replaceArraySubsetOutTerminal = replaceArraySubset.ArrayOutTerminal;
            // The array with the replaced subset becomes the new Y value.
            WiringHelpers.WireTogether(waveformDataFieldTerminal2, replaceArraySubsetOutTerminal, SourceModelIdSource.NoSourceModelId);

            // The outer output delivers the waveform that now holds the new Y.
            terminalAssociator.AssociateTerminalByIdentifier(WaveformOutTerminal.Identifier, instanceConstructor.InstanceOutTerminal);

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Overload group key; the sub-id is this class's full type name.
        /// </summary>
        public string OverloadGroup => "NI:ReplaceArraySubset";
        public string OverloadGroupSubId => typeof(WaveformReplaceArraySubsetNode).ToString();
        public Node OriginalNode { get; set;  }
    }
}
