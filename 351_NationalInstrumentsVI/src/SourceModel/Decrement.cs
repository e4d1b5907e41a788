/*
 * Defines a primitive with one double-typed input and one configurable output, created by an XML
 * parser factory that builds the node and then calls Initialize. The private terminal list holds
 * the output at index 0 and the input at index 1. The position accessors, the icon geometry and
 * the parse hook all depend on that order. While parsing, a configurable terminal whose identifier
 * matches the current output replaces that output in the list. EnsureView picks icon geometry or
 * list-view layout from the hints it is given.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel.Persistence;

using VITypes = NationalInstruments.VI.VITypes;

namespace NationalInstruments.VI.SourceModel
{
	///<summary>
	/// Primitive that decreases its input by 1.
	///</summary>
	[ExportOverloadInformation("NI:Decrement")]
	public class Decrement : ConfigurablePrimitive
	{
		#region Constructors
		/// <summary>
		/// Private, so the only way to get an instance is through Create, which always follows
		/// construction with Initialize.
		/// </summary>
		private Decrement()
		{
			ConfigurableTerminal outputTerminal = new ConfigurableTerminal(Direction.Output, SolvaNia.Double, "x-1");
			NodeTerminal inputTerminal = new NodeTerminal(Direction.Input, SolvaNia.Double, "x");
			// Order matters: output first, input second. OutputTerminal, InputTerminal,
			// SetIconViewGeometry and AddParsedComponent all read the terminals by these
			// positions.
			_terminals = ReadOnlyList.Create<NodeTerminal>(outputTerminal, inputTerminal);
		    // Applied here so that a newly built node already has icon bounds and hotspots before
		    // Initialize runs.
		    SetIconViewGeometry();
		}
		#endregion

		#region Properties

        /// <summary>
        /// The output terminal on the primitive. This terminal shows the decremented value.
        /// </summary>
        public NodeTerminal OutputTerminal
        {
            get { return _terminals[0]; }
        }

        /// <summary>
        /// The input terminal on the primitive.
        /// </summary>
        public NodeTerminal InputTerminal
        {
            get { return _terminals[1]; }
        }

		/// <inheritdoc/>
		public override IEnumerable<Element> Components
		{
			get { return _terminals; }
		}

		/// <inheritdoc/>
		public override XName XmlElementName
		{
			get { return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
		}
		#endregion

		#region Element overrides
		/// <inheritdoc/>
		protected override void AddParsedComponent(Element component)
		{
			ConfigurableTerminal decrementTerminal = component as ConfigurableTerminal;
			// Only a ConfigurableTerminal with the same identifier as the current output is taken.
			// Any other parsed component is not added, including one matching the input terminal.
			if (decrementTerminal != null && _terminals[0].TerminalIdentifier == decrementTerminal.TerminalIdentifier)
			{
				// The list is rebuilt rather than edited, which keeps the input at index 1 and
				// swaps in only the parsed output.
				_terminals = ReadOnlyList.Create<NodeTerminal>(decrementTerminal, _terminals[1]);
				// Raised after the list is replaced, so observers see the new output terminal in
				// Components.
				OnComponentInserted(decrementTerminal);
			}
		}
		#endregion

		#region Factory Methods

		/// <summary>
		/// Factory method.
		/// </summary>
		/// <param name="elementCreateInfo">Create info.</param>
		/// <returns>Decrement primitive.</returns>
		[XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
		public static Decrement Create(IElementCreateInfo elementCreateInfo)
		{
			Decrement result = new Decrement();
			result.Initialize(elementCreateInfo);
			return result;
		}
		#endregion

		#region Overrides
		/// <inheritdoc/>
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			// Visitors that know this primitive get the specific VisitDecrement call; all others
			// fall back to the base dispatch.
			IVirtualInstrumentVisitor visitor1 = visitor as IVirtualInstrumentVisitor;
			if (visitor1 != null)
			{
				visitor1.VisitDecrement(this);
			}
			else
			{
				base.AcceptVisitor(visitor);
			}
		}

		/// <inheritdoc/>
		public override void EnsureView(EnsureViewHints hints)
		{
			// A template hint is checked first and wins over a bounds hint. A bounds-only hint
			// only rearranges the outputs of the list view.
			if (hints.HasTemplateHint())
			{
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                }
                else
                {
				    ArrangeListView();
                }
			}
			else if (hints.HasBoundsHint())
			{
				ArrangeListViewOutputs();
			}
		}
        private void SetIconViewGeometry()
        {
            // Keeps the node's current position and sets a 30 by 30 box. The output hotspot sits
            // at the right-edge midpoint (30,15) and the input at the left-edge midpoint (0,15).
            Bounds = new SMRect(Left, Top, 30, 30);

            // Every element of the list is a NodeTerminal, so the array keeps the
            // output-then-input order.
            NodeTerminal[] terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(30, 15);
            terminals[1].Hotspot = new SMPoint(0, 15);
        }

		/// <inheritdoc/>
		public override ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(ConfigurableTerminal terminal)
		{
            // Returns the same capabilities whichever terminal is asked about.
            return ConfigurableTerminalCapabilities.Decrement;
		}
		#endregion

		internal const string ElementName = "Decrement";
		/// <summary>
		/// Not readonly because AddParsedComponent replaces the whole list during parsing.
		/// </summary>
		private IReadOnlyList<NodeTerminal> _terminals;
	}
}
