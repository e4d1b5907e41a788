/*
 * Base class for primitives with configurable terminals. When the element is written, every
 * component that implements IConfigurableTerminalState and reports IsConfigured is appended to the
 * base components, so unconfigured terminals are left out. Derived classes must parse configurable
 * terminals in their own AddParsedComponent, because this version throws when given one.
 * Fixed-point parameters come from the owner's function definition and fall back to defaults at
 * each missing step.
 */
using System.Linq;
using NationalInstruments.DataTypes;

namespace NationalInstruments.VI.SourceModel
{
    
    public abstract class ConfigurablePrimitive : Primitive, NationalInstruments.SourceModel.IConfigurableTerminalOwner
    {
        
        public abstract NationalInstruments.SourceModel.ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(NationalInstruments.SourceModel.ConfigurableTerminal terminal);
        
        public override System.Collections.Generic.IEnumerable<NationalInstruments.SourceModel.Element> ComponentsForGenerate(NationalInstruments.SourceModel.Persistence.ElementGenerationOptions options)
        {
            // The type test runs before the cast, so an element without the state interface is
            // skipped and never cast.
            return base.ComponentsForGenerate(options).Concat(Components.Where(terminal => ((terminal is NationalInstruments.SourceModel.IConfigurableTerminalState) 
                            && ((NationalInstruments.SourceModel.IConfigurableTerminalState)(terminal)).IsConfigured)));
        }
        
        protected override void AddParsedComponent(NationalInstruments.SourceModel.Element component)
        {
            if ((component is NationalInstruments.SourceModel.ConfigurableTerminal))
            {
                // A derived class that owns configurable terminals must handle them in its own
                // override. Other components go on to the base handling.
                throw new System.InvalidOperationException("This should have been handeled by the derived class of ConfigurableNode");
            }
            base.AddParsedComponent(component);
        }
        
        public NationalInstruments.DataTypes.IFixedPointParameters ConfiguredFixedPointParameters
        {
			get
            {
                // Each missing link falls back to FixedPointParameters.Defaults: no owner, no
                // function definition, or no parameters on the definition. The getter therefore
                // never returns null at these steps.
                if (Owner == null)
                {
                    return NationalInstruments.DataTypes.FixedPointParameters.Defaults;
                }
                NationalInstruments.MocCommon.SourceModel.FunctionDefinition? definition = (NationalInstruments.MocCommon.SourceModel.FunctionDefinition)Owner.Definition;
                if ((definition == default(NationalInstruments.MocCommon.SourceModel.FunctionDefinition)))
                {
                    return NationalInstruments.DataTypes.FixedPointParameters.Defaults;
                }
                if ((definition.FixedPointParameters == default(NationalInstruments.DataTypes.FixedPointParameters)))
                {
                    return NationalInstruments.DataTypes.FixedPointParameters.Defaults;
                }
                return definition.FixedPointParameters;
            }
		}
        
        /// <summary>
        /// Both flags default to false. ComplexToPolar overrides this one to true.
        /// </summary>
        public virtual bool ConfigureTerminalsIndependently
        {
            get
            {
                return false;
            }
        }
        
        public virtual bool ConfigureTerminalsInReverseOrder
        {
            get
            {
                return false;
            }
        }
        
        /// <summary>
        /// No terminal has its type configuration disabled unless a derived class overrides this.
        /// </summary>
        public virtual bool IsTypeConfigurationDisabled(NationalInstruments.SourceModel.IConfigurableTerminal terminal)
        {
            return false;
        }
        
        public virtual System.Collections.Generic.IEnumerable<NationalInstruments.SourceModel.Terminal> RelatedInputTerminals(NationalInstruments.SourceModel.IConfigurableTerminal terminal)
        {
            // Returns at most the first two inputs, in InputTerminals order, whose data type is or
            // contains a numeric type. For example, inputs of string, double, int32 and double
            // give the double and the int32. The terminal argument is not used.
            return InputTerminals.Where(t => t.DataType.IsOrContains(type => type.IsNumeric())).Take(2).Cast<NationalInstruments.SourceModel.Terminal>();
        }
        
        public override void AcceptVisitor(NationalInstruments.SourceModel.IElementVisitor visitor)
        {
            // A visitor without IVirtualInstrumentVisitor gets the base dispatch.
            IVirtualInstrumentVisitor? concreteVisitor = visitor as IVirtualInstrumentVisitor;
            if ((concreteVisitor != default(IVirtualInstrumentVisitor)))
            {
                concreteVisitor.VisitConfigurablePrimitive(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }
    }
}
