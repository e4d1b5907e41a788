using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    #region Description
    /// <summary>
    /// This class serves as the primitive definition for the FlattenToXml primitive. This primitive creates and manages the node's terminals and defines the type propagation behavior.
    /// </summary>
    #endregion
    public sealed class FlattenToXmlPrimitive : PluginPrimitiveNode
    {
        /// <summary>
        /// Terminals are built from the static table; index 0 is the output and index 1 is the
        /// input.
        /// </summary>
        private FlattenToXmlPrimitive(Diagram diagram) : base(diagram, _terminalData)
        {
        }

        private FlattenToXmlPrimitive(Diagram newParentDiagram, FlattenToXmlPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Factory method to create an instance of the FlattenToXml primitive.
        /// </summary>
        public static FlattenToXmlPrimitive Create(Diagram diagram)
        {
            return new FlattenToXmlPrimitive(diagram);
        }

        /// <summary>
        /// Output string terminal for the FlattenToXml primitive.
        /// </summary>
        public Terminal StringOutTerminal
        {
            get { return this.Terminals[0]; }
        }

        /// <summary>
        /// Input value terminal for the FlattenToXml primitive.
        /// </summary>
        public Terminal ValueInTerminal
        {
            get { return this.Terminals[1]; }
        }

        /// <summary>
        /// Creates a copy of the FlattenToXml primitive.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new FlattenToXmlPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        public override async Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Unlike the JSON node, the input type is always pulled, whether or not the input is
            // wired or the type is supported.
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken).ConfigureAwait(false);
            SemanticAnalysisTools.PullInputType(ValueInTerminal);

            // Nested class or GObject data is also rejected, for example an array of class
            // instances, not only a top-level class.
            if (TargetCommonTypes.IsOrContainsUserDefinedClassOrGObject(ValueInTerminal.DataType))
            {
                TerminalUserMessages.SetTerminalCannotAcceptClassGTypeError(ValueInTerminal, ValueInTerminal.DataType);
            }
        }

        /// <summary>
        /// The output comes first in this table, so StringOutTerminal is at index 0 and
        /// ValueInTerminal is at index 1.
        /// </summary>
        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new CommonPluginNodeTerminalInfo[]
        {
            new CommonPluginNodeTerminalInfo
            {
                Name = "xml string",
                Direction = Direction.Output,
                Usage = TerminalUsage.Error,
                DataType = SolvaNia.String,
            },

            new CommonPluginNodeTerminalInfo
            {
                Name = "anything",
                Direction = Direction.Input,
                Usage = TerminalUsage.Optional,
                DataType = PFTypes.EmptyCluster,
            },
        };
    }
}
