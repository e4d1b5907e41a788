using System;
using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.VI.DataTypes;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;
using SemanticAnalysis = NationalInstruments.Compiler.SemanticAnalysis;

using Compiler = NationalInstruments.Compiler;
using Core = NationalInstruments.Core;
using Tasks = System.Threading.Tasks;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// A dataflow primitive node for LabVIEW Set File Size
    /// </summary>
    public sealed class SetFileSizePrimitive : PluginPrimitiveNode
    {
        /// <summary>
        /// Create a new SetFileSizePrimitive instance
        /// </summary>
        /// <param name="diagram">Containing diagram</param>
        /// <returns>The new SetFileSizePrimitive instance.</returns>
        public static SetFileSizePrimitive Create(Diagram diagram)
        {
            // This is the only public way to create the primitive; the copy constructor is reached
            // only through CopyNodeInto.
            return new SetFileSizePrimitive(diagram);
        }

        private SetFileSizePrimitive(Diagram diagram)
            : base(
                diagram,
                _terminalData)
        {
        }

        // this ctor only used for copy
        private SetFileSizePrimitive(Diagram newParentDiagram, SetFileSizePrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Gets the error out terminal on this instance.
        /// </summary>
        public Terminal ErrorOutTerminal => Terminals[0];

        /// <summary>
        /// Gets the reference out terminal on this instance.
        /// </summary>
        public Terminal ReferenceOutTerminal => Terminals[1];

        /// <summary>
        /// Gets the error in terminal on this instance.
        /// </summary>
        public Terminal ErrorInTerminal => Terminals[2];

        /// <summary>
        /// Gets the size terminal on this instance.
        /// </summary>
        public Terminal SizeTerminal => Terminals[3];

        /// <summary>
        /// Gets the reference in terminal on this instance.
        /// </summary>
        public Terminal ReferenceInTerminal => Terminals[4];

        /// <inheritdoc/>
        public override RuntimeBehaviorFlags RuntimeBehavior =>
            RuntimeBehaviorFlags.NotDataflowReady
            | RuntimeBehaviorFlags.Throwing
            | RuntimeBehaviorFlags.NotRanToCompletionAllowed;

        /// <inheritdoc/>
        protected override Node CopyNodeInto(
            Node newParentNode,
            NodeCopyInfo copyInfo)
        {
            // The copy takes its terminals from the node being copied, not from _terminalData.
            return new SetFileSizePrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <inheritdoc/>
        public override async Tasks.Task DoTypePropagationAsync(
            SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor,
            NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
        {
            // call the base class DoTypePropagation
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);

            // default the file terminal to a byte stream file refnum or path
            ReadFromTextFilePrimitive.SetTerminalToByteStreamFileRefnumOrPath(
                ReferenceInTerminal,
                typePropagationAccessor.Target);
        }

        /// <summary>
        /// The index accessors depend on this order: error out 0, refnum out 1, error in 2, size 3,
        /// file 4. Keep them in step.
        /// </summary>
        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData =
                new CommonPluginNodeTerminalInfo[]
            {
            // must match the vi's EditorTerminalInfos
            new CommonPluginNodeTerminalInfo
            {
                // "file" is declared as a Path, but type propagation may retype it to a byte
                // stream refnum, while "refnum out" stays a byte stream refnum.
                Name = "error out",
                Direction = NationalInstruments.Dfir.Direction.Output,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.Error,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "refnum out",
                Direction = NationalInstruments.Dfir.Direction.Output,
                Usage = TerminalUsage.Optional,
                DataType = VITypes.ByteStreamFileRefnum,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "error in",
                Direction = NationalInstruments.Dfir.Direction.Input,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.Error,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "size (in bytes)",
                Direction = NationalInstruments.Dfir.Direction.Input,
                Usage = TerminalUsage.Recommended,
                DataType = SolvaNia.Int64,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "file",
                Direction = NationalInstruments.Dfir.Direction.Input,
                Usage = TerminalUsage.Recommended,
                DataType = SolvaNia.Path,
            },
        };
    }
}
