using System.Linq;
using System.Collections.Generic;
using System;
using System.Diagnostics.Tracing;
using System.Xml.Linq;
using NationalInstruments.Common;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Logging;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.MocCommon.Components;

namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	/// A MultiDiagram structure.
	/// </summary>
	public class PlaceholderMultiDiagramStructure : StackedStructure, IDfirBuilderNodeProvider
	{
		#region private members

		private const string ElementName = "PlaceholderMultiDiagramStructure";

		/// <summary>
		/// Name of post-parse fixup for this element type for use by source model parser.
		/// </summary>
		public const string PlaceholderMultiDiagramStructurePostParseFixupName = "SetupPlaceholderMultiDiagramStructure";

		/// <summary>
		/// Runs as a post-parse fixup, after all children exist, because tunnels and diagrams may
		/// have been parsed in any order.
		/// </summary>
		private static void SetupPlaceholderMultiDiagramStructure(PlaceholderMultiDiagramStructure placeholderMultiDiagramStructure)
		{
			// Ensure the new view after parsing so that the border node has a valid rect.
			// We don't guide the case structure to avoid things moving around because the
			// guides may not be up to date because parsing order was not what was expected.  These
			// guides probably won't be run into in the common case.
			placeholderMultiDiagramStructure.EnsureView(EnsureViewHints.Template | EnsureViewHints.Bounds);

			// Iterate over the diagrams in the structure.  If it has
			// tunnels, then all of the tunnels must exist because diagrams must have outerterminalcounts
			// nondecreasing order.

			foreach (PlaceholderTunnel tunnel in placeholderMultiDiagramStructure.BorderNodes.OfType<PlaceholderTunnel>().ToList())
			{
				// Make sure the tunnel has enough terminals.
				if (tunnel.Terminals.Count() != placeholderMultiDiagramStructure.NestedDiagrams.Count() + 1)
				{
					// A tunnel needs one outer terminal plus one terminal per nested diagram; for
					// example, 3 diagrams need 4 terminals. Any other count stops the parse.
					throw new InvalidParseException("Attempting to setup tunnels on " + ElementName + " ID=" + placeholderMultiDiagramStructure.Identifier.ToParsableString() + " at post-parse fixup, " + 
						ElementName + " has malformed tunnel without enough terminals.");
				}

				// Setup the tunnel.
				BorderNodeTerminal borderNodeTerminal = tunnel.BorderNodeTerminals.First();
				// The first tunnel terminal is the outer one and is aliased on the structure
				// itself.
				borderNodeTerminal.Primary = true;
				borderNodeTerminal.Role = BorderNodeTerminalRole.StructureBorderToDiagram;
				// The Contains check keeps the fixup from adding the same alias twice.
				if (!placeholderMultiDiagramStructure.Terminals.Contains(borderNodeTerminal))
				{
					placeholderMultiDiagramStructure.AddTerminalAlias(borderNodeTerminal);
				}

				// The first MoveNext skips the outer terminal, so the remaining terminals pair
				// with the nested diagrams in order.
				IEnumerator<BorderNodeTerminal> tunnelTerminalEnumerator = tunnel.BorderNodeTerminals.GetEnumerator();
				tunnelTerminalEnumerator.MoveNext();
				IEnumerator<NestedDiagram> structureNestedDiagramEnumerator = placeholderMultiDiagramStructure.NestedDiagrams.GetEnumerator();
				// Pairing stops when either sequence runs out; the count check above makes them
				// equal in length.
				while (tunnelTerminalEnumerator.MoveNext() && structureNestedDiagramEnumerator.MoveNext())
				{
					tunnelTerminalEnumerator.Current.Primary = true;
					tunnelTerminalEnumerator.Current.Role = BorderNodeTerminalRole.DiagramBorderToStructureBorder;

					if (!structureNestedDiagramEnumerator.Current.Terminals.Contains(tunnelTerminalEnumerator.Current))
					{
						structureNestedDiagramEnumerator.Current.AddTerminalAlias(tunnelTerminalEnumerator.Current);
					}
				}

				// Ensure the tunnel view.
				tunnel.EnsureView(EnsureViewHints.Template | EnsureViewHints.Bounds);
			}
		}

		#endregion

		#region public properties

		/// <summary>
		/// Gets the xml element name.
		/// </summary>
		/// <value>The xml element name.</value>
		public override XName XmlElementName { get { return XName.Get(PlaceholderMultiDiagramStructure.ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); } }

		/// <summary>
		/// Creates an instance of this type.
		/// </summary>
		/// <param name="elementCreateInfo">The element create info.</param>
		/// <returns>New instance of this type.</returns>
		[XmlParserFactoryMethod(PlaceholderMultiDiagramStructure.ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
		public new static PlaceholderMultiDiagramStructure Create(IElementCreateInfo elementCreateInfo)
		{
			var element = new PlaceholderMultiDiagramStructure();
			element.Initialize(elementCreateInfo);
			return element;
		}

		/// <inheritdoc />
		protected override void Initialize(IElementCreateInfo info)
		{
			base.Initialize(info);

			if (info.ForParse)
			{
				// The fixup is registered only when parsing; a structure created new has no parsed
				// tunnels to repair.
				info.FixupRegistrar.RegisterPostParseFixup(this, (element, services) => SetupPlaceholderMultiDiagramStructure(this), PlaceholderMultiDiagramStructurePostParseFixupName);
			}
		}

		#endregion

		#region AutoGrow property symbol
		/// <summary>
		/// Symbol for AutoGrow property.
		/// </summary>
		public static readonly PropertySymbol AutoGrowPropertySymbol = Structure.ExposeAutoGrowProperty<PlaceholderMultiDiagramStructure>(true);
		#endregion

		/// <summary>
		/// Creates a default instance of the structure.
		/// </summary>
		/// <returns>The new instance.</returns>
		public static PlaceholderMultiDiagramStructure Create()
		{
			var element = new PlaceholderMultiDiagramStructure();
			element.Initialize(ElementCreateInfo.ForNew);
			return element;
		}

		/// <summary>
		/// Gets or sets the number of nested diagrams of the replaced node.
		/// </summary>
		public uint NestedDiagramCount { get; set; }

		/// <summary>
		/// Gets or sets the name of the node this structure stands in for.
		/// </summary>
		public string OriginalNodeName { get; set; }

		/// <summary>
		/// Gets or sets an additional message for the replaced node.
		/// </summary>
		public string AdditionalMessage { get; set; }

		/// <summary>
		/// This method exists for deserialization only
		/// </summary>
		protected PlaceholderMultiDiagramStructure()
		{
		}

		/// <summary>
		/// Gets or sets the selected diagram.
		/// </summary>
		public PlaceholderDiagram SelectedPlaceholderDiagram
		{
			// This cast throws if the selected diagram is not a PlaceholderDiagram.
			get { return (PlaceholderDiagram)SelectedDiagram; }
			set { SelectedDiagram = value; }
		}

		/// <inheritdoc />
		public override IBorderNodeGuide GetGuide(BorderNode borderNode)
		{
			// The guide rectangle reaches far enough for the border node at its maximum position,
			// plus the node's size and the right or bottom border.
			SMPoint maxPoint = Structure.GetMaxXYForBorderNode(this, borderNode);
			float height = maxPoint.Y + borderNode.Height + OuterBorderThickness.Bottom;
			float width = maxPoint.X + borderNode.Width + OuterBorderThickness.Right;
			var guide = new RectangleBorderNodeGuide(new SMRect(0, 0, width, height), RectangleSides.All, BorderNodeDocking.None, OuterBorderThickness, GetAvoidRects(borderNode));
			// Lets border nodes hang 4 units past the guide edges.
			guide.EdgeOverflow = 4;
			return guide;
		}

		/// <summary>
		/// Builds the dfir node for this structure.
		/// </summary>
		public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
		{
			// The terminal info and helper are ignored; the compiler node carries only the stored
			// count, the node name and the message.
			return NationalInstruments.Dfir.PlaceholderStructure.Create(null, NestedDiagramCount, OriginalNodeName, AdditionalMessage);
		}

		/// <inheritdoc />
		public override BorderNode MakeDefaultBorderNode(Diagram startDiagram, Diagram endDiagram, Wire wire, StructureIntersection intersection)
		{
			// Duplicate related diagrams are rejected before they are classified as inner or
			// outer.
			if (RelatedDiagrams.Distinct().Count() != RelatedDiagrams.Count())
			{
				throw new ArgumentException("all diagrams in the enumeration must be distinct");
			}

			IEnumerable<Diagram> outerDiagrams = RelatedDiagrams.Where(d => !NestedDiagrams.Contains(d as NestedDiagram));
			IEnumerable<Diagram> innerDiagrams = RelatedDiagrams.Where(d => NestedDiagrams.Contains(d as NestedDiagram));
			if (outerDiagrams.Count() > 1)
			{
				throw new ArgumentException("there cannot be more than 1 outer diagram");
			}

			var tunnel = new PlaceholderTunnel();
			AddBorderNode(tunnel);
			// With one outer diagram the tunnel connects outside to inside. With no outer diagram
			// it only links sibling inner diagrams, and the counts are left unchanged.
			if (outerDiagrams.Count() == 1)
			{
				tunnel.MakePrimaryOuterTerminal(this);
				foreach (Diagram innerDiagram in innerDiagrams)
				{
					tunnel.MakePrimaryInnerTerminal(innerDiagram as NestedDiagram);
				}
				tunnel.OuterTerminalsCount++;
				tunnel.InnerTerminalsPerDiagramCount++;
				// The tunnel records how many inner diagrams it spans.
				tunnel.NestedDiagramCount = innerDiagrams.Count();
			}
			else
			{
				foreach (Diagram innerDiagram in innerDiagrams)
				{
					tunnel.MakePrimarySiblingTerminal(innerDiagram as NestedDiagram);
				}
			}
			return tunnel;
		}

		/// <summary>
		/// Called when view is to be setup.
		/// </summary>
		public override void EnsureView(EnsureViewHints hints)
		{
			// The structure's own view is set up first, because each nested diagram is sized from
			// the resulting Width, Height and border thickness.
			CoreEnsureView();
			foreach (NestedDiagram nestedDiagram in NestedDiagrams)
			{
				// Every nested diagram fills the same inner area, so the diagrams overlay one
				// another and only the selected one is seen.
				nestedDiagram.Left = OuterBorderThickness.Left;
				nestedDiagram.Top = OuterBorderThickness.Top;
				nestedDiagram.Width = Width - (OuterBorderThickness.Left + OuterBorderThickness.Right);
				nestedDiagram.Height = Height - (OuterBorderThickness.Top + OuterBorderThickness.Bottom);
			}
			// Selects the first diagram when none is selected; an empty structure stays without a
			// selection.
			if (SelectedDiagram == null && NestedDiagrams.Any())
			{
				SelectedDiagram = NestedDiagrams.ElementAt(0);
			}
		}

		/// <summary>
		/// Sets up the view of the structure itself.
		/// </summary>
		protected void CoreEnsureView()
		{
			base.EnsureView(EnsureViewHints.Template | EnsureViewHints.Bounds);
		}

		/// <inheritdoc />
		public override bool CheckModel(ValidationContext context)
		{
			// A structure with no nested diagrams fails validation.
			context.Assert(NestedDiagrams.Any(), "Must have at least one diagram.");
			return base.CheckModel(context);
		}

		/// <inheritdoc />
		public override NestedDiagram CreateNestedDiagram()
		{
			return PlaceholderDiagram.Create(ElementCreateInfo.ForNew);
		}

		/// <summary>
		/// Adds a diagram to the end of the structure.
		/// </summary>
		/// <param name="placeholderDiagram">The diagram to add.</param>
		public void AddDiagram(PlaceholderDiagram placeholderDiagram)
		{
			// Bounds are set before the diagram is added, so it enters the structure already
			// matching its siblings.
			UpdateBoundsForNewDiagram(placeholderDiagram);
			AddComponent(placeholderDiagram);
		}

		/// <summary>
		/// Inserts a diagram at the given index.
		/// </summary>
		/// <param name="index">The index to insert at.</param>
		/// <param name="placeholderDiagram">The diagram to insert.</param>
		public void InsertDiagram(int index, PlaceholderDiagram placeholderDiagram)
		{
			UpdateBoundsForNewDiagram(placeholderDiagram);
			ComponentsForModify.InsertTyped(index, placeholderDiagram);
		}

		/// <summary>
		/// Gives a new diagram the bounds of the existing diagrams.
		/// </summary>
		/// <param name="placeholderDiagram">The new diagram.</param>
		protected void UpdateBoundsForNewDiagram(PlaceholderDiagram placeholderDiagram)
		{
			NestedDiagram firstDiagram = NestedDiagrams.FirstOrDefault();
			if (firstDiagram != null)
			{
				// A new diagram copies the bounds of the first diagram. When there are none yet,
				// the structure's view is laid out instead and the new diagram keeps its own
				// bounds.
				placeholderDiagram.Bounds = firstDiagram.Bounds;
			}
			else
			{
				EnsureView(EnsureViewHints.Template | EnsureViewHints.Bounds);
			}
		}

		#region OriginalNode property symbol
		/// <summary>
		/// Symbol for OriginalNode property.
		/// </summary>
		public static readonly PropertySymbol OriginalNodePropertySymbol = Element.ExposeStaticProperty<PlaceholderMultiDiagramStructure>
		(
			"OriginalNodeName",       // property name
			obj => obj.OriginalNodeName,      // getter
			(obj, value) => obj.OriginalNodeName = (string)value,    // setter
			PropertySerializers.StringSerializer,       // serializer
			string.Empty   // defaultValue is empty
		);
		#endregion

		#region AdditionalMessage property symbol
		/// <summary>
		/// Symbol for AdditionalMessage property.
		/// </summary>
		public static readonly PropertySymbol AdditionalMessagePropertySymbol = Element.ExposeStaticProperty<PlaceholderMultiDiagramStructure>
		(
			"AdditionalMessage",       // property name
			obj => obj.AdditionalMessage,      // getter
			(obj, value) => obj.AdditionalMessage = (string)value,    // setter
			PropertySerializers.StringSerializer,       // serializer
			string.Empty   // defaultValue is empty
		);
		#endregion

		#region NestedDiagramCount property symbol
		/// <summary>
		/// Symbol for NestedDiagramCount property.
		/// </summary>
		public static readonly PropertySymbol NestedDiagramCountPropertySymbol = Element.ExposeStaticProperty<PlaceholderMultiDiagramStructure>
		(
			"NestedDiagramCount",       // property name
			obj => obj.NestedDiagramCount,      // getter
			(obj, value) => obj.NestedDiagramCount = (uint)value,    // setter
			PropertySerializers.UnsignedIntegerSerializer,       // serializer
			(uint)(0)   // defaultValue is 0
		);
		#endregion
	}
}
