/*
 * Models the Cluster To Array function as a primitive with exactly two fixed terminals: an "array"
 * output and a "cluster" input. Both live in one read-only list that doubles as the node's
 * components, so the list's index order fixes which terminal OutputTerminal and InputTerminal
 * return. Icon geometry is applied at construction and whenever the template returns to icon view,
 * while list view layout is left to ArrangeListView.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using JetBrains.Annotations;

namespace NationalInstruments.VI.SourceModel
{
  /// <summary>
  /// This class models a Cluster To Array function.
  /// </summary>
  public class ClusterToArray : Primitive
  {
    private const string ElementName = "ClusterToArray";
    /// <summary>
    /// Index 0 is the output and index 1 the input; OutputTerminal, InputTerminal and
    /// SetIconViewGeometry all depend on this order.
    /// </summary>
    private readonly IReadOnlyList<NodeTerminal> _terminals;

    private ClusterToArray()
    {
      var source = new NodeTerminal(Direction.Output, SolvaNia.Void, "array");
      var sink = new NodeTerminal(Direction.Input, SolvaNia.Void, "cluster");

      // Built before SetIconViewGeometry, which reads the list to place hotspots.
      _terminals = ReadOnlyList.Create(source, sink);
      SetIconViewGeometry();
    }

    /// <summary>
    /// Gets the output terminal on this node.
    /// </summary>
    public NodeTerminal OutputTerminal
    {
      get { return _terminals[0]; }
    }

    /// <summary>
    /// Gets the input terminal on this node.
    /// </summary>
    public NodeTerminal InputTerminal
    {
      get { return _terminals[1]; }
    }

    /// <inheritdoc />
    public override IEnumerable<Element> Components
    {
      get
      {
        // Returns the terminal list itself, so these two terminals are the node's only components.
        return _terminals;
      }
    }

    /// <inheritdoc />
    public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

    /// <summary>
    /// Factory method used by the xml parser
    /// </summary>
    /// <param name="elementCreateInfo">Information needed for deserialization.</param>
    /// <returns>ClusterToArray instance built using the parse info provided.</returns>
    [XmlParserFactoryMethod(ClusterToArray.ElementName, "http://www.ni.com/LabVIEW.VI")]
    public static ClusterToArray Create(IElementCreateInfo elementCreateInfo)
    {
      var clusterToArray = new ClusterToArray();
      clusterToArray.Initialize(elementCreateInfo);
      return clusterToArray;
    }

    /// <inheritdoc/>
    public override void AcceptVisitor([NotNull] IElementVisitor visitor)
    {
      if (visitor is IVirtualInstrumentVisitor virtualInstrumentVisitor)
      {
        virtualInstrumentVisitor.VisitClusterToArray(this);
      }
      else
      {
        base.AcceptVisitor(visitor);
      }
    }

    /// <inheritdoc/>
    public override void EnsureView(EnsureViewHints hints)
    {
      // With neither hint set the method leaves the layout untouched.
      if (hints.HasTemplateHint())
      {
        if (Template == ViewElementTemplate.IconView)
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
      // Keeps the current position but resets the size to 40 by 20.
      Bounds = new SMRect(Left, Top, 40.0f, 20.0f);
      var terminals = _terminals.OfType<NodeTerminal>().ToArray();
      // Output on the right edge and input on the left, both at mid-height (10 of 20).
      terminals[0].Hotspot = new SMPoint(40.0f, 10.0f);
      terminals[1].Hotspot = new SMPoint(0.0f, 10.0f);
    }
  }
}
