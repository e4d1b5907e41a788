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
    /// A primitive node that Sets a named attribute in a waveform. Do type propagation.
    /// </summary>
    public sealed class SetWaveformAttributePrimitive : PluginPrimitiveNode
    {
        /// <summary>
        /// The accessors index into this list, so entry order must stay in step with them.
        /// </summary>
        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData
            = new[]
                {
                    new CommonPluginNodeTerminalInfo
                        { Name = "error out", Direction = Direction.Output, Usage = TerminalUsage.Error, DataType = SolvaNia.Error},
                    new CommonPluginNodeTerminalInfo
                        { Name = "replaced", Direction = Direction.Output, Usage = TerminalUsage.Error, DataType = SolvaNia.Boolean},
                    new CommonPluginNodeTerminalInfo
                        { Name = "waveform out", Direction = Direction.Output, Usage = TerminalUsage.Error, DataType = SolvaNia.DoubleAnalogWaveform},
                    new CommonPluginNodeTerminalInfo
                        { Name = "error in (no error)", Direction = Direction.Input, Usage = TerminalUsage.Error, DataType = SolvaNia.Error},
                    new CommonPluginNodeTerminalInfo
                        { Name = "value", Direction = Direction.Input, Usage = TerminalUsage.Data, DataType = SolvaNia.Variant},
                    new CommonPluginNodeTerminalInfo
                        { Name = "name", Direction = Direction.Input, Usage = TerminalUsage.Data, DataType = SolvaNia.String},
                    new CommonPluginNodeTerminalInfo
                        { Name = "waveform", Direction = Direction.Input, Usage = TerminalUsage.Data, DataType = SolvaNia.DoubleAnalogWaveform},
                };

        #region Construction, copy, disposal

        private SetWaveformAttributePrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        private SetWaveformAttributePrimitive(Diagram newParentDiagram, SetWaveformAttributePrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a new node on the given Diagram.
        /// </summary>
        /// <param name="diagram">The Diagram to which the new node will be added.</param>
        /// <returns>The new node.</returns>
        public static SetWaveformAttributePrimitive Create(Diagram diagram)
        {
            return new SetWaveformAttributePrimitive(diagram);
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
        /// Waveform out terminal of node
        /// </summary>
        public Terminal WaveformOutTerminal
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
        /// Waveform in terminal of node.
        /// </summary>
        public Terminal WaveformInTerminal
        {
            get { return Terminals[6]; }
        }
        #endregion

        #region Framework overrides
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new SetWaveformAttributePrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <override />
        public override async Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
        {
            // Captured before base propagation, which may reset the input type, so a digital
            // waveform type set on an earlier pass is not lost.
            var inputWasDigitalWaveform = WaveformInTerminal.DataType.IsDigitalWaveform();
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);
            SemanticAnalysisTools.PullInputType(NewValueInTerminal);
            
            // A wired waveform of any kind takes priority. Otherwise a previous digital type is
            // restored, and a non-waveform wire or no wire keeps the base result.
            if (WaveformInTerminal.IsConnected && WaveformInTerminal.ConnectedTerminal.DataType.IsWaveform())
            {
                WaveformInTerminal.DataType = WaveformInTerminal.ConnectedTerminal.DataType;
            }
            else if (inputWasDigitalWaveform)
            {
                WaveformInTerminal.DataType = SolvaNia.DigitalWaveform;
            }
            // The output always mirrors the resolved input, so analog in gives analog out and
            // digital in gives digital out.
            WaveformOutTerminal.DataType = WaveformInTerminal.DataType;
        }

        #endregion
    }
}
