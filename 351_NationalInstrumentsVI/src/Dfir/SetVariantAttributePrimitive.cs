using NationalInstruments.CommonModel;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using System.Collections.Generic;
using System.Threading.Tasks;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// A primitive node that  Sets a named attribute in a Variant. Do type propagation.
    /// </summary>
    public sealed class SetVariantAttributePrimitive : PluginPrimitiveNode
    {
        /// <summary>
        /// Terminal order here fixes the indices used by the accessors below; reordering entries
        /// breaks them.
        /// </summary>
        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData
            = new[]
                {
                    new CommonPluginNodeTerminalInfo
                        { Name = "error out", Direction = Direction.Output, Usage = TerminalUsage.Error, DataType = SolvaNia.Error},
                    new CommonPluginNodeTerminalInfo
                        { Name = "replaced", Direction = Direction.Output, Usage = TerminalUsage.Error, DataType = SolvaNia.Boolean},
                    new CommonPluginNodeTerminalInfo
                        { Name = "variant out", Direction = Direction.Output, Usage = TerminalUsage.Error, DataType = SolvaNia.Variant},
                    new CommonPluginNodeTerminalInfo
                        { Name = "error in", Direction = Direction.Input, Usage = TerminalUsage.Error, DataType = SolvaNia.Error},
                    new CommonPluginNodeTerminalInfo
                        { Name = "value", Direction = Direction.Input, Usage = TerminalUsage.Data, DataType = SolvaNia.Void},
                    new CommonPluginNodeTerminalInfo
                        { Name = "name", Direction = Direction.Input, Usage = TerminalUsage.Data, DataType = SolvaNia.String},
                    new CommonPluginNodeTerminalInfo
                        { Name = "variant", Direction = Direction.Input, Usage = TerminalUsage.Data, DataType = SolvaNia.Variant},
                };

        #region Construction, copy, disposal

        private SetVariantAttributePrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        private SetVariantAttributePrimitive(Diagram newParentDiagram, SetVariantAttributePrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a new node on the given Diagram.
        /// </summary>
        /// <param name="diagram">The Diagram to which the new node will be added.</param>
        /// <returns>The new node.</returns>
        public static SetVariantAttributePrimitive Create(Diagram diagram)
        {
            return new SetVariantAttributePrimitive(diagram);
        }
        #endregion

        #region Public Accessors
        // Explicit access to EVERY input and output terminal used by this
        // node.  This prevents implementation details from being exposed
        // to external users of this class in a way that would create dependency.

        /// <summary>
        /// Error output of node
        /// </summary>
        public Terminal ErrorOutTerminal
        {
            get { return Terminals[0]; }
        }

        /// <summary>
        /// Old value output of node
        /// </summary>
        public Terminal OldValueOutTerminal
        {
            get { return Terminals[1]; }
        }

        /// <summary>
        /// Variant out terminal of node
        /// </summary>
        public Terminal VariantOutTerminal
        {
            get { return Terminals[2]; }
        }

        /// <summary>
        /// Error input of node
        /// </summary>
        public Terminal ErrorInTerminal
        {
            get { return Terminals[3]; }
        }

        /// <summary>
        /// Value that attribute will be replaced by
        /// </summary>
        public Terminal NewValueInTerminal
        {
            // Its type is not fixed by the node but comes from whatever is wired to it.
            get { return Terminals[4]; }
        }

        /// <summary>
        /// Name of the attribute. If it doesn't exist, this will add it.
        /// </summary>
        public Terminal NameTerminal
        {
            get { return Terminals[5]; }
        }

        /// <summary>
        /// Variant in terminal of node.
        /// </summary>
        public Terminal VariantInTerminal
        {
            get { return Terminals[6]; }
        }
        
        #endregion

        #region Framework overrides
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new SetVariantAttributePrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <override />
        public override async Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
        {
            // The base propagation runs first, then the value input takes the type of its wire so
            // any type can be stored as the attribute.
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);
            SemanticAnalysisTools.PullInputType(NewValueInTerminal);
        }

        #endregion
    }
}
