using System.Linq;
using System.Collections.Generic;
using System;
using System.Xml.Linq;
using NationalInstruments.Common;
using NationalInstruments.Compiler;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.MocCommon.Components;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Dfir;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	/// Represents Pick Line primitive
	/// </summary>
	public class PickLine : Primitive
	{
		#region private members

		/// <summary>
		/// Must match the name in the XmlParserFactoryMethod attribute on Create, or saved PickLine
		/// elements will not be parsed back into this type.
		/// </summary>
		private const string ElementName = "PickLine";
		private readonly IReadOnlyList<NodeTerminal> _terminals;

		private PickLine()
		{
			// The creation order fixes the index of each terminal: output string is 0, line index
			// is 1, multi-line string is 2 and string is 3.
			var os = new NodeTerminal(Direction.Output, SolvaNia.String,"output string");
			var l = new NodeTerminal(Direction.Input, SolvaNia.Int32, "line index");
			var ms = new NodeTerminal(Direction.Input, SolvaNia.String, "multi-line string");
			var s = new NodeTerminal(Direction.Input, SolvaNia.String, "string");

			// The index-based terminal properties and SetIconViewGeometry depend on this order, so
			// reordering changes which terminal each property returns.
			_terminals = ReadOnlyList.Create(os, l, ms, s);

			// Runs in the constructor so that every instance starts with icon bounds and hotspots.
			SetIconViewGeometry();
		}

		#endregion

		#region public properties

		/// <summary>
		/// Gets the output string terminal on the right side of the node.
		/// </summary>
		/// <value>The output string terminal.</value>
		public NodeTerminal StringOutTerminal { get { return _terminals[0]; } }

		/// <summary>
		/// Gets the line index terminal on the left side of the node.
		/// </summary>
		/// <value>The line index terminal.</value>
		public NodeTerminal LineIndexTerminal { get { return _terminals[1]; } }

		/// <summary>
		/// Gets the multi-line string input terminal on the left side of the node.
		/// </summary>
		/// <value>The multi-line string input terminal.</value>
		public NodeTerminal StringInTerminal { get { return _terminals[2]; } }

		/// <summary>
		/// Gets the string input terminal on the left side of the node.
		/// </summary>
		/// <value>The string input terminal.</value>
		public NodeTerminal InitialStringTerminal { get { return _terminals[3]; } }

		#endregion

		#region public methods

		/// <summary>
		/// Exposes the owned components, currently, the terminals.
		/// </summary>
		/// <value>The components.</value>
		public override IEnumerable<Element> Components { get { return _terminals; } }

		/// <summary>
		/// Gets the xml element name.
		/// </summary>
		/// <value>The xml element name.</value>
		public override XName XmlElementName { get { return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); } }

		/// <summary>
		/// Creates an instance of this type.
		/// </summary>
		/// <param name="elementCreateInfo">The element create info.</param>
		/// <returns>New instance of this type.</returns>
		[XmlParserFactoryMethod(PickLine.ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
		public new static PickLine Create(IElementCreateInfo elementCreateInfo)
		{
			var element = new PickLine();
			element.Initialize(elementCreateInfo);
			return element;
		}

		/// <summary>
		/// Visitor method for handling of current element.
		/// </summary>
		/// <param name="visitor">Visitor.</param>
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			// A visitor that handles VI elements gets the specific PickLine callback; any other
			// visitor falls back to the base handling.
			var viVisitor = visitor as IVirtualInstrumentVisitor;
			if (viVisitor != null)
			{
				viVisitor.VisitPickLine(this);
				return;
			}
			base.AcceptVisitor(visitor);
		}

		/// <summary>
		/// Called when view is to be setup.
		/// </summary>
	    public override void EnsureView(EnsureViewHints hints)
	    {
            // A template change fully rebuilds the layout; a bounds-only change only repositions
            // the list-view outputs.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                    SetIconViewGeometry();
                else
                    ArrangeListView();
            }
            else if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            // Forces a 40 by 40 icon at the current position; the hotspots below are relative to
            // this box.
            Bounds = new SMRect(Left, Top, 40, 40);

            var terminals = _terminals.OfType<NodeTerminal>().ToArray();

            // The single output is centred on the right edge at (40, 20); the three inputs are
            // stacked on the left edge at y = 35, 20 and 5.
            terminals[0].Hotspot = new SMPoint(40, 20);
            terminals[1].Hotspot = new SMPoint(0, 35);
            terminals[2].Hotspot = new SMPoint(0, 20);
            terminals[3].Hotspot = new SMPoint(0, 5);
        }

        #endregion
    }
}
