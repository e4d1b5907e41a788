/*
 * Models a tunnel on an event structure's border that holds one outer terminal and one inner
 * terminal for each nested diagram. Its XML element name is fixed, and the parser factory builds
 * instances with Create. The static constructor registers serializable metadata for
 * DefaultIfUnwired, and each new tunnel starts with that property set true. When a terminal is
 * inserted, its position among Components decides whether it is an input or an output.
 * VisibleTerminals exposes the outer terminal plus the selected case's terminal, and the
 * validation checks expect that pair to be exactly two.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Antlr.Runtime;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Compiler;
using NationalInstruments.DynamicProperties;
using NationalInstruments.VI.CompilerInterfaces;
using NationalInstruments.Core;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A tunnel on an Event Structure object.
    /// </summary>
    public class EventTunnel : StackedStructureTunnel
    {
        private const string ElementName = "EventStructure.Tunnel";

        static EventTunnel()
        {
            // Runs once for the type, before any EventTunnel exists, and overrides the
            // DefaultIfUnwired metadata for EventTunnel only, leaving other StackedStructureTunnel
            // types unchanged.
            StackedStructureTunnel.DefaultIfUnwiredPropertySymbol.OverrideMetadata(new SerializablePropertySymbolMetadata(true), typeof(EventTunnel));
        }

        /// <summary>
        /// Creates a new EventTunnel instance.
        /// </summary>
        public EventTunnel()
        {
            // A tunnel created here, or by Create before Init runs, starts with DefaultIfUnwired
            // set to true.
            DefaultIfUnwired = true;
        }

        /// <summary>
        /// The Event Structure that owns this tunnel.
        /// </summary>
        public EventStructure EventStructure => (EventStructure)Owner;

        /// <inheritdoc /> 
        /// <remarks>
        /// Returns <see cref="NationalInstruments.SourceModel.BorderNodeMultiplicity.One"/>.
        /// </remarks>
        public override BorderNodeMultiplicity Multiplicity => BorderNodeMultiplicity.One;

        /// <inheritdoc />
        /// <remarks>
        /// Returns the outer terminal as well as the terminal corresponding to the currently selected case.
        /// </remarks>
        public override IEnumerable<Terminal> VisibleTerminals
        {
            get
            {
                var list = new List<Terminal>();
                list.Add(PrimaryOuterTerminal);
                // EventStructure is a cast of Owner, so an unowned tunnel yields null here and the
                // list holds only the outer terminal, giving a count of 1.
                if (EventStructure != null)
                {
                    list.Add(GetPrimaryTerminal(EventStructure.SelectedDiagram));
                }

                return list;
            }
        }

        /// <inheritdoc />
        public override bool CheckModel(ValidationContext context)
        {
            // Validation only checks this during analysis or view compatibility, and only when the
            // tunnel belongs to a file.
            if ((context.State == ValidationState.Analysis)
                || (context.State == ValidationState.ViewCompatibility))
            {
                if (File != null)
                {
                    context.Assert(VisibleTerminals.Count() == 2, "no selected case or invalid return from VisibleTerminals.");
                }
            }
            return CoreCheckModel(context);
        }

        /// <inheritdoc />
        protected bool CoreCheckModel(ValidationContext context)
        {
            if ((context.State == ValidationState.Analysis)
                || (context.State == ValidationState.ViewCompatibility))
            {
                if (File != null)
                {
                    context.Assert(PrimaryOuterTerminal != null, "missing outer terminal");
                    // There is one inner terminal per nested diagram, so three event cases need
                    // three inner terminals, and by the next check four terminals in total.
                    context.Assert(PrimaryInnerTerminals.Count() == Structure.NestedDiagrams.Count(), "missing inner terminals");
                    context.Assert(PrimaryInnerTerminals.Count() + 1 == Terminals.Count(), "extra terminals");
                    context.Assert(VisibleTerminals.Count() == 2, "no selected case or invalid return from VisibleTerminals.");
                }
            }
            // The StackedStructureTunnel checks run after the tunnel-specific asserts and supply
            // the returned result.
            return base.CheckModel(context);
        }

        /// <inheritdoc />
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Virtual-instrument visitors get VisitStackedStructureTunnel, with the base visit
            // before or after it as BaseCalling asks. With any other BaseCalling value, the base
            // visit is skipped. All other visitors get only the base visit.
            var vVisitor = visitor as IVirtualInstrumentVisitor;
            if (vVisitor != null)
            {
                if (vVisitor.BaseCalling == ElementVisitorBaseCalling.Before)
                {
                    base.AcceptVisitor(visitor);
                }
                vVisitor.VisitStackedStructureTunnel(this);
                if (vVisitor.BaseCalling == ElementVisitorBaseCalling.After)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <inheritdoc />
        public override SMSize DefaultSize
        {
            get
            {
                // An undocked tunnel keeps its current size. A horizontal docking axis gives 13 by
                // 10, and any other axis takes its width from
                // DynamicEventRegistrationNode.NodeWidth with a height of 10.
                var axis = BorderNode.GetBorderNodeDockingAxis(Docking);
                if (axis == BorderNodeDockingAxis.NoAxis)
                {
                    return Bounds.Size();
                }

                return new SMSize(axis == BorderNodeDockingAxis.Horizontal ? 13 : DynamicEventRegistrationNode.NodeWidth, 10);
            }
        }

        /// <inheritdoc />
        protected override void OnComponentInserted(Element component)
        {
            base.OnComponentInserted(component);

            // Components that are not border node terminals get only the base handling.
            var terminal = component as BorderNodeTerminal;
            if (terminal == null)
            {
                return;
            }

            terminal.Primary = true;
            // The terminal's index in Components sets its role. Index 0 becomes an input data
            // source, and every later terminal becomes an output data destination.
            if (Components.IndexOf(component) == 0)
            {
                terminal.Direction = Direction.Input;
                terminal.Role = BorderNodeTerminalRole.DataSource;
            }
            else
            {
                terminal.Direction = Direction.Output;
                terminal.Role = BorderNodeTerminalRole.DataDestination;
            }
        }

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, VIElement.VINamespace); }
        }

        /// <summary>
        /// The EventTunnel parsing factory.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VIElement.VINamespace)]
        public static EventTunnel Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor's defaults apply first, then Init applies the parsed creation info
            // on top of them.
            var elem = new EventTunnel();
            elem.Init(elementCreateInfo);
            return elem;
        }
    }
}
