// Stand-in for the data-logging program's core: the messages the engine supervisor takes to configure the
// processing elements (an element's type, parameters and synchronization signals), plain data written from the
// DAQmx provider's (371) calls only.
using System.Collections.Generic;

namespace NationalInstruments.PefSupervisor.IOPEFEngineMessages
{
    /// <summary>
    /// One named parameter of a processing element's configuration.
    /// </summary>
    public sealed class Parameter
    {
        public Parameter(string name, string value, StringParameter kind)
        {
            Name = name;
            Value = value;
            Kind = kind;
        }

        public Parameter(string name, bool value)
        {
            Name = name;
            Value = value;
        }

        public Parameter(string name, string[] value)
        {
            Name = name;
            Value = value;
        }

        public Parameter(string name, double value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }

        public object Value { get; }

        /// <summary>How a string value is handed on; <see cref="StringParameter.Default"/> for other values.</summary>
        public StringParameter Kind { get; }
    }

    /// <summary>
    /// A synchronization signal a processing element declares on one of its ports.
    /// </summary>
    public sealed class Signal
    {
        public string SignalName { get; set; }

        public int SignalPort { get; set; }

        public SignalType SignalType { get; set; }
    }

    /// <summary>
    /// What the engine is asked to create for one processing element on one node.
    /// </summary>
    public sealed class ProcessingElementConfiguration
    {
        public string ProcessingElementType { get; set; }

        public IList<Parameter> Parameters { get; set; } = new List<Parameter>();

        public string EngineAlias { get; set; }

        public string NodeAlias { get; set; }

        public IList<Signal> Signals { get; set; } = new List<Signal>();
    }
}
