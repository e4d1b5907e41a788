using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// Executes all existing preambles for nodes with reference type inputs
    /// </summary>
    [Export(typeof(NativeMethodCallPreambleDfirTransformManager))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class NativeMethodCallPreambleDfirTransformManager
    {
        /// <summary>
        /// Gets or sets the preambles to consider when looking for one for executing
        /// </summary>
        [ImportMany(AllowRecomposition = true)]
        public IEnumerable<Lazy<IReferenceTerminalPreamble>> Preambles { get; set; }
    }

    /// <summary>
    /// Executes all existing preambles for nodes with reference type inputs
    /// </summary>
    public sealed class NativeMethodCallPreambleDfirTransform : IDfirTransform
    {
        private readonly IEnumerable<IReferenceTerminalPreamble> _methodCallPreambles;
        
        /// <summary>
        /// Constructor of the transform
        /// </summary>
        /// <param name="methodCallPreambles">Preambles to use in the execution of the transform</param>
        public NativeMethodCallPreambleDfirTransform(IEnumerable<IReferenceTerminalPreamble> methodCallPreambles) => _methodCallPreambles = methodCallPreambles;

        /// <inheritdoc />
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // By-reference calls are skipped, as are calls whose signature is unset or not a
            // native method.
            var nodes = dfirRoot.BlockDiagram.GetAllNodes().OfType<MethodCall>().Where(m => !m.IsCalledByReference).ToList();
            foreach (MethodCall node in nodes)
            {
                var type = node.MethodSignature;
                if (type.IsUnset() || !NativeMethodType.IsNativeMethodType(type))
                {
                    continue;
                }
                // A terminal is chosen by the data type of its source, not its own type;
                // unconnected inputs are ignored.
                var referenceInputTerminals = node.InputTerminals.Where((terminal) => terminal.ConnectedTerminal != null && terminal.ConnectedTerminal.DataType.IsReferenceType());
                foreach(var referenceInput in referenceInputTerminals)
                {
                    // The first preamble that accepts the type wins; with none, the input is left
                    // as is.
                    var preambleToExecute = _methodCallPreambles.FirstOrDefault((p) => p.ShouldExecute(referenceInput.ConnectedTerminal.DataType));
                    preambleToExecute?.ExecutePreamble(referenceInput, node.ErrorInTerminal);
                }
            }
        }
    }
}
