using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;


namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Base class for a primitive node whose terminals can be configured.
    /// </summary>
    public abstract class ConfigurablePrimitive : Primitive, IConfigurableTerminalOwner
    {
        /// <summary>
        /// Creates a collection of all the components to generate for the node,
        /// including any configured terminals.
        /// </summary>
        public override IEnumerable<Element> ComponentsForGenerate(ElementGenerationOptions options)
        {
            // Get any configurable terminals so that they can be serialized.
            return base.ComponentsForGenerate(options).Concat(Components.Where(terminal => terminal is IConfigurableTerminalState && ((IConfigurableTerminalState)terminal).IsConfigured));
        }

        /// <summary>
        /// Adds a node component that was parsed from the serialized area in the vi.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            // Parsed configurable terminals must be added by a derived class before this base is
            // reached; reaching here with one means the subclass did not override parsing for it,
            // so fail loudly rather than attach it as a plain component.
            if (component is ConfigurableTerminal)
            {
                throw new InvalidOperationException("This should have been handeled by the derived class of ConfigurableNode");
            }

            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Gets the types of fixed point data allowed to flow into this node
        /// </summary>
        public IFixedPointParameters ConfiguredFixedPointParameters
        {
            get
            {
                // Each missing link in the chain (no owner, no function definition, no parameters
                // on it) falls back to the shared defaults, so callers never get null.
                if (Owner == null)
                {
                    return FixedPointParameters.Defaults;
                }

                // This is a direct cast, so an owner whose definition is not a FunctionDefinition
                // throws InvalidCastException instead of reaching the defaults.
                var funcDef = (FunctionDefinition)Owner.Definition;
                if (funcDef == null)
                {
                    return FixedPointParameters.Defaults;
                }

                if (funcDef.FixedPointParameters == null)
                {
                    return FixedPointParameters.Defaults;
                }

                return funcDef.FixedPointParameters;
            }
        }

        #region Virtual Members

        #region Type Configuration

        /// <summary>
        /// Gets a value indicating whether the terminals on this node should all be configured at once (automatically)
        /// or whether they should be configurable by the user one by one.
        /// </summary>
        /// <returns>True if the terminals are configured separately; False if all terminals are configured at once.</returns>
        public virtual bool ConfigureTerminalsIndependently
        {
            get
            {
                // Default is to configure all terminals together; override to let the user
                // configure each one separately.
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether or not to configure this node's terminals in reverse order.
        /// </summary>
        /// <remarks>
        /// Some may have to be configured in reverse order (e.g. variant to data nodes). This must go in the reverse
        /// order such that the dependent terminal is configured before we try to configure the terminal that the
        /// dependent terminal's type determines. 
        /// </remarks>
        public virtual bool ConfigureTerminalsInReverseOrder
        {
            get
            {
                // Default is forward order; override when a later terminal's type must be known
                // before an earlier one can be configured.
                return false;
            }
        }

        /// <summary>
        /// Returns true if the node disables type configuration for the given terminal.
        /// </summary>
        public virtual bool IsTypeConfigurationDisabled(IConfigurableTerminal terminal)
        {
            // No terminal is locked by default; derived nodes return true to block type
            // configuration on specific terminals.
            return false;
        }


        /// <summary>
        /// Gets the terminals that determine the configuration of the specified terminal.
        /// </summary>
        public virtual IEnumerable<Terminal> RelatedInputTerminals(IConfigurableTerminal terminal)
        {
            // By default the first two inputs whose type is or contains a numeric decide the
            // configuration; fewer are returned when fewer qualify, and the terminal argument is
            // ignored.
            return InputTerminals.Where(t => t.DataType.IsOrContains(type => type.IsNumeric())).Take(2);
        }
        #endregion

        #region Node Capabilities

        /// <summary>
        /// Gets the node capabilities based on the specified terminal.
        /// </summary>
        public abstract ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(ConfigurableTerminal terminal);
        #endregion
        #endregion
    }
}
