/*
 * Models a diagram node that takes doubles x and y and outputs both their minimum and their
 * maximum. The two outputs are ConfigurableTerminal instances whose setup goes through the
 * IConfigurableTerminalOwner members. Here those members disable independent and reversed
 * configuration and relate the outputs to the numeric inputs. During parsing, AddParsedComponent
 * swaps saved output terminals into the slots built by the constructor by matching
 * TerminalIdentifier. ComponentsForGenerate adds the configurable terminals to the base set, and
 * AcceptVisitor routes VI visitors to VisitMaxAndMin.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	/// Comparison node that returns the maximum and minimum of x and y.
	/// </summary>
	[ExportOverloadInformation("NI:MaxAndMin")]
	public class MaxAndMin : ComparisonNode, IConfigurableTerminalOwner
	{
		/// <summary>
		/// ElementName const for XML persistence.
		/// </summary>
		public const string ElementName = "MaxAndMin";

		/// <summary>
		/// This field is not readonly because AddParsedComponent replaces the output slots. The
		/// order is Item0 min, Item1 max, Item2 y, Item3 x.
		/// </summary>
		private FourItemEnumerable<Element> _terminals;

		/// <summary>
		/// MaxAndMin default constructor.
		/// </summary>
		protected MaxAndMin()
		{
			_terminals = new FourItemEnumerable<Element>
			{
#region Default Constructor		
				Item0 = new ConfigurableTerminal(Direction.Output, PFTypes.Double, "min(x,y)"),
				Item1 = new ConfigurableTerminal(Direction.Output, PFTypes.Double, "max(x,y)"),
				Item2 = new NodeTerminal(Direction.Input, PFTypes.Double, "y"),
				Item3 = new NodeTerminal(Direction.Input, PFTypes.Double, "x")
#endregion			
			};
			SetIconViewGeometry();
		}

		/// <summary>
		/// MaxAndMin public factory method.
		/// </summary>
		[XmlParserFactoryMethod(ElementName, XmlNamespaces.VI)]
		public static MaxAndMin Create(IElementCreateInfo elementCreateInfo)
		{
			var element = new MaxAndMin();
			element.Init(elementCreateInfo);
			return element;
		}

		#region Properties		
		/// <inheritdoc/> 
		public override IEnumerable<Element> Components
		{
			get
			{
				return _terminals;
			}
		}

		/// <inheritdoc />
		public override XName XmlElementName
		{
			get
			{
				return XName.Get(ElementName, XmlNamespaces.VI);
			}
		}

		/// <inheritdoc />
		protected override void AddParsedComponent(Element component)
		{
			var newConfigurableTerminalComponent = component as ConfigurableTerminal;
			if (newConfigurableTerminalComponent != null)
			{
#region Add component to MaxAndMin
				// A parsed ConfigurableTerminal replaces whichever default output has the same
				// TerminalIdentifier, and OnComponentInserted reports the change. A terminal
				// matching neither output is ignored, as are non-configurable components, so the
				// inputs keep their constructed terminals.
				if (((NodeTerminal)_terminals.Item0).TerminalIdentifier == newConfigurableTerminalComponent.TerminalIdentifier)
				{
					_terminals.Item0 = newConfigurableTerminalComponent;
					OnComponentInserted(_terminals.Item0);
				}
				if (((NodeTerminal)_terminals.Item1).TerminalIdentifier == newConfigurableTerminalComponent.TerminalIdentifier)
				{
					_terminals.Item1 = newConfigurableTerminalComponent;
					OnComponentInserted(_terminals.Item1);
				}
#endregion
			}
		}

		/// <inheritdoc />
		public override ComparisonNodeKind Kind
		{
			get
			{
				return ComparisonNodeKind.MaxAndMin;
			}
		}
		#endregion		

		#region Overrides		
		/// <inheritdoc />
		public override void EnsureView(EnsureViewHints hints)
		{
			// A template hint chooses the icon or list layout, while a lone bounds hint rearranges
			// only the outputs.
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
		
		/// <summary>
		/// Helper method for positioning icon view
		/// </summary>
		private void SetIconViewGeometry()
		{
			Bounds = new SMRect(Left, Top, 30, 30);
			
			// The indices below assume OfType keeps all four slots, in order.
			var terminals = _terminals.OfType<NodeTerminal>().ToArray();

			// On the right edge, min is at (30,20), below max at (30,5). On the left edge, y is at
			// (0,20), below x at (0,5).
			terminals[0].Hotspot = new SMPoint(30, 20);
			terminals[1].Hotspot = new SMPoint(30, 5);
			terminals[2].Hotspot = new SMPoint(0, 20);
			terminals[3].Hotspot = new SMPoint(0, 5);
		}
		#endregion
		#region ITerminalOwner		
		/// <summary>
		/// Reports no configurable capabilities for any terminal.
		/// </summary>
		public ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(ConfigurableTerminal terminal)
		{
			return ConfigurableTerminalCapabilities.None;
		}

		#endregion ITerminalOwner		

		#region IConfigurableTerminalOwner				
		/// <inheritdoc />
		public IFixedPointParameters ConfiguredFixedPointParameters
		{
			get
			{
				return FixedPointParameters.Defaults;
			}
		}

		/// <inheritdoc />
		public bool ConfigureTerminalsIndependently
		{
			get
			{
				return false;
			}
		}

		/// <inheritdoc />
		public virtual bool ConfigureTerminalsInReverseOrder
		{
			get
			{
				return false;
			}
		}

		/// <inheritdoc />
		public virtual bool IsTypeConfigurationDisabled(IConfigurableTerminal terminal)
		{
			return false;
		}
		/// <inheritdoc />
		public IEnumerable<Terminal> RelatedInputTerminals(IConfigurableTerminal terminal)
		{
			// Takes the input terminals whose type is numeric or contains a numeric type, at most
			// two. For example, with x and y both double, both are returned; with no numeric
			// inputs, the result is empty.
			return InputTerminals
				.Where(t => t.DataType.IsOrContains(type => type.IsNumeric()))
				.Take(2);
		}
		#endregion		
		#region Compiler		
		/// <inheritdoc />
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			// The base visit comes before VisitMaxAndMin for PreSubclass, after it for
			// PostSubclass, and not at all otherwise. Non-VI visitors get only the base visit.
			IVirtualInstrumentVisitor subVisitor = visitor as IVirtualInstrumentVisitor;
			if (subVisitor != null)
			{
				if (subVisitor.BaseCalling == ElementVisitorBaseCalling.PreSubclass)
				{
					base.AcceptVisitor(visitor);
				}

				subVisitor.VisitMaxAndMin(this);

				if (subVisitor.BaseCalling == ElementVisitorBaseCalling.PostSubclass)
				{
					base.AcceptVisitor(visitor);
				}
			}
			else
			{
				base.AcceptVisitor(visitor);
			}
		}	
		#endregion
		
		#region Accessors		
		/// <summary>
		/// Accessor for InputX terminal.
		/// </summary>
		public Terminal InputXTerminal
		{
			get
			{
				// Index 3 matches x's slot, Item3, and the other accessors follow the same slot
				// order.
				return Terminals.ElementAt(3);
			}
		}

		/// <summary>
		/// Accessor for InputY terminal.
		/// </summary>
		public Terminal InputYTerminal
		{
			get
			{
				return Terminals.ElementAt(2);
			}
		}

		/// <summary>
		/// Accessor for OutputMax terminal.
		/// </summary>
		public Terminal OutputMaxTerminal
		{
			get
			{
				return Terminals.ElementAt(1);
			}
		}

		/// <summary>
		/// Accessor for OutputMin terminal.
		/// </summary>
		public Terminal OutputMinTerminal
		{
			get
			{
				return Terminals.ElementAt(0);
			}
		}		
		#endregion

		#region Custom Methods
		/// <inheritdoc />
		public override IEnumerable<Element> ComponentsForGenerate(ElementGenerationOptions options)
		{
			// Appends the components that implement IConfigurableTerminal, such as the min and max
			// outputs, to the base set used for generation.
			return base.ComponentsForGenerate(options).Concat(Components.Where(t => t is IConfigurableTerminal));
		}

		#endregion Custom Methods
	}
}
