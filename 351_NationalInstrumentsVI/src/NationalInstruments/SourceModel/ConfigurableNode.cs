using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    // Written new: the base of the VI model's configurable nodes that are no primitives (To Fixed-Point, Reinterpret
    // Number, Multiply-Accumulate, ...), as 351's ConfigurablePrimitive is for the primitives: the node says what its
    // configurable terminals may configure, writes the configured ones with itself, and configures them with its
    // function's fixed-point parameters.
    public abstract class ConfigurableNode : Node, IConfigurableTerminalOwner
    {
        /// <inheritdoc />
        public virtual IFixedPointParameters ConfiguredFixedPointParameters
        {
            get
            {
                var definition = Owner?.Definition as NationalInstruments.MocCommon.SourceModel.FunctionDefinition;
                return definition?.FixedPointParameters ?? FixedPointParameters.Defaults;
            }
        }

        /// <inheritdoc />
        public virtual bool ConfigureTerminalsIndependently => false;

        /// <inheritdoc />
        public virtual bool ConfigureTerminalsInReverseOrder => false;

        /// <inheritdoc />
        public abstract ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(ConfigurableTerminal terminal);

        /// <inheritdoc />
        public virtual bool IsTypeConfigurationDisabled(IConfigurableTerminal terminal)
        {
            return false;
        }

        /// <summary>Gets the node's first two inputs whose type is or holds a number.</summary>
        /// <inheritdoc />
        public virtual IEnumerable<Terminal> RelatedInputTerminals(IConfigurableTerminal terminal)
        {
            return InputTerminals.Where(t => t.DataType.IsOrContains(type => type.IsNumeric())).Take(2);
        }

        /// <summary>Writes the node's components and its configured terminals, each once.</summary>
        /// <inheritdoc />
        public override IEnumerable<Element> ComponentsForGenerate(ElementGenerationOptions options)
        {
            return base.ComponentsForGenerate(options).Union(
                Components.Where(component => (component as IConfigurableTerminalState)?.IsConfigured == true));
        }
    }
}
