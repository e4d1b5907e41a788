using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// An <see cref="PluginPrimitiveNode"/> used to cancel a notifier.
    /// </summary>
    public sealed class CancelNotificationPrimitive : PluginPrimitiveNode
    {
        /// <summary>
        /// The terminal order fixes the indices below: notifier and error inputs come first,
        /// followed by notifier out, the canceled value and error out. The String element type is
        /// only a default that propagation replaces.
        /// </summary>
        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new[]
        {
            new CommonPluginNodeTerminalInfo()
            {
                Name = "notifier",
                Direction = Direction.Input,
                Usage = TerminalUsage.ValueInputRecommended,
                DataType = PFTypes.MakeNotifier(SolvaNia.String)
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "error in (no error)",
                Direction = Direction.Input,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.Error
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "notifier out",
                Direction = Direction.Output,
                Usage = TerminalUsage.ValueOutputRequired,
                DataType = PFTypes.MakeNotifier(SolvaNia.String)
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "canceled notification",
                Direction = Direction.Output,
                Usage = TerminalUsage.ValueOutputRequired,
                DataType = SolvaNia.String
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "error out",
                Direction = Direction.Output,
                Usage = TerminalUsage.ValueOutputRequired,
                DataType = SolvaNia.Error
            }
        };

        /// <summary>
        /// Constructs a <see cref="CancelNotificationPrimitive"/> object
        /// </summary>
        /// <param name="diagram">The parent diagram for this node.</param>
        private CancelNotificationPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        private CancelNotificationPrimitive(
            Diagram newParentDiagram,
            CancelNotificationPrimitive nodeToCopy,
            NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a <see cref="CancelNotificationPrimitive"/> node and adds it to the <see cref="NationalInstruments.Dfir.Diagram"/> passed in.
        /// </summary>
        /// <param name="diagram">The <see cref="NationalInstruments.Dfir.Diagram"/> where the node will be created.</param>
        /// <remarks>This method is used in in place of a constructor in order to add the new node to the Diagram's collection of nodes.</remarks>
        public static CancelNotificationPrimitive Create(Diagram diagram)
        {
            return new CancelNotificationPrimitive(diagram);
        }

        /// <summary>
        /// The terminal with the reference to cancel on initially.
        /// </summary>
        public Terminal ReferenceInTerminal => Terminals[0];

        /// <summary>
        /// The terminal with the error in information.
        /// </summary>
        public Terminal ErrorInTerminal => Terminals[1];

        /// <summary>
        /// The terminal with the passed through referenced (possibly canceled)
        /// </summary>
        public Terminal ReferenceOutTerminal => Terminals[2];

        /// <summary>
        /// The terminal to output the error and canceled notification on
        /// </summary>
        public Terminal CanceledTerminal => Terminals[3];

        /// <summary>
        /// The terminal that outputs the error out (or optionally a source added error)
        /// </summary>
        public Terminal ErrorOutTerminal => Terminals[4];

        /// <inheritdoc/>
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.Dynamic;

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new CancelNotificationPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <inheritdoc/>
        public override async Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);
            // Only notifier types are pulled from the wire. Otherwise the declared
            // notifier-of-String type is kept.
            SemanticAnalysisTools.PullCompatibleInputType(ReferenceInTerminal, t => PFTypes.IsNotifier(t));
            // The output notifier mirrors the input exactly, and the canceled value takes the
            // notifier's element type. For example, a notifier of I32 yields an I32 canceled
            // value.
            ReferenceOutTerminal.DataType = ReferenceInTerminal.DataType;
            CanceledTerminal.DataType = ReferenceInTerminal.DataType.GetElementType();
        }
    }
}
