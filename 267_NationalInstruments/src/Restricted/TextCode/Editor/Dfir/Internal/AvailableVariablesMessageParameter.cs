/*
 * Immutable carrier for the input and output variable names available to a text node; both
 * sequences pass through ToSafeEnumerable once, at construction, and are returned as stored.
 */
using System.Collections.Generic;

namespace NationalInstruments.Restricted.TextCode.Editor.Dfir.Internal
{
    internal class AvailableVariablesMessageParameter
    {
        internal AvailableVariablesMessageParameter(IEnumerable<string> inputs, IEnumerable<string> outputs)
        {
            _inputs = inputs.ToSafeEnumerable();
            _outputs = outputs.ToSafeEnumerable();
        }

        internal IEnumerable<string> AvailableInputs => _inputs;
        internal IEnumerable<string> AvailableOutputs => _outputs;

        private readonly IEnumerable<string> _inputs;
        private readonly IEnumerable<string> _outputs;
    }
}
