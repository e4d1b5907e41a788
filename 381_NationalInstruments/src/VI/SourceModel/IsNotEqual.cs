/*
 * Describes a diagram node that takes two doubles, x and y, and outputs a Boolean that is true
 * when they differ. The constructor fills three fixed terminal slots (output, y, x) and applies a
 * 30 by 30 icon layout. Create, the XML parser factory for this element, then initializes the
 * result. EnsureView picks the icon or list layout from view hints, and AcceptVisitor dispatches
 * to VisitIsNotEqual.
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
	/// Comparison node that checks whether x is not equal to y.
	/// </summary>
	[ExportOverloadInformation("NI:IsNotEqual")]
	public class IsNotEqual : ComparisonNode
	{
		/// <summary>
		/// ElementName const for XML persistence.
		/// </summary>
		public const string ElementName = "IsNotEqual";

		/// <summary>
		/// Positions 0, 1 and 2 hold the output, y and x. The hotspots and the accessors below use
		/// the same positions.
		/// </summary>
		private readonly ThreeItemEnumerable<Element> _terminals;

		/// <summary>
		/// IsNotEqual default constructor.
		/// </summary>
		protected IsNotEqual()
		{
			_terminals = new ThreeItemEnumerable<Element>
			{
#region Default Constructor		
				Item0 = new NodeTerminal(Direction.Output, PFTypes.Boolean, "x != y?"),
				Item1 = new NodeTerminal(Direction.Input, PFTypes.Double, "y"),
				Item2 = new NodeTerminal(Direction.Input, PFTypes.Double, "x")
#endregion			
			};
			SetIconViewGeometry();
		}

		/// <summary>
		/// IsNotEqual public factory method.
		/// </summary>
		[XmlParserFactoryMethod(ElementName, XmlNamespaces.VI)]
		public static IsNotEqual Create(IElementCreateInfo elementCreateInfo)
		{
			// Outside code creates nodes through this factory, since the constructor is protected.
			var element = new IsNotEqual();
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
		public override ComparisonNodeKind Kind
		{
			get
			{
				return ComparisonNodeKind.IsNotEqual;
			}
		}
		#endregion		

		#region Overrides		
		/// <inheritdoc />
		public override void EnsureView(EnsureViewHints hints)
		{
			// Only a template hint triggers a full relayout, choosing either icon geometry or list
			// arrangement. A bounds hint without it repositions only the outputs.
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
			
			// Each index below must line up with the slot order, so every slot has to hold a
			// NodeTerminal for OfType to keep all three.
			var terminals = _terminals.OfType<NodeTerminal>().ToArray();

			// The output is at (30,15), the middle of the right edge. On the left edge, y is at
			// (0,20) and x is at (0,5).
			terminals[0].Hotspot = new SMPoint(30, 15);
			terminals[1].Hotspot = new SMPoint(0, 20);
			terminals[2].Hotspot = new SMPoint(0, 5);
		}
		#endregion
		
		#region Compiler		
		/// <inheritdoc />
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			IVirtualInstrumentVisitor subVisitor = visitor as IVirtualInstrumentVisitor;
			if (subVisitor != null)
			{
				// The order of the base visit follows BaseCalling: before for PreSubclass, after
				// for PostSubclass, and not at all otherwise.
				if (subVisitor.BaseCalling == ElementVisitorBaseCalling.PreSubclass)
				{
					base.AcceptVisitor(visitor);
				}

				subVisitor.VisitIsNotEqual(this);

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
				return Terminals.ElementAt(2);
			}
		}

		/// <summary>
		/// Accessor for InputY terminal.
		/// </summary>
		public Terminal InputYTerminal
		{
			get
			{
				return Terminals.ElementAt(1);
			}
		}

		/// <summary>
		/// Accessor for Output terminal.
		/// </summary>
		public Terminal OutputTerminal
		{
			get
			{
				return Terminals.ElementAt(0);
			}
		}		
#endregion
	}
}
